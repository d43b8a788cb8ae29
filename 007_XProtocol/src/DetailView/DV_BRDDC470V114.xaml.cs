/*
 * Shows one controller's live state and setup values in a WPF detail view and lets the user change
 * them. UpdateUI reads bits of a byte-array status frame as LED, animation and button states. It
 * decodes big-endian two-byte words into scaled values for text blocks and passes six readings to
 * UpdateRealtimeGraph, which queues them onto the plotter's dispatcher for a time-windowed trend
 * chart. Click handlers give a setting's code, scale and limits to base-class setup helpers, often
 * with the cached recent_data value for that code. ProtocolKey selects variants in decoding and in
 * limits, and InitializeUI blanks the view.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Facilities;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRDDC470V114.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRDDC470V114 : BaseDetailView
    {
        /// <summary>
        /// Six point series, one per line graph added in Init, in the same order as rt_colors and
        /// the legend names. col1 and col2 hold water outlet and inlet readings, whose source bytes
        /// depend on the cooling or heating bit. col5 and col6 only gain points while the matching
        /// discharge sensor is marked used in the frame.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;

        /// <summary>
        /// Signature that lets SetRectangleStyle queue itself on the rectangle's dispatcher with
        /// the same two arguments.
        /// </summary>
        private delegate void SetRectangleStyleDelegate(Rectangle rec, int status);
        /// <summary>
        /// Applies a run-status look: 1 clears the style back to the default, 2 uses the RedRunMode
        /// resource and 3 uses BlueRunMode. Any other number falls through the switch and leaves
        /// the current style unchanged. When called off the rectangle's thread it posts itself
        /// through BeginInvoke and returns at once, so the style changes later and the caller
        /// doesn't wait for it.
        /// </summary>
        private void SetRectangleStyle(Rectangle rec, int status)
        {
            if (rec.CheckAccess())
            {
                switch (status)
                {
                    case 1:
                        rec.Style = null;
                        break;
                    case 2:
                        rec.Style = redRunMode;
                        break;
                    case 3:
                        rec.Style = blueRunMode;
                        break;
                }
            }
            else
                rec.Dispatcher.BeginInvoke(new SetRectangleStyleDelegate(SetRectangleStyle), new object[] { rec, status });
        }

        /// <summary>
        /// Line colors for the six series, filled in Init. Index i colors rtgraph_col(i+1), so a
        /// new series needs a matching entry here.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Run-status styles looked up by key from this view's resources in both constructors.
        /// SetRectangleStyle uses them for states 2 and 3.
        /// </summary>
        private Style redRunMode = null;
        private Style blueRunMode = null;

        /// <summary>
        /// Parameterless constructor: builds the XAML tree and the graphs but assigns no controller
        /// and no controller name. It loads the styles after Init, which works because Init doesn't
        /// use them. UpdateUI and the setup handlers read controller.ProtocolKey and
        /// controller.recent_data, so they need the controller that the other constructor assigns.
        /// </summary>
        public DV_BRDDC470V114()
        {
            InitializeComponent();
            Init();

            redRunMode = (Style)this.Resources["RedRunMode"];
            blueRunMode = (Style)this.Resources["BlueRunMode"];
        }

        /// <summary>
        /// Main constructor. InitializeComponent must run first because the styles,
        /// txtDetailController and realtimePlotter all come from the XAML. The controller is stored
        /// before Init, although Init itself only builds the colors and graph series.
        /// </summary>
        public DV_BRDDC470V114(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            redRunMode = (Style)this.Resources["RedRunMode"];
            blueRunMode = (Style)this.Resources["BlueRunMode"];

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates the six observable series and binds each one to a 2-pixel line on
        /// realtimePlotter with its color and localized legend name. The collections must exist
        /// before any UpdateRealtimeGraphCall runs, because that method indexes rtgraph_col1
        /// without a null check. The legend is then pinned to the right edge.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(75, 95, 95);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(0, 255, 54);
            rt_colors[5] = Color.FromRgb(255, 255, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // This order fixes what each series means. col1 is water outlet, col2 water inlet,
            // col3 outdoor air, col4 gas, and col5 and col6 are the two discharge sensors,
            // matching value1 through value6 in UpdateUI.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("water_outlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("water_inlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_sensor"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("gas_sensor"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("discharge1_sensor"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("discharge2_sensor"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the live collection rather than a copy, so the points added or removed later in
        /// UpdateRealtimeGraphCall are what the line shows. X comes from dateAxis.ConvertToDouble
        /// on each item's Date, which lines the series up with the plotter's date axis. Y is the
        /// Rate as stored, already scaled to degrees by UpdateUI.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);

            return res;
        }

        /// <summary>
        /// Decodes one status frame and refreshes the whole view. Only null and empty arrays are
        /// rejected. Any other frame must reach byte 304, byte 340 for the V118001 key or byte 342
        /// for V119001, or indexing throws. Words are big-endian: the lower address is copied to
        /// b[1] and the higher to b[0]. On a little-endian machine BitConverter then reads data[n]
        /// as the high byte and data[n+1] as the low byte.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Two-byte scratch buffer reused for every word below. Each decode overwrites both
            // bytes, so no value carries over from one field to the next. Example: data[51]=0x01
            // and data[52]=0x2C give b = {0x2C, 0x01}, ToInt16 returns 300, and the display shows
            // 30.0℃.
            byte[] b = new byte[2];
            short ds;
            ushort du;
            double dt;

            // Readings given to the trend chart at the end of the method. Every path below assigns
            // all six, so the zero defaults never reach the graph.
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value4 = 0;
            double value5 = 0;
            double value6 = 0;

            string newValue_str;
            // Mirrors bit 0x1 of data[91], set for cooling, and picks which colored pipe
            // animations change below. The status block that follows reads equipment bits:
            // data[18] drives eight LEDs with masks 0x1 up to 0x80, and data[20] drives five more
            // with masks 0x1 to 0x10. Each SetLEDForSystem call receives the whole byte and a
            // one-bit mask.
            bool bCooling = true;
            // Bit 0x01 is set when the discharge-1 sensor word (bytes 235–236) is nonzero, and bit
            // 0x02 when the discharge-2 word (bytes 237–238) is nonzero. UpdateRealtimeGraphCall
            // only appends to col5 and col6 when the matching bit is set, so a sensor marked
            // unused stops adding points to its line.
            byte bDischargeGraphUseBit = 0x0;

            /* 제습1 펌프(순환펌프) 상태 */
            SetLEDForSystem(data[18], 1, imgCyclePump);
            /* 가열용 (지역난방) 전자밸브 상태 */
            SetLEDForSystem(data[18], 2, imgHeatingSV);
            /* 제상 정지중 상태 */
            SetLEDForSystem(data[18], 4, imgDefrostSV);
            /* 압력제어용 전자밸브 상태 */
            SetLEDForSystem(data[18], 8, imgPressureSV);
            /* 냉각용 (진공) 전자밸브 상태 */
            SetLEDForSystem(data[18], 16, imgCoolingSV);
            /* 1.34압축기 상태 */
            SetLEDForSystem(data[18], 32, imgComp1);
            /* 2.410압축기 상태 */
            SetLEDForSystem(data[18], 64, imgComp2);
            /* 증발기팬 상태 */
            SetLEDForSystem(data[18], 128, imgEvaporatorFan);
            /* F전자석 상태 */
            SetLEDForSystem(data[20], 1, imgFMagnet);
            /* 3.주압축기 상태 */
            SetLEDForSystem(data[20], 2, imgComp3);
            /* 보조팬 상태 */
            SetLEDForSystem(data[20], 4, imgEvaSubFan);
            /* TSV1 도통 */
            SetLEDForSystem(data[20], 8, imgTSV1);
            /* TSV2 도통 */
            SetLEDForSystem(data[20], 16, imgTSV2);

            /* 냉방 여부 */
            if ((data[91] & 0x1) > 0)
            {
                // Bit 0x1 of data[91] means cooling. The mode label, the blue pipe visibility and,
                // further down, the source bytes of the water temperatures all follow this bit.
                newValue_str = Res2Str("cooling_mode");
                bCooling = true;
                UpdateAnimation(ani, "BluePipeVisible", true);
            }
            else
            {
                // Heating when bit 0x1 is clear. The water readings then come from bytes 39–42
                // instead of 51–54.
                newValue_str = Res2Str("heating_mode");
                bCooling = false;
                UpdateAnimation(ani, "BluePipeVisible", false);
            }

            UpdateTextBlock(txtRunMode, newValue_str);

            // Run status is tested in priority order. Bit 0x2 (heating run, red) wins over bit 0x4
            // (cooling run, blue) when both are set. When neither is set, style 1 clears the
            // rectangle and the status text is emptied.
            if ((data[91] & 0x2) > 0)
            {
                SetRectangleStyle(recRunStatus, 2);
                UpdateTextBlock(txtRunStatus, Res2Str("heating_run"));
            }
            else if ((data[91] & 0x4) > 0)
            {
                SetRectangleStyle(recRunStatus, 3);
                UpdateTextBlock(txtRunStatus, Res2Str("cooling_run"));
            }
            else
            {
                SetRectangleStyle(recRunStatus, 1);
                UpdateTextBlock(txtRunStatus, "");
            }

            // Bit 0x1 of data[18], the same bit as the pump LED above, also drives the pump and
            // pink pipe animations, so the LED and the animation agree within one frame.
            if ((data[18] & 0x1) > 0)
            {
                UpdateAnimation(ani, "Pump", true);
                UpdateAnimation(ani, "PinkPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pump", false);
                UpdateAnimation(ani, "PinkPipe", false);
            }

            // Bit 0x20, the same bit as the imgComp1 LED, animates compressor 1. The high-side
            // pipe that changes is blue in cooling and red in heating, and only the pipe for the
            // current mode is switched here.
            if ((data[18] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Comp1", true);
                if (bCooling)
                    UpdateAnimation(ani, "HiBluePipe", true);
                else
                    UpdateAnimation(ani, "HiRedPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp1", false);
                if (bCooling)
                    UpdateAnimation(ani, "HiBluePipe", false);
                else
                    UpdateAnimation(ani, "HiRedPipe", false);
            }

            // Bit 0x40 of data[18] animates compressor 2 and bit 0x80 animates the fan. Both are
            // plain on/off states that don't depend on the mode.
            if ((data[18] & 0x40) > 0)
                UpdateAnimation(ani, "Comp2", true);
            else
                UpdateAnimation(ani, "Comp2", false);

            if ((data[18] & 0x80) > 0)
                UpdateAnimation(ani, "Fan", true);
            else
                UpdateAnimation(ani, "Fan", false);

            // The low-side pipe runs when either compressor 2 (data[18] bit 0x40) or compressor 3
            // (data[20] bit 0x02) is on, and like the high side its color follows bCooling.
            // Example: in heating, data[18]=0x00 with data[20]=0x02 turns LowRedPipe on.
            if (((data[18] & 0x40) > 0) || ((data[20] & 0x02) > 0))
            {
                if (bCooling)
                    UpdateAnimation(ani, "LowBluePipe", true);
                else
                    UpdateAnimation(ani, "LowRedPipe", true);
            }
            else
            {
                if (bCooling)
                    UpdateAnimation(ani, "LowBluePipe", false);
                else
                    UpdateAnimation(ani, "LowRedPipe", false);
            }

            // The power and defrost buttons read bits 0x1 and 0x2 of data[92]. imgPower_MouseUp
            // and imgDefrost_MouseUp pass the same masks, 1 and 2, back when sending a change.
            SetImagePowerButton(imgPower, data[92], 1);
            SetImageDefrostButton(imgDefrost, data[92], 2);

            // Bits 0x8 and 0x10 of data[91] light the system fan and magnet LEDs. data[91] is the
            // same byte that holds the mode and run-status bits.
            SetLEDForSystem(data[91], 8, imgSystemEvaporatorFan);
            SetLEDForSystem(data[91], 16, imgSystemMagnet);

            // Warnings are spread over three bytes: all eight bits of data[94], all eight bits of
            // data[93] and the low four bits of data[96]. No other bits of data[96] are shown.
            SetLEDForWarning(data[94], 1, imgWarnCyclePump);
            SetLEDForWarning(data[94], 2, imgWarn134Comp);
            SetLEDForWarning(data[94], 4, imgWarn134LP);
            SetLEDForWarning(data[94], 8, imgWarn134HP);
            SetLEDForWarning(data[94], 16, imgWarn410Comp);
            SetLEDForWarning(data[94], 32, imgWarn410LP);
            SetLEDForWarning(data[94], 64, imgWarn410HP);
            SetLEDForWarning(data[94], 128, imgWarnEvaporatorFan);
            SetLEDForWarning(data[93], 1, imgWarnHiTemper);
            SetLEDForWarning(data[93], 2, imgWarnHeatingOut);
            SetLEDForWarning(data[93], 4, imgWarnHeatingIn);
            SetLEDForWarning(data[93], 8, imgWarnOutDoorTemper);
            SetLEDForWarning(data[93], 16, imgWarnGas);
            SetLEDForWarning(data[93], 32, imgWarnDisCharge1Sensor);
            SetLEDForWarning(data[93], 64, imgWarnDisCharge2Sensor);
            SetLEDForWarning(data[93], 128, imgWarnCoolingOut);
            SetLEDForWarning(data[96], 1, imgWarnCoolingIn);
            SetLEDForWarning(data[96], 2, imgWarnLowerTemper);
            SetLEDForWarning(data[96], 4, imgWarnCoolingComp);
            SetLEDForWarning(data[96], 8, imgWarnReversePhase);

            if ((data[91] & 0x1) > 0) // 냉방
            {
                // Cooling water outlet and inlet are the words at bytes 51–52 and 53–54, in signed
                // tenths of a degree. F1 always prints one decimal, so 250 shows as 25.0℃ and -35
                // as -3.5℃. value1 and value2 feed series col1 and col2.
                b[0] = data[52];
                b[1] = data[51];
                ds = System.BitConverter.ToInt16(b, 0);
                value1 = (ds * 0.1);
                newValue_str = string.Format("{0:F1}℃", value1);
                UpdateTextBlock(curOut, newValue_str);

                b[0] = data[54];
                b[1] = data[53];
                ds = System.BitConverter.ToInt16(b, 0);
                value2 = (ds * 0.1);
                newValue_str = string.Format("{0:F1}℃", value2);
                UpdateTextBlock(curIn, newValue_str);
            }
            else // 난방
            {
                // Heating water words are at bytes 39–40 and 41–42 with the same scaling. Series
                // col1 and col2 therefore switch their source when the mode bit flips, without any
                // break in the line.
                b[0] = data[40];
                b[1] = data[39];
                ds = System.BitConverter.ToInt16(b, 0);
                value1 = (ds * 0.1);
                newValue_str = string.Format("{0:F1}℃", value1);
                UpdateTextBlock(curOut, newValue_str);

                b[0] = data[42];
                b[1] = data[41];
                ds = System.BitConverter.ToInt16(b, 0);
                value2 = (ds * 0.1);
                newValue_str = string.Format("{0:F1}℃", value2);
                UpdateTextBlock(curIn, newValue_str);
            }

            // Outdoor air, gas and the two discharge temperatures are decoded the same way in
            // either mode and become value3 to value6 for the graph. Discharge readings are
            // decoded even when their sensor is unused, but then only the text block changes and
            // no graph point is added.
            b[0] = data[44];
            b[1] = data[43];
            ds = System.BitConverter.ToInt16(b, 0);
            value3 = (ds * 0.1);
            newValue_str = string.Format("{0:F1}℃", value3);
            UpdateTextBlock(curOutDoorTemper, newValue_str);

            b[0] = data[46];
            b[1] = data[45];
            ds = System.BitConverter.ToInt16(b, 0);
            value4 = (ds * 0.1);
            newValue_str = string.Format("{0:F1}℃", value4);
            UpdateTextBlock(curGas, newValue_str);

            b[0] = data[48];
            b[1] = data[47];
            ds = System.BitConverter.ToInt16(b, 0);
            value5 = (ds * 0.1);
            newValue_str = string.Format("{0:F1}℃", value5);
            UpdateTextBlock(curDisCharge1, newValue_str);

            b[0] = data[50];
            b[1] = data[49];
            ds = System.BitConverter.ToInt16(b, 0);
            value6 = (ds * 0.1);
            newValue_str = string.Format("{0:F1}℃", value6);
            UpdateTextBlock(curDisCharge2, newValue_str);

            // Setup words from here on use dt.ToString() rather than F1, so whole degrees drop the
            // decimal: 250 shows as 25℃ and 255 as 25.5℃. Each byte pair follows the code used by
            // the matching click handler. Code c is shown from bytes 2(c-200)+3 and 2(c-200)+4, so
            // code 248 maps to bytes 99–100.
            b[0] = data[100];
            b[1] = data[99];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingOutWater, newValue_str);

            b[0] = data[102];
            b[1] = data[101];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingInWaterDev, newValue_str);

            b[0] = data[106];
            b[1] = data[105];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingOutWater, newValue_str);

            b[0] = data[108];
            b[1] = data[107];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingInWaterDev, newValue_str);

            b[0] = data[112];
            b[1] = data[111];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupPressureSV, newValue_str);

            b[0] = data[114];
            b[1] = data[113];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupPressureSVDev, newValue_str);

            // Time settings are decoded unsigned, so 0xFFFF reads as 65535 rather than -1, and 0
            // is shown as unused. The matching handlers offer 1–250 seconds with 0 as the unused
            // value. Example: bytes 115–116 = 0x00, 0x1E show 30 followed by the seconds label.
            b[0] = data[116];
            b[1] = data[115];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, newValue_str);

            b[0] = data[118];
            b[1] = data[117];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, newValue_str);

            b[0] = data[124];
            b[1] = data[123];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSVStopWait, newValue_str);

            b[0] = data[128];
            b[1] = data[127];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup134CompWait, newValue_str);

            b[0] = data[130];
            b[1] = data[129];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup410CompWait, newValue_str);

            b[0] = data[148];
            b[1] = data[147];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCyclePempWarn, newValue_str);

            b[0] = data[150];
            b[1] = data[149];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarn, newValue_str);

            b[0] = data[152];
            b[1] = data[151];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLPWarn, newValue_str);

            // The high-pressure delay is stored in tenths of a second: raw 25 shows 2.5 and raw
            // 250 shows 25. The unused test runs on the raw word, not the scaled value, so only an
            // exact 0 counts as unused.
            b[0] = data[154];
            b[1] = data[153];
            du = System.BitConverter.ToUInt16(b, 0);
            dt = (du * 0.1);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = dt.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHPWarn, newValue_str);

            b[0] = data[162];
            b[1] = data[161];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostWarn, newValue_str);

            b[0] = data[164];
            b[1] = data[163];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupEvaporatorFanWarn, newValue_str);

            // Emergency-stop sensing uses the same tenths-of-a-second form as the high-pressure
            // delay. Its handler passes factor 10 and limits 0.1–25 to match.
            b[0] = data[182];
            b[1] = data[181];
            du = System.BitConverter.ToUInt16(b, 0);
            dt = (du * 0.1);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = dt.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentStopWarn, newValue_str);

            // The high and low temperature alarms mark unused with -20.1, the scaled form of the
            // raw -201 that the click handlers treat as unused. That value is one tenth below
            // their -20.0 lower limit. Any other value prints as degrees.
            b[0] = data[184];
            b[1] = data[183];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            if (dt == -20.1)
                newValue_str = Res2Str("unused");
            else
                newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemperWarn, newValue_str);

            b[0] = data[186];
            b[1] = data[185];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            if (dt == -20.1)
                newValue_str = Res2Str("unused");
            else
                newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupLowerTemperWarn, newValue_str);

            b[0] = data[188];
            b[1] = data[187];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupLowestLimit, newValue_str);

            b[0] = data[190];
            b[1] = data[189];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, newValue_str);

            b[0] = data[192];
            b[1] = data[191];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupUpperLimit, newValue_str);

            // AO calibrations are whole percents with no scaling: raw -5 prints -5%. This matches
            // the factor 1 and the -50 to 50 limits in their handlers.
            b[0] = data[194];
            b[1] = data[193];
            ds = System.BitConverter.ToInt16(b, 0);
            newValue_str = ds.ToString() + "%";
            UpdateTextBlock(txtSetupA01Cal, newValue_str);

            b[0] = data[196];
            b[1] = data[195];
            ds = System.BitConverter.ToInt16(b, 0);
            newValue_str = ds.ToString() + "%";
            UpdateTextBlock(txtSetupA02Cal, newValue_str);

            // Discharge-sensor flags control more than text. A value of 0 hides the matching
            // readout row by setting its height to 0 pixels. Any nonzero value shows the row at 45
            // pixels and sets the graph bit. Any nonzero value counts as used here, while the
            // setup list offers only 0 and 1.
            b[0] = data[236];
            b[1] = data[235];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
            {
                newValue_str = Res2Str("unused");
                SetRowDefinitionHeight(idfDisCharge1, 0, GridUnitType.Pixel);
            }
            else
            {
                SetRowDefinitionHeight(idfDisCharge1, 45, GridUnitType.Pixel);
                // Bit 0x01 lets UpdateRealtimeGraphCall append to col5. Without it the discharge-1
                // line gets no new points, and its existing points are trimmed as the window
                // moves.
                bDischargeGraphUseBit |= 0x01;
                newValue_str = Res2Str("used");
            }
            UpdateTextBlock(txtSetupDisCharge1Sensor, newValue_str);

            b[0] = data[238];
            b[1] = data[237];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
            {
                newValue_str = Res2Str("unused");
                SetRowDefinitionHeight(idfDisCharge2, 0, GridUnitType.Pixel);
            }
            else
            {
                SetRowDefinitionHeight(idfDisCharge2, 45, GridUnitType.Pixel);
                bDischargeGraphUseBit |= 0x02;
                newValue_str = Res2Str("used");
            }
            UpdateTextBlock(txtSetupDisCharge2Sensor, newValue_str);

            // Sensor calibration offsets, in signed tenths of a degree. Their handlers allow -20.0
            // to 20.0 with factor 10, codes 320–327, in the same order as these byte pairs
            // 243–258.
            b[0] = data[244];
            b[1] = data[243];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingOutWaterCal, newValue_str);

            b[0] = data[246];
            b[1] = data[245];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingInWaterCal, newValue_str);

            b[0] = data[248];
            b[1] = data[247];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTemperSensorCal, newValue_str);

            b[0] = data[250];
            b[1] = data[249];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupGasSensorCal, newValue_str);

            b[0] = data[252];
            b[1] = data[251];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupDisCharge1TemperCal, newValue_str);

            b[0] = data[254];
            b[1] = data[253];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupDisCharge2TemperCal, newValue_str);

            b[0] = data[256];
            b[1] = data[255];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingOutWaterCal, newValue_str);

            b[0] = data[258];
            b[1] = data[257];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingInWaterCal, newValue_str);

            // 제습1 펌프 누적 가동 시간
            b[0] = data[268];
            // Accumulated run hours are unsigned and have no unused value. A 0 prints as 0 hours,
            // and the largest value the word can show is 65535.
            b[1] = data[267];
            du = System.BitConverter.ToUInt16(b, 0);
            newValue_str = du.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCyclePempAccumTime, newValue_str);

            // 1.34 압축기 누적 가동 시간
            b[0] = data[270];
            b[1] = data[269];
            du = System.BitConverter.ToUInt16(b, 0);
            newValue_str = du.ToString() + Res2Str("hours");
            UpdateTextBlock(txt134CompAccumTime, newValue_str);

            // 2.410 압축기 누적 가동 시간
            b[0] = data[272];
            b[1] = data[271];
            du = System.BitConverter.ToUInt16(b, 0);
            newValue_str = du.ToString() + Res2Str("hours");
            UpdateTextBlock(txt410CompAccumTime, newValue_str);

            // 외기 감시 목표 온도
            b[0] = data[278];
            // The outdoor-air monitor target and the deviations after it are plain signed tenths,
            // and no value marks them as unused. Their handlers use ParameterSetupControllerValue
            // with codes 337–340.
            b[1] = data[277];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemper, newValue_str);

            // 외기 감시 목표 편차 1
            b[0] = data[280];
            b[1] = data[279];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemperDev, newValue_str);

            // 출구온도 목표 편차 2
            b[0] = data[282];
            b[1] = data[281];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupOutGasDev, newValue_str);

            // 출구온도 증발온도 차이
            b[0] = data[284];
            b[1] = data[283];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupGasStopTemper, newValue_str);

            // 온도 유지 시간
            b[0] = data[286];
            b[1] = data[285];
            du = System.BitConverter.ToUInt16(b, 0);
            // Temperature hold and evaporator-fan run times share the 1–250 second form with 0 for
            // unused (codes 341 and 342).
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupTemperKeep, newValue_str);

            // 증발기팬 밴틸 작동 시간
            b[0] = data[288];
            b[1] = data[287];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupEvaporatorFanRun, newValue_str);

            // 410 A 압축기 가동 지연 시간
            b[0] = data[290];
            b[1] = data[289];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingCompWait, newValue_str);

            // 제상후 압력 밸브 작동 대기 시간
            b[0] = data[292];
            b[1] = data[291];
            du = System.BitConverter.ToUInt16(b, 0);
            // This delay is counted in minutes, not seconds, matching the minute unit and range
            // text that its handler passes for code 344.
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupPressureSVCompWait, newValue_str);

            // 증발온도목표편차
            b[0] = data[294];
            b[1] = data[293];
            ds = System.BitConverter.ToInt16(b, 0);
            // The meaning of the raw evaporator-deviation value depends on ProtocolKey. The scaled
            // dt is computed once here, and the branch below only chooses the label.
            dt = (ds * 0.1);

            // BRDDC470GARNOTIXV116001은 0일 때 상시오픈
            if(controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
            {
                // For the V116001 key, 0 means always open and there is no unused state. This
                // matches the single sentinel 0 with the always-open label in
                // btnSetupFMagnetDev_Click.
                if (ds == 0)
                    newValue_str = Res2Str("always_open");
                else
                    newValue_str = dt.ToString() + "℃";
                UpdateTextBlock(txtSetupFMagnetDev, newValue_str);
            }
            else
            {
                // Other keys use two sentinels: 0 for unused and 151 for always open. 151 would be
                // 15.1℃, one step above the 15.0 limit. The handler's list items carry the same
                // two raw values.
                if (ds == 0)
                    newValue_str = Res2Str("unused");
                else if (ds == 151)
                    newValue_str = Res2Str("always_open");
                else
                    newValue_str = dt.ToString() + "℃";
                UpdateTextBlock(txtSetupFMagnetDev, newValue_str);
            }
            

            // 증발온도 차이
            b[0] = data[296];
            b[1] = data[295];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            // The stop deviation treats raw 0 as unused for every key, with no always-open case.
            if (ds == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupFMagnetStopDev, newValue_str);

            // 보조팬 동작 지연 시간
            b[0] = data[298];
            b[1] = data[297];
            du = System.BitConverter.ToUInt16(b, 0);
            if (du == 0)
                newValue_str = Res2Str("unused");
            else
                newValue_str = du.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupEvaporatorFanWait, newValue_str);

            // 외기 감시 중지 온도
            b[0] = data[300];
            b[1] = data[299];
            // The outdoor stop temperature may be negative. Its handler's range depends on the key
            // (-15 to -1 for V116001, -15 to 15 otherwise), but the display is the same for all
            // keys.
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupOutTemperStopTemper, newValue_str);

            // 409A TSV 설정온도
            b[0] = data[302];
            // The TSV set point and deviation are decoded and shown for every key. Only the
            // handler's lower limit differs for V119001.
            b[1] = data[301];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupTSV, newValue_str);

            // 409A TSV 편차
            b[0] = data[304];
            b[1] = data[303];
            ds = System.BitConverter.ToInt16(b, 0);
            dt = (ds * 0.1);
            newValue_str = dt.ToString() + "℃";
            UpdateTextBlock(txtSetupTSVDeviation, newValue_str);

            /* BRDDC470V116001, V117001에서는 숨겨야 할 것들 */
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001" ||
                controller.ProtocolKey == "BRDDC470GARNOTIXV117001")
            {
                // For V116001 and V117001 the fields at bytes 325–342 aren't read, so those
                // buttons are hidden and their text blocks aren't updated. Keys that match neither
                // branch leave these buttons' visibility as it already was.
                ShowControl(btnSetupRerunDelay, false);
                ShowControl(btnSetup134CompISVTemper, false);
                ShowControl(btnSetup134CompISVTemperDeviation, false);
                ShowControl(btnSetupCirculationMotorTemper, false);
                ShowControl(btnSetupCirculationMotorTemperDeviation, false);
                ShowControl(btnSetupCirculationMotorRunTime, false);
                ShowControl(btnSetupCirculationMotorStopTime, false);
                ShowControl(btnSetupCirculationMotorMode, false);
                ShowControl(btnSetupDefrostingNDelay, false);
            }
            else if (controller.ProtocolKey == "BRDDC470GARNOTIXV118001" ||
                     controller.ProtocolKey == "BRDDC470GARNOTIXV119001")
            {
                // 재기동 지연 시간
                du = data[326];
                // The restart delay comes from byte 326 alone, the low byte of the word for code
                // 361. Byte 325 isn't read, so values above 255 can't appear. A 0 shows as unused,
                // anything else as minutes.
                if (du == 0)
                    newValue_str = Res2Str("unused");
                else
                    newValue_str = string.Format("{0}{1}", du, Res2Str("minute"));
                UpdateTextBlock(txtSetupRerunDelay, newValue_str);

                // 보일러 온도 설정 온도
                b[0] = data[328];
                b[1] = data[327];
                ds = System.BitConverter.ToInt16(b, 0);
                // The boiler set temperature and its deviation use F1, unlike the setup fields
                // above, so 600 shows as 60.0℃. The circulation-motor mode that follows reads byte
                // 332 alone. 0 shows the temperature label, 1 the always label, and any other
                // value the untranslated text unknown.
                newValue_str = string.Format("{0:F1}℃", (ds * 0.1));
                UpdateTextBlock(txtSetup134CompISVTemper, newValue_str);

                // 보일러 온도 설정 편차
                b[0] = data[330];
                b[1] = data[329];
                ds = System.BitConverter.ToInt16(b, 0);
                newValue_str = string.Format("{0:F1}℃", (ds * 0.1));
                UpdateTextBlock(txtSetup134CompISVTemperDeviation, newValue_str);

                // 순환모터 작동 조건
                if (data[332] == 0)
                    UpdateTextBlock(txtSetupCirculationMotorMode, Res2Str("temper"));
                else if (data[332] == 1)
                    UpdateTextBlock(txtSetupCirculationMotorMode, Res2Str("always"));
                else
                    UpdateTextBlock(txtSetupCirculationMotorMode, "unknown");

                // 순환모터 설정 온도
                b[0] = data[334];
                // Circulation-motor set temperature and deviation, in signed tenths printed with
                // F1. Their handlers limit them to 30–70 and 0–30.
                b[1] = data[333];
                ds = System.BitConverter.ToInt16(b, 0);
                newValue_str = string.Format("{0:F1}℃", (ds * 0.1));
                UpdateTextBlock(txtSetupCirculationMotorTemper, newValue_str);

                // 순환모터 온도 편차
                b[0] = data[336];
                b[1] = data[335];
                ds = System.BitConverter.ToInt16(b, 0);
                newValue_str = string.Format("{0:F1}℃", (ds * 0.1));
                UpdateTextBlock(txtSetupCirculationMotorTemperDeviation, newValue_str);

                // 순환모터 작동 시간
                UpdateTextBlock(txtSetupCirculationMotorRunTime, string.Format("{0}{1}", data[338], Res2Str("minute")));

                // 순환모터 정지 시간
                b[0] = data[340];
                // The stop time is read as a signed word and printed without scaling. The run time
                // just above comes from byte 338 alone with no unused case, so a 0 there prints as
                // 0 minutes.
                b[1] = data[339];
                ds = System.BitConverter.ToInt16(b, 0);
                newValue_str = string.Format("{0}{1}", ds, Res2Str("sec"));
                UpdateTextBlock(txtSetupCirculationMotorStopTime, newValue_str);

                // These buttons are revealed once the frame is known to carry their fields.
                // btnSetupDefrostingNDelay isn't touched here; only the V119001 branch below shows
                // it, so for V118001 its visibility stays as it was.
                ShowControl(btnSetupRerunDelay, true);
                ShowControl(btnSetup134CompISVTemper, true);
                ShowControl(btnSetup134CompISVTemperDeviation, true);
                ShowControl(btnSetupCirculationMotorTemper, true);
                ShowControl(btnSetupCirculationMotorTemperDeviation, true);
                ShowControl(btnSetupCirculationMotorRunTime, true);
                ShowControl(btnSetupCirculationMotorStopTime, true);
                ShowControl(btnSetupCirculationMotorMode, true);

                // Only V119001 frames are read up to byte 342. The after-defrost delay sits at
                // bytes 341–342 as a signed word in seconds, code 369.
                if (controller.ProtocolKey == "BRDDC470GARNOTIXV119001")
                {
                    b[0] = data[342];
                    b[1] = data[341];
                    ds = System.BitConverter.ToInt16(b, 0);
                    newValue_str = string.Format("{0}{1}", ds, Res2Str("sec"));
                    UpdateTextBlock(txtSetupDefrostingNDelay, newValue_str);
                    ShowControl(btnSetupDefrostingNDelay, true);
                }

            }

            // Queues the graph update, which runs later on the plotter's dispatcher. The six
            // readings and the sensor bits are passed as arguments, so later frames can't change
            // them before the call runs.
            UpdateRealtimeGraph(value1, value2, value3, value4, value5, value6, bDischargeGraphUseBit);
        }

        /// <summary>
        /// Matches UpdateRealtimeGraphCall so that the call and its seven boxed arguments can be
        /// posted to the dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, byte bDischargeGraphUseBit);
        /// <summary>
        /// Always posts through BeginInvoke, even when already on the UI thread. The series
        /// collections are therefore only changed on the plotter's thread, and UpdateUI returns
        /// without waiting.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, byte bDischargeGraphUseBit)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), 
                new object[] { value1, value2, value3, value4, value5, value6, bDischargeGraphUseBit });
        }
        /// <summary>
        /// Runs on the plotter's thread. It first drops points that have left the window, then
        /// appends one point per active series stamped with the time taken on entry. The window is
        /// RealtimeGraphWidth minutes: with a width of 10, any point whose Date is more than 600
        /// seconds old is removed. Exceptions are logged and not rethrown, so one failed update
        /// loses only its own point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, byte bDischargeGraphUseBit)
        {
            DateTime curDate = DateTime.Now;

            try
            {
                // Trimming is driven by col1 only. While col1's oldest point is outside the
                // window, one head item is removed from every non-empty series. Example: width 5,
                // col1 points at t=0 and t=1 s, run at t=301 s. The t=0 point (301 s old) goes,
                // and the loop stops at t=1, which is exactly 300 s old and not more.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);

                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);

                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);

                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);

                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                                rtgraph_col5.RemoveAt(0);
                            
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                                rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // A frame stamped at or before the newest existing point is dropped. This keeps X
                // strictly increasing when updates arrive within the clock's resolution or the
                // clock steps back. Only col1's last point is checked.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curDate <= item.Date)
                    {
                        return;
                    }
                }

                // col1 to col4 always get a point. col5 and col6 get one only when their bit is
                // set, so those two can hold fewer points than col1.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = curDate, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = curDate, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = curDate, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = curDate, Rate = value4 });

                if ((bDischargeGraphUseBit & 0x1) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = curDate, Rate = value5 });
                if ((bDischargeGraphUseBit & 0x2) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = curDate, Rate = value6 });
            }
            catch (Exception exc)
            {
                // The log line carries the class and method prefix plus the stack trace. The
                // dispatcher keeps processing later updates.
                Logging.PrintLog("DV_BRDDC470V114::UpdateRealtimeGraphCall() : " + exc.Message + "\n" + exc.StackTrace);
            }
        }

        /******************************
         * Setup Change
         * *****************************/

        private void btnSetupHeatingOutWater_Click(object sender, RoutedEventArgs e)
        {
            // Setup handlers share one shape. A localized range label is built for the dialog,
            // then the helper gets the title, the current display text, the unit, the setup code,
            // the scale factor and the numeric limits. Factor 10 pairs with the 0.1 scaling in
            // UpdateUI, and code 248 is the word UpdateUI shows from bytes 99–100. The range text
            // and the limits are separate values, so they must be edited together.
            string rangestr = string.Format("{0}:0~90.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("boiled_water_outlet"), txtSetupHeatingOutWater.Text, "℃", 248, 10, rangestr, 0, 90);
        }

        private void btnSetupHeatingInWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~30.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("boiled_water_inlet_dev"), txtSetupHeatingInWaterDev.Text, "℃", 249, 10, rangestr, 0, 30);
        }

        private void btnSetupPressureSV_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~50.0℃", Res2Str("range"));
            // The pressure valve set point accepts negatives, -20.0 to 50.0 ℃. It uses code 254,
            // which UpdateUI shows from bytes 111–112.
            SetupControllerValue(Res2Str("pressure_sv"), txtSetupPressureSV.Text, "℃", 254, 10, rangestr, -20, 50);
        }

        private void btnSetupPressureSVDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~15.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pressure_sv_dev"), txtSetupPressureSVDev.Text, "℃", 255, 10, rangestr, 0, 15);
        }

        private void btnSetupCoolingOutWater_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~90.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_water_outlet"), txtSetupCoolingOutWater.Text, "℃", 251, 10, rangestr, 0, 90);
        }

        private void btnSetupCoolingInWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr;
            // The V116001 key narrows this deviation to 0–15.0 ℃, and all other keys allow 0–30.0.
            // Both branches use code 252 and factor 10.
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
            {
                rangestr = string.Format("{0}:0~15.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_water_inlet_dev"), txtSetupCoolingInWaterDev.Text, "℃", 252, 10, rangestr, 0, 15);
            }
            else
            {
                rangestr = string.Format("{0}:0~30.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_water_inlet_dev"), txtSetupCoolingInWaterDev.Text, "℃", 252, 10, rangestr, 0, 30);
            }
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            
            // The single-matched form adds a sentinel: a true flag, the raw value 0 labeled
            // unused, and whether the cached recent_data[56] already equals 0. Index 56 is code
            // 256 minus 200. Every handler here uses the same pairing between code and recent_data
            // index.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 256, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[56] == 0) ? true : false);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[57] == 0) ? true : false);
        }

        private void btnSVStopWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sv_stop_delay"), txtSetupSVStopWait.Text, Res2Str("sec"), 260, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[60] == 0) ? true : false);
        }

        private void btn134CompWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_134_comp_run_delay"), txtSetup134CompWait.Text, Res2Str("sec"), 262, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0) ? true : false);
        }

        private void btn410CompWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_410_comp_run_delay"), txtSetup410CompWait.Text, Res2Str("sec"), 263, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0) ? true : false);
        }

        private void btnCoolingCompWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Code 343 uses recent_data[143], again the code minus 200, and UpdateUI shows it from
            // bytes 289–290. Codes above 300 are cast to ushort explicitly.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_comp_run_delay"), txtSetupCoolingCompWait.Text, Res2Str("sec"), (ushort)343, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[143] == 0) ? true : false);
        }

        private void btnPressureSVCompWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("minute"));
            // Same 1–250 form as the second-based delays, but the label, unit and range text all
            // use the minute string for code 344.
            SetupControllerValue_SingleMatchedValue(Res2Str("pressure_sv_run_delay"), txtSetupPressureSVCompWait.Text, Res2Str("minute"), (ushort)344, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[144] == 0) ? true : false);
        }

        private void btnSetupCycleCompWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Alarm delays 272–280 use the 1–250 second form with 0 as unused. The exception is
            // 275, which is entered in tenths.
            SetupControllerValue_SingleMatchedValue(Res2Str("circulation_pump_alarm"), txtSetupCyclePempWarn.Text, Res2Str("sec"), 272, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[72] == 0) ? true : false);
        }

        private void btnSetupCompWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarn.Text, Res2Str("sec"), 273, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[73] == 0) ? true : false);
        }

        private void btnSetupLPWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPWarn.Text, Res2Str("sec"), 274, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[74] == 0) ? true : false);
        }

        private void btnSetupHPWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.1~25.0{1}", Res2Str("range"), Res2Str("sec"));
            // The high-pressure delay is entered in tenths: factor 10 with limits 0.1–25. The
            // unused sentinel is still the raw 0 tested against recent_data[75].
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPWarn.Text, Res2Str("sec"), 275, 10, rangestr, 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[75] == 0) ? true : false);
        }

        private void btnSetupDefrostWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupDefrostWarn.Text, Res2Str("sec"), 279, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[79] == 0) ? true : false);
        }

        private void btnSetupEvaporatorFanWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_alarm"), txtSetupEvaporatorFanWarn.Text, Res2Str("sec"), 280, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[80] == 0) ? true : false);
        }

        private void btnSetupUrgentStopWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.1~25.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("emergency_stop_sensing"), txtSetupUrgentStopWarn.Text, Res2Str("sec"), 289, 10, rangestr, 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[89] == 0) ? true : false);
        }

        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~95.0℃", Res2Str("range"));
            // The sentinel here is -201, the raw word for -20.1 ℃, one step below the -20.0 limit.
            // The unused check compares the cached raw value recent_data[90] with -201 directly.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 290, 10, rangestr, -20, 95, true, -201, Res2Str("unused"), (controller.recent_data[90] == -201) ? true : false);
        }

        private void btnSetupLowerTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~95.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowerTemperWarn.Text, "℃", 291, 10, rangestr, -20, 95, true, -201, Res2Str("unused"), (controller.recent_data[91] == -201) ? true : false);
        }

        private void btnSetupOutTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~90.0℃", Res2Str("range"));
            // ParameterSetupControllerValue receives the same kind of arguments as
            // SetupControllerValue, with no sentinel. The outdoor target uses code 337, bytes
            // 277–278.
            ParameterSetupControllerValue(Res2Str("setting_oa_temper"), txtSetupOutTemper.Text, "℃", 337, 10, rangestr, 0, 90);
        }

        private void btnSetupOutTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~9.9℃", Res2Str("range"));
            // The 9.9 upper limit keeps this deviation below ten degrees. The range text and the
            // limit must stay in step.
            ParameterSetupControllerValue(Res2Str("setting_oa_temper_dev"), txtSetupOutTemperDev.Text, "℃", 338, 10, rangestr, 0, 9.9);
        }

        private void btnSetupOutGasDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~15.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_gas_dev"), txtSetupOutGasDev.Text, "℃", 339, 10, rangestr, 0, 15);
        }

        private void btnSetupGasStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("gas_stop_temper"), txtSetupGasStopTemper.Text, "℃", 340, 10, rangestr, 0, 90);
        }

        private void btnSetupTemperKeep_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("temper_maintain_time"), txtSetupTemperKeep.Text, Res2Str("sec"), (ushort)341, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[141] == 0) ? true : false);
        }

        private void btnSetupEvaporatorFanRun_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_running_time"), txtSetupEvaporatorFanRun.Text, Res2Str("sec"), (ushort)342, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[142] == 0) ? true : false);
        }

        private void btnSetupFMagnetDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr;
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
            {
                rangestr = string.Format("{0}:0.1~15.0℃", Res2Str("range"));
                // V116001 uses a single sentinel 0 labeled always open, with the same 0.1–15.0
                // range. UpdateUI labels a 0 the same way for this key.
                SetupControllerValue_SingleMatchedValue(Res2Str("f_sv_dev"), txtSetupFMagnetDev.Text, "℃", (ushort)345, 10, rangestr, 0.1, 15, true, 0, Res2Str("always_open"), (controller.recent_data[145] == 0) ? true : false);
            }
            else
            {
                rangestr = string.Format("{0}:0.1~15.0℃", Res2Str("range"));
                // Other keys get two sentinels, 0 for unused and 151 for always open. The helper
                // receives the raw recent_data[145] rather than a yes/no flag, so it can tell
                // which sentinel, if any, is current.
                ListValueItems item = new ListValueItems();
                item.Add(0, Res2Str("unused"));
                item.Add(151, Res2Str("always_open"));

                SetupControllerValue_MultiMatchedValue(Res2Str("f_sv_dev"), txtSetupFMagnetDev.Text, "℃", (ushort)345, 10, rangestr, 0.1, 15, true, item, controller.recent_data[145]);
            }
        }

        private void btnSetupFMagnetStopDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.1~15.0℃", Res2Str("range"));
            // The stop deviation uses the plain 0 unused sentinel for every key, unlike the F
            // valve deviation above.
            SetupControllerValue_SingleMatchedValue(Res2Str("f_sv_stop_dev"), txtSetupFMagnetStopDev.Text, "℃", (ushort)346, 10, rangestr, 0.1, 15, true, 0, Res2Str("unused"), (controller.recent_data[146] == 0) ? true : false);
        }

        private void btnSetupEvaporatorFanWait_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("evaporator_fan_start_delay"), txtSetupEvaporatorFanWait.Text, Res2Str("sec"), (ushort)347, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[147] == 0) ? true : false);
        }

        private void btnSetupOutTemperStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr;
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")
            {
                rangestr = string.Format("{0}:-15.0~-1.0℃", Res2Str("range"));
                // V116001 only accepts negative stop temperatures, -15.0 to -1.0 ℃, while other
                // keys accept -15.0 to 15.0. Code 348 is shown from bytes 299–300.
                ParameterSetupControllerValue(Res2Str("oa_stop_temper"), txtSetupOutTemperStopTemper.Text, "℃", (ushort)348, 10, rangestr, -15, -1);
            }
            else
            {
                rangestr = string.Format("{0}:-15.0~15.0℃", Res2Str("range"));
                ParameterSetupControllerValue(Res2Str("oa_stop_temper"), txtSetupOutTemperStopTemper.Text, "℃", (ushort)348, 10, rangestr, -15, 15);
            }
        }

        private void btnSetupDisCharge1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // List-based setting: 0 is unused and 1 is used, passed with the current raw
            // recent_data[116] for code 316. UpdateUI treats any nonzero value as used, so a value
            // other than 0 or 1 still shows the discharge-1 row.
            SetupControllerListValue(Res2Str("sensor_using"), controller.recent_data[116], 316, true, item);
        }

        private void btnSetupDisCharge2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Same list for discharge sensor 2, with code 317 and recent_data[117], shown from
            // bytes 237–238.
            SetupControllerListValue(Res2Str("sensor_using"), controller.recent_data[117], 317, true, item);
        }

        private void btnSetupHeatingOutWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("boiled_water_outlet_cal"), txtSetupHeatingOutWaterCal.Text, "℃", 320, 10, rangestr, -20, 20);
        }

        private void btnSetupHeatingInWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("boiled_water_inlet_cal"), txtSetupHeatingInWaterCal.Text, "℃", 321, 10, rangestr, -20, 20);
        }

        private void btnSetupOutdoorTemperSensorCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTemperSensorCal.Text, "℃", 322, 10, rangestr, -20, 20);
        }

        private void btnSetupGasSensorCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("gas_temper_cal"), txtSetupGasSensorCal.Text, "℃", 323, 10, rangestr, -20, 20);
        }

        private void btnSetupDisCharge1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("discharge1_temper_cal"), txtSetupDisCharge1TemperCal.Text, "℃", 324, 10, rangestr, -20, 20);
        }

        private void btnSetupDisCharge2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("discharge2_temper_cal"), txtSetupDisCharge2TemperCal.Text, "℃", 325, 10, rangestr, -20, 20);
        }

        private void btnSetupCoolingOutWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("cooling_water_outlet_temper_cal"), txtSetupCoolingOutWaterCal.Text, "℃", 326, 10, rangestr, -20, 20);
        }

        private void btnSetupCoolingInWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("cooling_water_inlet_temper_cal"), txtSetupCoolingInWaterCal.Text, "℃", 327, 10, rangestr, -20, 20);
        }

        private void btnSetupLowestLimit_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            // Codes 292–294 set the lower limit, the set point and the upper limit. Each is
            // checked on its own against -20.0 to 90.0 ℃ with factor 10.
            ParameterSetupControllerValue(Res2Str("min_100p"), txtSetupLowestLimit.Text, "℃", 292, 10, rangestr, -20, 90);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_temp_50p"), txtSetupTemper.Text, "℃", 293, 10, rangestr, -20, 90);
        }

        private void btnSetupUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("max_0p"), txtSetupUpperLimit.Text, "℃", 294, 10, rangestr, -20, 90);
        }

        private void btnSetupA01Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-50~50%", Res2Str("range"));
            // Percent calibrations use factor 1, so the entered number is the raw word. Code 295
            // is shown from bytes 193–194.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupA01Cal.Text, "%", 295, 1, rangestr, -50, 50);
        }

        private void btnSetupA02Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:-50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupA02Cal.Text, "%", 296, 1, rangestr, -50, 50);
        }

        private void btnSetupTSV_Click(object sender, RoutedEventArgs e)
        {
            string rangestr;
            // V119001 extends the TSV set point down to -20.0 ℃, and every other key keeps
            // 0.0–15.0. Code 349 is shown from bytes 301–302.
            if (controller.ProtocolKey == "BRDDC470GARNOTIXV119001")
            {
                rangestr = string.Format("{0}:-20.0~15.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("t_sv"), txtSetupTSV.Text, "℃", 349, 10, rangestr, -20, 15);
            }
            else
            {
                rangestr = string.Format("{0}:0.0~15.0℃", Res2Str("range"));
                SetupControllerValue(Res2Str("t_sv"), txtSetupTSV.Text, "℃", 349, 10, rangestr, 0, 15);
            }
        }

        private void btnSetupTSVDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("t_sv_dev"), txtSetupTSVDeviation.Text, "℃", 350, 10, rangestr, 0, 5);
        }

        private void btnSetupRerunDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("minute"));
            // Restart delay in minutes, code 361 with recent_data[161]. UpdateUI reads only the
            // low byte 326 of this word, which covers the whole 1–250 range.
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), txtSetupRerunDelay.Text, Res2Str("minute"), (ushort)361, 1, rangestr, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[161] == 0) ? true : false);
        }

        private void btnSetup134CompISVTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.0~150.0℃", Res2Str("range"));
            // Boiler set temperature, 0.0–150.0 ℃, code 362. UpdateUI only shows this button for
            // the V118001 and V119001 keys.
            ParameterSetupControllerValue(Res2Str("set_134_comp_isv_temper"), txtSetup134CompISVTemper.Text, "℃", (ushort)362, 10, rangestr, 0, 150);
        }

        private void btnSetup134CompISVTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_134_comp_isv_temper_dev"), txtSetup134CompISVTemperDeviation.Text, "℃", (ushort)363, 10, rangestr, 0, 20);
        }

        private void btnSetupCirculationMotorTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:30.0~70.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_circul_motor_temper"), txtSetupCirculationMotorTemper.Text, "℃", (ushort)365, 10, rangestr, 30, 70);
        }

        private void btnSetupCirculationMotorTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:0.0~30.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_circul_motor_temper_dev"), txtSetupCirculationMotorTemperDeviation.Text, "℃", (ushort)366, 10, rangestr, 0, 30);
        }

        private void btnSetupCirculationMotorRunTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~5{1}", Res2Str("range"), Res2Str("minute"));
            // Run time in whole minutes, 1–5, factor 1. UpdateUI prints byte 338 directly for it.
            ParameterSetupControllerValue(Res2Str("circulation_motor_run_time"), txtSetupCirculationMotorRunTime.Text, Res2Str("minute"), (ushort)367, 1, rangestr, 1, 5);
        }

        private void btnSetupCirculationMotorStopTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~300{1}", Res2Str("range"), Res2Str("sec"));
            // The stop time allows up to 300 seconds, which doesn't fit in one byte. UpdateUI
            // reads the full word at bytes 339–340.
            ParameterSetupControllerValue(Res2Str("circulation_motor_stop_time"), txtSetupCirculationMotorStopTime.Text, Res2Str("sec"), (ushort)368, 1, rangestr, 1, 300);
        }

        private void btnSetupCirculationMotorMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("temper"));
            item.Add(1, Res2Str("always"));

            // Mode list with 0 for temperature and 1 for always, passed with recent_data[164] for
            // code 364. UpdateUI shows this value from byte 332.
            SetupControllerListValue(Res2Str("circulation_motor_mode"), controller.recent_data[164], (ushort)364, true, item);
        }

        private void btnSetupDefrostingNDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestr = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // After-defrost delay, 1–250 s, code 369. UpdateUI reveals its button only for V119001
            // frames.
            ParameterSetupControllerValue(Res2Str("delay_after_defrost"), txtSetupDefrostingNDelay.Text, Res2Str("sec"), (ushort)369, 1, rangestr, 1, 250);
        }

        /******************************
         * Command Change
         * *****************************/
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power and defrost both send code 244 with the cached recent_data[44] and differ only
            // in the mask, 1 or 2. UpdateUI shows these same bits from data[92], the low byte of
            // that word.
            SetupChangePowerValue(244, (ushort)(controller.recent_data[44]), 1);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)(controller.recent_data[44]), 2);
        }

        /// <summary>
        /// Returns the view to a blank state. It stops the animation, resets the buttons and LEDs
        /// with a zero value and mask, and empties every setup, reading and run-hours text block.
        /// The run-mode and run-status texts, the status rectangle, row heights, button visibility
        /// and the graph series are left as they are until the next UpdateUI or graph update
        /// changes them.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            UpdateTextBlock(txtSetupHeatingOutWater, "");
            UpdateTextBlock(txtSetupHeatingInWaterDev, "");
            UpdateTextBlock(txtSetupPressureSV, "");
            UpdateTextBlock(txtSetupPressureSVDev, "");
            UpdateTextBlock(txtSetupCoolingOutWater, "");
            UpdateTextBlock(txtSetupCoolingInWaterDev, "");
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
            UpdateTextBlock(txtSetupCoolingCompWait, "");
            UpdateTextBlock(txtSetupPressureSVCompWait, "");
            UpdateTextBlock(txtSetupRerunDelay, "");
            UpdateTextBlock(txtSetupCyclePempWarn, "");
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
            UpdateTextBlock(txtSetupGasStopTemper, "");
            UpdateTextBlock(txtSetupTemperKeep, "");
            UpdateTextBlock(txtSetupEvaporatorFanRun, "");
            UpdateTextBlock(txtSetupEvaporatorFanWait, "");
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
            UpdateTextBlock(txtSetupCoolingOutWaterCal, "");
            UpdateTextBlock(txtSetupCoolingInWaterCal, "");
            UpdateTextBlock(txtSetupLowestLimit, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupUpperLimit, "");
            UpdateTextBlock(txtSetupA01Cal, "");
            UpdateTextBlock(txtSetupA02Cal, "");
            UpdateTextBlock(txtSetupDefrostingNDelay, "");

            UpdateTextBlock(curOut, "");
            UpdateTextBlock(curIn, "");
            UpdateTextBlock(curOutDoorTemper, "");
            UpdateTextBlock(curGas, "");
            UpdateTextBlock(curDisCharge1, "");
            UpdateTextBlock(curDisCharge2, "");

            // Passing 0 as both the byte and the mask gives each LED no set bit to show.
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

            UpdateTextBlock(txtCyclePempAccumTime, "");
            UpdateTextBlock(txt134CompAccumTime, "");
            UpdateTextBlock(txt410CompAccumTime, "");
        }
    }
}
