/*
 * Shows one dual-screw controller's live state and settings in a WPF detail panel, and starts
 * setting changes through base-class setup helpers. UpdateUI takes a raw byte frame and decodes
 * fixed offsets into output and warning LEDs, pressure and temperature readings, countdowns and
 * configured settings. It then hands four live readings, plus a bit mask of enabled sensors, to
 * UpdateRealtimeGraph. That method queues UpdateRealtimeGraphCall on the plotter's dispatcher,
 * where old points are trimmed and new ones appended to the four collections that Init wired into
 * the chart. Click handlers read controller.recent_data to choose ranges and current values, and
 * InitializeUI blanks the panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DetailView user control
    /// </summary>
    public partial class DV_DualScrewV100 : BaseDetailView
    {
        // Color used realtime graph line
        Color[] rt_colors = null;

        /// <summary>
        /// Builds the control without assigning controller; only the graph is prepared, so any
        /// click handler that uses controller depends on whatever value the base class gives it.
        /// </summary>
        public DV_DualScrewV100()
        {
            // InitializeComponent has to run before Init, because Init uses realtimePlotter and
            // dateAxis, which are created from the XAML.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor: ties the view to one controller object and labels the panel with the
        /// given name.
        /// </summary>
        public DV_DualScrewV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Assigned before Init and before any click can arrive; every setup handler reads
            // controller.recent_data for the current value or the sensor type.
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        #region Handling UI

        /// <summary>
        /// Delegator used in ShowUI(UIElement, bool)
        /// </summary>
        /// <param name="el">A control for visibility</param>
        /// <param name="b">bool value for control's visibility</param>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Sets Visible/Hidden mode of elements
        /// </summary>
        /// <param name="el">Control will be changed visibility</param>
        /// <param name="b">true : Visible or false : Hidden</param>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns the element. From any other thread
            // the same call is re-posted with BeginInvoke, so the caller does not wait and the
            // visibility change happens later on the UI thread.
            if (el.CheckAccess())
            {
                // false gives Hidden rather than Collapsed, so the element keeps its layout space
                // while invisible.
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Hidden;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
        }

        /// <summary>
        /// Delegator to show grid, used by ShowGrid()
        /// </summary>
        /// <param name="control">Grid control for resizing height</param>
        /// <param name="b">If true, this grid will be shown</param>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        /// <summary>
        /// To show grid region
        /// </summary>
        /// <param name="control">Grid control for resizing</param>
        /// <param name="b">if true, Grid be shown</param>
        private void ShowGrid(RowDefinition control, bool b)
        {
            // Same thread pattern as ShowUI: apply directly on the owning thread, otherwise post
            // an asynchronous retry to the row's dispatcher.
            if (control.CheckAccess())
            {
                // A shown row is fixed at 45 pixels and a hidden one at height 0; the row stays in
                // the grid, so its contents stay in the tree but take no space.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }

        #endregion

        #region Handling realtime graph

        // Data for graph UI, used to setup collection of 'ChartPlotter' class 
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Series pairing set up by Init: col1 holds the low-pressure reading and gets a point on
        /// every accepted update; col2, col3 and col4 hold high, middle and discharge readings and
        /// get points only when UpdateUI sets bits 0x01, 0x02 and 0x04.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Initializes the realtime graph.
        /// </summary>
        private void Init()
        {
            // Setup collection values each map
            rt_colors = new Color[4] {  Color.FromRgb(255, 000, 000),
                                        Color.FromRgb(000, 255, 054),
                                        Color.FromRgb(042, 000, 255),
                                        Color.FromRgb(255, 052, 240)};

            // Fresh empty collections on each Init call, so the chart starts with no history.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // The call order pairs each collection with rt_colors at the same index and a legend
            // text from Res2Str; reordering these lines swaps colors and legend labels between
            // series. All four lines use width 2.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("mp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge"));

            // Moves the plotter's legend to the right edge of the chart.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Creates the realtime graph data source.
        /// </summary>
        /// <param name="rates">The rates.</param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The collection passed in stays the one that UpdateRealtimeGraphCall edits with Add
            // and RemoveAt, so this data source must be built from those same field instances.
            EnumerableDataSource<RealtimeGraphItem> axisDataSourceDate = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X comes from the item's Date converted by dateAxis, so points are placed on the same
            // scale the date axis shows; Y is the raw Rate with no further scaling.
            axisDataSourceDate.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            axisDataSourceDate.SetYMapping(ci => ci.Rate);

            return axisDataSourceDate;
        }

        #endregion

        #region IDetailView 멤버

        /// <summary>
        /// Decodes one frame at fixed absolute offsets. The last byte read is data[228], so the
        /// array must hold at least 229 bytes. Two-byte fields are read with the byte at the higher
        /// offset first in tmpVal and the byte one below it second.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control as it was; no other length check is made.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // addrs is a byte offset into the frame. It is sometimes reset to an absolute value
            // and sometimes advanced by 2 per field, so each block below starts from a known
            // position.
            int addrs = 18;

            // Scratch buffer reused for every 16-bit field; it is overwritten in full before each
            // conversion.
            byte[] tmpVal = new byte[2];
            short s_temp;
            ushort u_temp;
            string strVal = string.Empty;
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value4 = 0;
            // Collects bits 0x01, 0x02 and 0x04 from the HP, MP and discharge sensor settings
            // further down; UpdateRealtimeGraphCall uses them to decide which extra series get a
            // point.
            byte realtimeGraphUseValue = 0;

            // Each of the eight bits of data[18] drives one output LED, from 0x01 up to 0x80;
            // SetLEDForSystem is given the whole byte and the mask to test.
            SetLEDForSystem(data[addrs], 0x01, imgOutputMCMain); // 압축기
            SetLEDForSystem(data[addrs], 0x02, imgOutputMCY); // YD
            SetLEDForSystem(data[addrs], 0x04, imgOutputMCD); // MCD
            SetLEDForSystem(data[addrs], 0x08, imgOutputSVH); // SVH
            SetLEDForSystem(data[addrs], 0x10, imgOutputSV1); // SV1
            SetLEDForSystem(data[addrs], 0x20, imgOutputSVL); // SVL
            SetLEDForSystem(data[addrs], 0x40, imgOutputSV2); // SV2
            SetLEDForSystem(data[addrs], 0x80, imgOutputSV3); // SV3

            // Byte 20 carries six more outputs in bits 0x02 to 0x40; bits 0x01 and 0x80 of this
            // byte are not read.
            addrs += 2;
            SetLEDForSystem(data[addrs], 0x02, imgOutputCondenser1); // conden fan1
            SetLEDForSystem(data[addrs], 0x04, imgOutputCondenser2); // conden fan2
            SetLEDForSystem(data[addrs], 0x08, imgOutputCondenser3); // conden fan3
            SetLEDForSystem(data[addrs], 0x10, imgOutputCondenser4); // conden fan4
            SetLEDForSystem(data[addrs], 0x20, imgOutputLSV); // LSV
            SetLEDForSystem(data[addrs], 0x40, imgOutputPump); // pump

            // First pressure reading. Example: data[43]=0x01 and data[44]=0x2C give tmpVal
            // {0x2C,0x01}, which ToInt16 reads as 300 on a little-endian machine, shown as 30.0bar
            // at scale 0.1 or 3.00bar at 0.01.
            addrs = 44;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            // BitConverter uses the machine's byte order. The bytes are swapped into tmpVal so
            // that, on a little-endian host, the byte at the lower frame offset becomes the high
            // byte.
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            // data[188] selects the scale for every low-pressure field in this method: 1 means
            // tenths with one decimal, 2 means hundredths with two. For any other value value1
            // stays 0 and strVal is still its initial empty string, so curLP goes blank and the
            // graph gets 0.
            if (data[188] == 1)
            {
                value1 = s_temp * 0.1;
                strVal = string.Format("{0:F1}bar", value1);
            }
            else if (data[188] == 2)
            {
                value1 = s_temp * 0.01;
                strVal = string.Format("{0:F2}bar", value1);
            }
            UpdateTextBlock(curLP, strVal);

            // Offset 46: high-pressure reading, always in tenths of a bar whatever data[188]
            // holds.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            value2 = s_temp * 0.1;
            strVal = string.Format("{0:F1}bar", value2);
            UpdateTextBlock(curHP, strVal);

            // Offset 48: middle-pressure reading, also in tenths.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            value3 = s_temp * 0.1;
            strVal = string.Format("{0:F1}bar", value3);
            UpdateTextBlock(curMP, strVal);

            // Offset 54: discharge temperature in tenths of a degree. Signed, so 0xFF,0xF6 decode
            // to -10 and show -1.0℃.
            addrs = 54;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            value4 = s_temp * 0.1;
            strVal = string.Format("{0:F1}℃", value4);
            UpdateTextBlock(curDischarge, strVal);

            // Countdowns at offsets 74 to 82 and 86 are unsigned whole seconds, so 0xFF,0xFF shows
            // 65535 rather than -1. A zero is shown as "0" plus the seconds unit, unlike the
            // setting fields below.
            addrs = 74;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txt1StepRemainTime, strVal);

            addrs+=2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txt2StepRemainTime, strVal);

            addrs+=2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txt3StepRemainTime, strVal);

            addrs+=2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txt4StepRemainTime, strVal);

            addrs+=2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtCompRestartRemainTime, strVal);

            // Offset 86 is read on its own; offset 84 is skipped.
            addrs = 86;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs-1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtPowerReturnRemainTime, strVal);

            // Byte 88: two stop inputs in bits 0x01 and 0x02.
            addrs = 88;

            SetLEDForWarning(data[addrs], 0x01, imgSystemRemoteStop); // SYS ISO REMOTE STOP
            SetLEDForWarning(data[addrs], 0x02, imgSystemHalonStop); // SYS ISO HALON STOP

            // Bit 0x01 of byte 92 drives the power button image.
            addrs = 92; // SYS System RUN/STOP 
            SetImagePowerButton(imgPower, data[addrs], 0x01);

            // Bytes 94 and 93 together: byte 94 carries eight warnings in bits 0x01 to 0x80, and
            // byte 93, read as data[addrs - 1], carries six more in bits 0x01 to 0x20.
            addrs += 2;
            SetLEDForWarning(data[addrs], 0x01, imgWarnHP); // HP 에러
            SetLEDForWarning(data[addrs], 0x02, imgWarnLP); // LP 에러
            SetLEDForWarning(data[addrs], 0x04, imgWarnCondenserFan); // 응축기 FAN 에러
            SetLEDForWarning(data[addrs], 0x08, imgWarnWaterFlow); // 수류스위치 에러
            SetLEDForWarning(data[addrs], 0x10, imgWarnComp); // 압축기 에러
            SetLEDForWarning(data[addrs], 0x20, imgWarnDP); // DP 에러
            SetLEDForWarning(data[addrs], 0x40, imgWarnLPInput); // LP INPUT 에러
            SetLEDForWarning(data[addrs], 0x80, imgWarnHPInput); // HP INPUT 에러
            SetLEDForWarning(data[addrs - 1], 0x01, imgWarnOilLevel); // OIL LEVEL 에러
            SetLEDForWarning(data[addrs - 1], 0x02, imgWarnReverse);  // 역상 에러
            SetLEDForWarning(data[addrs - 1], 0x04, imgWarnDischargeHighTemp); // 토출 과열
            SetLEDForWarning(data[addrs - 1], 0x08, imgWarnPump); // 펌프스위치 에러
            SetLEDForWarning(data[addrs - 1], 0x10, imgWarnOilAccum); // 윤활유 CHECK ERR
            SetLEDForWarning(data[addrs - 1], 0x20, imgWarnLPUnstable); // LP 불안정 횟수 초과
            // Byte 96: sensor faults in bits 0x1, 0x2, 0x4 and 0x20; bits 0x8 and 0x10 are not
            // read.
            addrs += 2;
            SetLEDForWarning(data[addrs], 0x1, imgWarnLPSensor); // LP SENSOR에러
            SetLEDForWarning(data[addrs], 0x2, imgWarnHPSensor); // HP SENSOR에러
            SetLEDForWarning(data[addrs], 0x4, imgWarnMPSensor); // MP SENSOR에러
            SetLEDForWarning(data[addrs], 0x20, imgWarnDischargeSensor); // 토출 SENSOR에러

            // Settings block from offset 100 to 112, unsigned seconds. A stored 0 is shown as the
            // "unused" text instead of "0sec".
            addrs = 100;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompRestart, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupYDDelta, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup1StepRunTime, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup2StepRunTime, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup3StepRunTime, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetup4StepRunTime, strVal);

            // Single-byte mode at 116: 0 shows "auto", and any other value, not just 1, shows
            // "standard".
            addrs = 116;
            if (data[addrs] == 0) strVal = Res2Str("auto");
            else strVal = Res2Str("standard");
            UpdateTextBlock(txtSetupRun, strVal);

            addrs += 2;
            // Byte 118 works the same way: 0 shows "pressure", and any other value shows the
            // "hours" text.
            if (data[addrs] == 0) strVal = Res2Str("pressure");
            else strVal = Res2Str("hours");
            UpdateTextBlock(txtSetupStopType, strVal);

            // High-pressure setpoint in tenths; the same string goes to both the setup text block
            // and curSetupHP.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            UpdateTextBlock(txtSetupHP, strVal);
            UpdateTextBlock(curSetupHP, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            // Low-pressure setpoints from offset 122 to 130 follow the data[188] scale rule. Here
            // an unknown scale explicitly blanks the field.
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetupLP, strVal);
            UpdateTextBlock(curSetupLP, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetup3StepIn70, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetup3StepOut70, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetup4StepIn100, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetup4StepOut100, strVal);

            // Offset 132: signed, in tenths, with no sentinel check, so a negative value is shown
            // as a negative bar figure.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            UpdateTextBlock(txtSetupHPDev, strVal);

            // Warning delays from offset 134 to 154: unsigned seconds, with 0 meaning unused.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupMinTime, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemote, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnDP, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnComp, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnLPInput, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHPInput, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOilLevel, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnWaterFlow, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnPump, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnReverse, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnCondenserFan, strVal);

            // Offset 172 is a count rather than seconds, and 0 still means unused.
            addrs = 172;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupWarnLPUnstable, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            // -11 marks the HP limit as unused. At scale 0.1 that is -1.1bar, just below the -1.0
            // minimum allowed by btnSetupWarnHP_Click; -10 would still show as -1.0bar.
            if (s_temp == -11) strVal = Res2Str("unused");
            else strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            UpdateTextBlock(txtSetupWarnHP, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            // The LP limit's unused sentinel depends on the scale: -11 in tenths and -101 in
            // hundredths. Both are one step below -1 bar, which is the lowest value the matching
            // click handler allows.
            if (data[188] == 1)
            {
                if (s_temp == -11) strVal = Res2Str("unused");
                else strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            }
            else if (data[188] == 2)
            {
                if (s_temp == -101) strVal = Res2Str("unused");
                else strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            }
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetupWarnLP, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            // -1 marks the discharge temperature limit as unused. That is -0.1℃, one step below
            // the handler's 0 minimum.
            if (s_temp == -1) strVal = Res2Str("unused");
            else strVal = string.Format("{0:F1}℃", s_temp * 0.1);
            UpdateTextBlock(txtSetupWarnDischargeHighTemp, strVal);

            // Offsets 180 and 182: unsigned seconds, with 0 meaning unused.
            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOilAccumTime, strVal);

            addrs += 2;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            if (u_temp == 0) strVal = Res2Str("unused");
            else strVal = u_temp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOilCheckTime, strVal);

            // Byte 188 is also shown as text: exactly 1 shows "35bar", and anything else,
            // including 0, shows "9bar", even though only 1 and 2 give readable low-pressure
            // values above.
            addrs = 188;
            if (data[addrs] == 1) strVal = "35bar";
            else strVal = "9bar";
            UpdateTextBlock(txtSetupLPSensor, strVal);

            // Byte 190 enables the high-pressure sensor. Zero hides its row with ShowGrid and
            // leaves bit 0x01 clear, so col2 stops growing while its existing points age out.
            addrs += 2;
            if (data[addrs] == 0)
            {
                strVal = Res2Str("unused");
               ShowGrid(rdHP, false);
            } 
            else 
            {
                strVal = Res2Str("used");
                realtimeGraphUseValue |= 0x01;
                ShowGrid(rdHP, true);
            }
            UpdateTextBlock(txtSetupHPSensor, strVal);

            // Byte 192 controls the middle-pressure row and bit 0x02 in the same way.
            addrs += 2;
            if (data[addrs] == 0)
            {
                strVal = Res2Str("unused");
                ShowGrid(rdMP, false);
            }
            else
            {
                strVal = Res2Str("used");
                realtimeGraphUseValue |= 0x02;
                ShowGrid(rdMP, true);
            }
            UpdateTextBlock(txtSetupMPSensor, strVal);

            // Byte 198 controls the discharge row and bit 0x04 in the same way.
            addrs = 198;
            if (data[addrs] == 0)
            {
                strVal = Res2Str("unused");
                ShowGrid(rdDischarge, false);
            }
            else
            {
                strVal = Res2Str("used");
                realtimeGraphUseValue |= 0x04;
                ShowGrid(rdDischarge, true);
            }
            UpdateTextBlock(txtSetupDischargeSensor, strVal);

            // Low-pressure calibration at 204 uses the data[188] scale rule and is blanked when
            // the scale is unknown.
            addrs = 204;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            if (data[188] == 1)
                strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            else if (data[188] == 2)
                strVal = string.Format("{0:F2}bar", s_temp * 0.01);
            else
                strVal = string.Empty;
            UpdateTextBlock(txtSetupLPCal, strVal);

            // Calibrations at 206, 208 and 214 are signed tenths; a negative offset shows with its
            // minus sign.
            addrs = 206;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            UpdateTextBlock(txtSetupHPCal, strVal);

            addrs = 208;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            strVal = string.Format("{0:F1}bar", s_temp * 0.1);
            UpdateTextBlock(txtSetupMPCal, strVal);

            addrs = 214;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            s_temp = BitConverter.ToInt16(tmpVal, 0);
            strVal = string.Format("{0:F1}℃", s_temp * 0.1);
            UpdateTextBlock(txtSetupDischargeCal, strVal);

            // Offset 228: unsigned run-time hours, the highest byte this method reads.
            addrs = 228;
            tmpVal[0] = data[addrs];
            tmpVal[1] = data[addrs - 1];
            u_temp = BitConverter.ToUInt16(tmpVal, 0);
            strVal = u_temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeRun, strVal);

            // All four values are passed even for disabled sensors; the bit mask decides which of
            // them are stored.
            UpdateRealtimeGraph(value1, value2, value3, value4, realtimeGraphUseValue);
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bUseBit);
        /// <summary>
        /// Only queues the work with BeginInvoke and returns at once, so UpdateUI is not blocked
        /// and the graph collections are changed only on the plotter's dispatcher thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bUseBit)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bUseBit);
        }

        /// <summary>
        /// Runs on the plotter's thread. It drops points older than the configured window, refuses
        /// a sample that is not newer than the last one, then appends one point per enabled series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bUseBit)
        {
            // One timestamp shared by all series, so points from the same frame line up on the X
            // axis.
            DateTime dt = DateTime.Now;

            // Any exception is logged and swallowed; points already removed or added before the
            // failure stay as they are.
            try
            {
                // 표현 가능 시간 지난 데이터 제거..
                while (rtgraph_col1.Count > 0)
                {
                    // Items are appended in time order, so the loop removes from the front until
                    // the first item still inside the window. With RealtimeGraphWidth 5 the limit
                    // is 300 seconds. DateTime.Now is read again on each test rather than using
                    // dt.
                    RealtimeGraphItem item1 = rtgraph_col1[0];
                    if ((DateTime.Now - item1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item1 = rtgraph_col2[0];
                    // The same trimming for col2, which can lag behind col1 when the HP sensor was
                    // disabled for a while.
                    if ((DateTime.Now - item1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item1 = rtgraph_col3[0];
                    // The same trimming for col3.
                    if ((DateTime.Now - item1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item1 = rtgraph_col4[0];
                    // The same trimming for col4.
                    if ((DateTime.Now - item1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                // 마지막 데이터와 시간이 같으면 추가 못함..
                if (rtgraph_col1.Count > 0)
                {
                    // Only col1 is checked because it gets every accepted point, so its last item
                    // has the newest time of all series. If the clock has not moved past it, or
                    // has moved back, the whole sample is dropped for all four series.
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= lastItem.Date)
                        return;
                }

                // col1, the low-pressure series, is added without checking any bit.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                // Bits 0x01, 0x02 and 0x04 come from UpdateUI's HP, MP and discharge sensor
                // settings and map to col2, col3 and col4 in that order.
                if ((bUseBit & 0x01) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                if ((bUseBit & 0x02) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                if ((bUseBit & 0x04) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
            }
            catch (Exception e)
            {
                // The log text names this method so failures can be told apart from other views.
                Logging.PrintLog("DV_DualScrewV100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        #endregion

        # region Event handlers

        /// <summary>
        /// Toggles the unit's run state. Unlike the other handlers, this one checks controller for
        /// null before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                // Shows a localized error dialog and sends nothing when no controller is attached.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes code 244, the current recent_data[44] value cast to ushort, and 1 to the base
            // helper that changes the power setting.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Code 258 with factor 10 and limits 0 to 30, matching the tenths scale UpdateUI uses for
        /// the HP setpoint.
        /// </summary>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 258, 10, Range2Str("0~30.0", "bar"), 0, 30);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[92] picks the LP scale for this dialog: 1 gives factor 10 and limits -1
            // to 10, 2 gives factor 100 and limits -1 to 9. Any other value shows a notice that
            // the LP sensor is unused, and no dialog opens.
            if (controller.recent_data[92] == 1)
                SetupControllerValue(sender, "bar", 259, 10, Range2Str("-1.0~10.0", "bar"), -1, 10);
            else if (controller.recent_data[92] == 2)
                SetupControllerValue(sender, "bar", 259, 100, Range2Str("-1.00~9.00", "bar"), -1, 9);
            else
                MessageBox.Show(string.Format("{0} : {1}", Res2Str("lp_sensor"), Res2Str("unused")), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            // Limits 0.1 to 9.9 at factor 10 for code 264.
            SetupControllerValue(sender, "bar", 264, 10, Range2Str("0.1~9.9", "bar"), 0.1, 9.9);
        }

        private void btnSetup3StepIn70_Click(object sender, RoutedEventArgs e)
        {
            // Same two scale cases as btnSetupLP_Click for code 260, but with no else branch: for
            // any other recent_data[92] value the click does nothing.
            if (controller.recent_data[92] == 1)
                SetupControllerValue(sender, "bar", 260, 10, Range2Str("-1.0~10.0", "bar"), -1, 10);
            else if (controller.recent_data[92] == 2)
                SetupControllerValue(sender, "bar", 260, 100, Range2Str("-1.00~9.00", "bar"), -1, 9);
        }

        private void btnSetup3StepOut70_Click(object sender, RoutedEventArgs e)
        {
            // Code 261, with the same scale cases and the same silent no-op otherwise.
            if (controller.recent_data[92] == 1)
                SetupControllerValue(sender, "bar", 261, 10, Range2Str("-1.0~10.0", "bar"), -1, 10);
            else if (controller.recent_data[92] == 2)
                SetupControllerValue(sender, "bar", 261, 100, Range2Str("-1.00~9.00", "bar"), -1, 9);
        }

        private void btnSetup3StepIn100_Click(object sender, RoutedEventArgs e)
        {
            // Code 262, with the same scale cases; it writes the field shown as
            // txtSetup4StepIn100.
            if (controller.recent_data[92] == 1)
                SetupControllerValue(sender, "bar", 262, 10, Range2Str("-1.0~10.0", "bar"), -1, 10);
            else if (controller.recent_data[92] == 2)
                SetupControllerValue(sender, "bar", 262, 100, Range2Str("-1.00~9.00", "bar"), -1, 9);
        }

        private void btnSetup3StepOut100_Click(object sender, RoutedEventArgs e)
        {
            // Code 263, with the same scale cases; it writes the field shown as
            // txtSetup4StepOut100.
            if (controller.recent_data[92] == 1)
                SetupControllerValue(sender, "bar", 263, 10, Range2Str("-1.0~10.0", "bar"), -1, 10);
            else if (controller.recent_data[92] == 2)
                SetupControllerValue(sender, "bar", 263, 100, Range2Str("-1.00~9.00", "bar"), -1, 9);
        }

        private void btnSetupMinTime_Click(object sender, RoutedEventArgs e)
        {
            // Seconds setting 265, 1 to 300, with 0 as the unused value. This is the only such
            // call here that passes false in the flag before the sentinel. The last argument is
            // true when recent_data[65] is currently 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~300", Res2Str("sec")), 1, 300, false, 0, Res2Str("unused"), (controller.recent_data[65] == 0));
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Pattern shared by the timing handlers that follow: a code, factor 1, a range, true,
            // sentinel 0 with the "unused" label, and whether the current recent_data entry equals
            // that sentinel. Here the code is 248 and the range 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[48] == 0));
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Code 249, 1 to 3600 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~3600", Res2Str("sec")), 1, 3600, true, 0, Res2Str("unused"), (controller.recent_data[49] == 0));
        }

        private void btnSetupYDDelta_Click(object sender, RoutedEventArgs e)
        {
            // Code 250, 1 to 100 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~100", Res2Str("sec")), 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }
        private void btnSetup1StepRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 251, 1 to 180 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~180", Res2Str("sec")), 1, 180, true, 0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        private void btnSetup2StepRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 252, 1 to 300 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~300", Res2Str("sec")), 1, 300, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        private void btnSetup3StepRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 253, 1 to 300 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~300", Res2Str("sec")), 1, 300, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetup4StepRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 254, 1 to 300 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~300", Res2Str("sec")), 1, 300, true, 0, Res2Str("unused"), (controller.recent_data[54] == 0));
        }

        private void btnSetupRun_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 match the two cases UpdateUI shows for byte 116, and recent_data[56] is
            // passed as the current choice for code 256.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("auto"));
            item.Add(1, Res2Str("standard"));
            SetupControllerListValue(sender, controller.recent_data[56], 256, true, item);
        }

        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 for code 257. The label for 1 uses the "time" text, while UpdateUI
            // shows "hours" for any non-zero value.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("pressure"));
            item.Add(1, Res2Str("time"));
            SetupControllerListValue(sender, controller.recent_data[57], 257, true, item);
        }

        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            // Keys 1 and 2 are the two sensor types that the LP handlers branch on. Changing this
            // setting changes which range those dialogs offer once recent_data reflects it.
            ListValueItems item = new ListValueItems();
            item.Add(1, "35bar");
            item.Add(2, "9bar");
            SetupControllerListValue(sender, controller.recent_data[92], 292, true, item);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            // Toggling 293 between 0 and 1 is what shows or hides the HP row and series in
            // UpdateUI.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[93], 293, true, item);
        }

        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            // Code 294, the used/unused toggle for the MP sensor, with recent_data[94] as the
            // current choice.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[94], 294, true, item);
        }
        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            // Code 297, the used/unused toggle for the discharge sensor, with recent_data[97] as
            // the current choice.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[97], 297, true, item);
        }


        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration goes through ParameterSetupControllerValue rather than
            // SetupControllerValue. The LP range depends on the scale: ±20.0 at factor 10, or
            // ±2.00 at factor 100. For other sensor types nothing happens.
            if (controller.recent_data[92] == 1)
                ParameterSetupControllerValue(sender, "bar", 300, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
            else if (controller.recent_data[92] == 2)
                ParameterSetupControllerValue(sender, "bar", 300, 100, Range2Str("-2.00~2.00", "bar"), -2, 2);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            // HP calibration, code 301: ±20.0 at factor 10.
            ParameterSetupControllerValue(sender, "bar", 301, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            // MP calibration, code 302: ±20.0 at factor 10.
            ParameterSetupControllerValue(sender, "bar", 302, 10, Range2Str("-20.0~20.0", "bar"), -20, 20);
        }

        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            // Discharge calibration, code 305: ±20.0℃ at factor 10.
            ParameterSetupControllerValue(sender, "℃", 305, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            // Warning delay settings from code 266 to 275 share limits 1 to 250 seconds, sentinel
            // 0, and recent_data entries 66 to 75.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            // Code 267, current value from recent_data[67].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[67] == 0));
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            // Code 268, current value from recent_data[68].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[68] == 0));
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            // Code 269, current value from recent_data[69].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 269, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            // Code 270, current value from recent_data[70].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 270, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[70] == 0));
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            // Code 271, current value from recent_data[71].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[71] == 0));
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Code 272, current value from recent_data[72].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 272, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[72] == 0));
        }

        private void btnSetupWarnPump_Click(object sender, RoutedEventArgs e)
        {
            // Code 273, current value from recent_data[73].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 273, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[73] == 0));
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            // Code 274, current value from recent_data[74].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 274, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[74] == 0));
        }

        private void btnSetupWarnCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            // Code 275, current value from recent_data[75].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 275, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[75] == 0));
        }

        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // A count from 1 to 20 rather than seconds, with 0 as unused, for code 284.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 284, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            // Uses -11 as the unused value, the same sentinel UpdateUI turns into the "unused"
            // text for this field. The range -1.0 to 35.0 is in tenths.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 285, 10, Range2Str("-1.0~35.0", "bar"), -1, 35, true, -11, Res2Str("unused"), (controller.recent_data[85] == -11));
        }

        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel follows the scale: -11 at factor 10 with limits -1 to 35, or -101 at
            // factor 100 with limits -1 to 9. No dialog opens for other sensor types.
            if (controller.recent_data[92] == 1)
                SetupControllerValue_SingleMatchedValue(sender, "bar", 286, 10, Range2Str("-1.0~35.0", "bar"), -1, 35, true, -11, Res2Str("unused"), (controller.recent_data[86] == -11));
            else if (controller.recent_data[92] == 2)
                SetupControllerValue_SingleMatchedValue(sender, "bar", 286, 100, Range2Str("-1.00~9.00", "bar"), -1, 9, true, -101, Res2Str("unused"), (controller.recent_data[86] == -101));
        }

        private void btnSetupWarnDischargeHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // -1 is the unused value at factor 10, one tenth below the 0 minimum of the 0 to 150
            // range.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 287, 10, Range2Str("0~150.0", "℃"), 0, 150, true, -1, Res2Str("unused"), (controller.recent_data[87] == -1));
        }

        private void btnSetupWarnOilAccumTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 288, 1 to 3600 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, Range2Str("1~3600", Res2Str("sec")), 1, 3600, true, 0, Res2Str("unused"), (controller.recent_data[88] == 0));
        }

        private void btnSetupWarnOilCheckTime_Click(object sender, RoutedEventArgs e)
        {
            // Code 289, same range and sentinel, current value from recent_data[89].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, Range2Str("1~3600", Res2Str("sec")), 1, 3600, true, 0, Res2Str("unused"), (controller.recent_data[89] == 0));
        }

        # endregion

        # region IDetailView 멤버

        /// <summary>
        /// Initializes the UI.
        /// </summary>
        public override void InitializeUI()
        {
            // Value 0 with mask 0 puts each LED in its off state. The warning images are also
            // reset through SetLEDForSystem here, although UpdateUI drives them with
            // SetLEDForWarning.
            SetLEDForSystem(0, 0, imgSystemHalonStop);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForSystem(0, 0, imgOutputCondenser1);
            SetLEDForSystem(0, 0, imgOutputCondenser2);
            SetLEDForSystem(0, 0, imgOutputCondenser3);
            SetLEDForSystem(0, 0, imgOutputCondenser4);
            SetLEDForSystem(0, 0, imgOutputLSV);
            SetLEDForSystem(0, 0, imgOutputMCD);
            SetLEDForSystem(0, 0, imgOutputMCMain);
            SetLEDForSystem(0, 0, imgOutputMCY);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputSVH);
            SetLEDForSystem(0, 0, imgOutputSVL);

            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnCondenserFan);
            SetLEDForSystem(0, 0, imgWarnDischargeHighTemp);
            SetLEDForSystem(0, 0, imgWarnDischargeSensor);
            SetLEDForSystem(0, 0, imgWarnDP);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnHPInput);
            SetLEDForSystem(0, 0, imgWarnHPSensor);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPInput);
            SetLEDForSystem(0, 0, imgWarnLPSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnMPSensor);
            SetLEDForSystem(0, 0, imgWarnOilAccum);
            SetLEDForSystem(0, 0, imgWarnOilLevel);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);

            // Live readings and countdowns are blanked, not set to zero, until the next frame
            // arrives.
            UpdateTextBlock(curDischarge, "");
            UpdateTextBlock(curHP, "");
            UpdateTextBlock(curLP, "");
            UpdateTextBlock(curMP, "");

            UpdateTextBlock(txt1StepRemainTime, "");
            UpdateTextBlock(txt2StepRemainTime, "");
            UpdateTextBlock(txt3StepRemainTime, "");
            UpdateTextBlock(txt4StepRemainTime, "");
            UpdateTextBlock(txtAccumTimeRun, "");
            UpdateTextBlock(txtCompRestartRemainTime, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            // Setting fields listed here are cleared as well; the graph collections are left as
            // they are.
            UpdateTextBlock(txtSetup1StepRunTime, "");
            UpdateTextBlock(txtSetup2StepRunTime, "");
            UpdateTextBlock(txtSetup4StepIn100, "");
            UpdateTextBlock(txtSetup3StepIn70, "");
            UpdateTextBlock(txtSetup4StepOut100, "");
            UpdateTextBlock(txtSetup3StepOut70, "");
            UpdateTextBlock(txtSetup3StepRunTime, "");
            UpdateTextBlock(txtSetup4StepRunTime, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupDischargeCal, "");
            UpdateTextBlock(txtSetupHP, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupHPDev, "");
            UpdateTextBlock(txtSetupHPSensor, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupLPSensor, "");
            UpdateTextBlock(txtSetupMinTime, "");
            UpdateTextBlock(txtSetupMPCal, "");
            UpdateTextBlock(txtSetupMPSensor, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupRun, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnCondenserFan, "");
            UpdateTextBlock(txtSetupWarnDischargeHighTemp, "");
            UpdateTextBlock(txtSetupWarnDP, "");
            UpdateTextBlock(txtSetupWarnHPInput, "");
            UpdateTextBlock(txtSetupWarnLP, "");
            UpdateTextBlock(txtSetupWarnLPInput, "");
            UpdateTextBlock(txtSetupWarnLPUnstable, "");
            UpdateTextBlock(txtSetupWarnOilCheckTime, "");
            UpdateTextBlock(txtSetupWarnOilLevel, "");
            UpdateTextBlock(txtSetupWarnPump, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWarnReverse, "");
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupWarnOilAccumTime, "");
            UpdateTextBlock(txtSetupYDDelta, "");

            // Draws the power button in its off state, the same result as a frame whose byte 92
            // has bit 0x01 clear.
            SetImagePowerButton(imgPower, 0, 0);
        }

        #endregion

    }
}
