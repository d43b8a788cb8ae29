/*
 * Shows the live state of a rack controller and sends setpoint changes to it. UpdateUI takes a raw
 * frame and decodes two-byte fields stored high byte first. It writes them as text with units,
 * drives the warning and output LEDs and the pipe, compressor and fan animations from bit masks,
 * and ends by queuing the current low and high pressure for the realtime graph. The two graph
 * collections are created in Init and are changed afterwards through the plotter's dispatcher in
 * UpdateRealtimeGraphCall. Each button handler opens a setup dialog for one register numbered from
 * 200 upward, seeded from the shown text or from controller.recent_data, and InitializeUI blanks
 * the panel again.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    using Common;
    using Util;
    using XControls;
    using XLanguage;

    using Microsoft.Research.DynamicDataDisplay;
    using Microsoft.Research.DynamicDataDisplay.DataSources;
    using Microsoft.Research.DynamicDataDisplay.Filters;

    using Newtonsoft.Json;
    using Facilities;
    using XProtocol.SetupWindows;

    /// <summary>
    /// Interaction logic for DV_RackControllerRack110CDUV12.xaml
    /// </summary>
    public partial class DV_RackControllerRack110CDUV12 : BaseDetailView
    {
        /// <summary>
        /// Builds the XAML tree and the graph but leaves controller unset. imgPower_MouseUp reports
        /// an error when controller is null, while the list and injection handlers read
        /// controller.recent_data directly.
        /// </summary>
        public DV_RackControllerRack110CDUV12()
        {
            InitializeComponent();
            // Init must run after InitializeComponent because it uses realtimePlotter and, through
            // the data source mapping, dateAxis, both of which come from the XAML.
            Init();
        }

        /// <summary>
        /// Builds the view for one controller: the name goes into txtDetailController, and ctrl
        /// becomes the controller whose recent_data the setup handlers read.
        /// </summary>
        public DV_RackControllerRack110CDUV12(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }
        /// <summary>
        /// Creates the two series collections and registers each with the plotter as a width-2
        /// line: orange for low pressure and green for high pressure. The legend is placed at the
        /// right. UpdateRealtimeGraphCall later appends to these same collections, which the
        /// plotter follows.
        /// </summary>
        void Init()
        {
            Color[] lineColor = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColor[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), lineColor[1], 2, Res2Str("hp"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a collection in a data source whose x value is the item's Date converted by
        /// dateAxis and whose y value is its Rate. Items added to or removed from the collection
        /// therefore show up in the graph.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }

        /// <summary>
        /// Returns at once on a null or empty frame; otherwise the frame must reach index 110, the
        /// last byte read. Setting register n sits at bytes 3+2(n-200) and 4+2(n-200), high byte
        /// first: register 200 at bytes 3 and 4, 204 at 11 and 12, and 247 at 97 and 98.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // The two bytes go into temp in reverse order so that BitConverter, which reads
            // little-endian on the usual platforms, takes the lower index as the high byte.
            // Example: data[3]=0x00 and data[4]=0x64 give temp {0x64, 0x00}, which is 100, shown
            // as 10bar.
            byte[] temp = new byte[2];
            temp[0] = data[4]; temp[1] = data[3];    // 저압설정
            // The low pressure setpoint is read as signed, so a setting of -1 bar (0xFFF6, which
            // is -10) shows as -1bar.
            short val = System.BitConverter.ToInt16(temp, 0);
            double dValue = val * 0.1;
            String txt = dValue + "bar";
            UpdateTextBlock(txtSetupLowPressureMainPanel, txt);
            UpdateTextBlock(txtSetupLowPressure, txt);

            temp[0] = data[6]; temp[1] = data[5];    // 고압설정
            // The high pressure setpoint and the tolerances are read unsigned, so they never show
            // as negative.
            int nVal = System.BitConverter.ToUInt16(temp, 0);
            dValue = nVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupHiPressureMainPanel, txt);
            UpdateTextBlock(txtSetupHiPressure, txt);

            temp[0] = data[8]; temp[1] = data[7];    // 저압편차IN
            nVal = System.BitConverter.ToUInt16(temp, 0);
            dValue = nVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupLowPressureToleranceIn, txt);

            temp[0] = data[98]; temp[1] = data[97];    // 저압편차OUT
            // The OUT tolerance comes from the single byte data[98], read as sbyte, which gives
            // -12.8 to 12.7 bar. For example, 0xF6 is -10 and shows as -1bar.
            sbyte sVal = (sbyte)data[98];
            dValue = sVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupLowPressureToleranceOut, txt);

            temp[0] = data[10]; temp[1] = data[9];    // 고압편차
            nVal = System.BitConverter.ToUInt16(temp, 0);
            dValue = nVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupHiPressureTolerance, txt);

            temp[0] = data[12]; temp[1] = data[11];    // 콤프스텝
            nVal = System.BitConverter.ToUInt16(temp, 0);
            // Zero means the step setting is off and is shown with the "unused" resource text
            // instead of "0Step".
            if (nVal == 0)
                txt = Res2Str("unused");
            else
                txt = nVal.ToString() + "Step";
            UpdateTextBlock(txtSetupCompStep, txt);

            temp[0] = data[14]; temp[1] = data[13];    // 팬스텝
            nVal = System.BitConverter.ToUInt16(temp, 0);
            if (nVal == 0)
                txt = Res2Str("unused");
            else
                txt = nVal.ToString() + "Step";
            UpdateTextBlock(txtSetupFanStep, txt);

            temp[0] = data[16]; temp[1] = data[15];    // 정전복귀
            nVal = System.BitConverter.ToUInt16(temp, 0);
            // The delay registers hold whole seconds, so no scaling is applied.
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, txt);

            temp[0] = data[18]; temp[1] = data[17];    // 정지지연
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, txt);

            // The maximum and minimum LP and HP limits are signed tenths of a bar, which matches
            // the -1 lower bound their setup dialogs allow.
            temp[0] = data[20]; temp[1] = data[19];   // 최대LP
            val = System.BitConverter.ToInt16(temp, 0);
            dValue = val * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupMaxLP, txt);

            temp[0] = data[22]; temp[1] = data[21];   // 최소LP
            val = System.BitConverter.ToInt16(temp, 0);
            dValue = val * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupMinLP, txt);

            temp[0] = data[24]; temp[1] = data[23];   // 최대HP
            val = System.BitConverter.ToInt16(temp, 0);
            dValue = val * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupMaxHP, txt);

            temp[0] = data[26]; temp[1] = data[25];   // 최소HP
            val = System.BitConverter.ToInt16(temp, 0);
            dValue = val * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupMinHP, txt);

            temp[0] = data[28]; temp[1] = data[27];    // 저압보정
            // The calibration offsets use only the low byte, read as sbyte. A byte of 0xF6 shows
            // -1bar and 0x0A shows 1bar.
            sVal = (sbyte)data[28];
            dValue = sVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupLowPressureCal, txt);

            temp[0] = data[30]; temp[1] = data[29];    // 고압보정
            sVal = (sbyte)data[30];
            dValue = sVal * 0.1;
            txt = dValue + "bar";
            UpdateTextBlock(txtSetupHiPressureCal, txt);

            temp[0] = data[32]; temp[1] = data[31];    // 콤프OnDelay
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOnDelay, txt);

            temp[0] = data[34]; temp[1] = data[33];    // 콤프OffDelay
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompOffDelay, txt);

            temp[0] = data[36]; temp[1] = data[35];    // 팬OnDelay
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOnDelay, txt);

            temp[0] = data[38]; temp[1] = data[37];    // 팬OffDelay
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanOffDelay, txt);

            temp[0] = data[40]; temp[1] = data[39];    // 냉방교변운전
            nVal = System.BitConverter.ToUInt16(temp, 0);
            // Any nonzero value counts as in use; only zero shows the "unused" text.
            if (nVal == 0)
                txt = Res2Str("unused");
            else
                txt = "사용";
            UpdateTextBlock(txtSetupSwitching, txt);

            temp[0] = data[42]; temp[1] = data[41];    // 오일회수설정
            nVal = System.BitConverter.ToUInt16(temp, 0);
            if (nVal == 0)
                txt = Res2Str("unused");
            else
                txt = "사용";
            UpdateTextBlock(txtSetupOilCollect, txt);
            // The two oil recovery time buttons are shown only while the low byte of the oil
            // recovery setting is nonzero, and hidden when it is zero.
            if(data[42] == 0)
            {
                ShowControl(btnSetupOilCollectCompON, false);
                ShowControl(btnSetupOilCollectCompOFF, false);
            }
            else
            {
                ShowControl(btnSetupOilCollectCompON, true);
                ShowControl(btnSetupOilCollectCompOFF, true);
            }

            temp[0] = data[44]; temp[1] = data[43];    // 오일회수시(Comp ON)
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupOilCollectCompON, txt);

            temp[0] = data[46]; temp[1] = data[45];    // 오일회수시(Comp OFF)
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCollectCompOFF, txt);

            // Power
            SetImagePowerButton(imgPower, data[48], 1);

            // Warning
            SetLEDForWarning(data[50], Params.BIT0, imgWarnComp1);
            SetLEDForWarning(data[50], Params.BIT1, imgWarnComp2);
            SetLEDForWarning(data[50], Params.BIT2, imgWarnComp3);
            SetLEDForWarning(data[50], Params.BIT3, imgWarnComp4);
            SetLEDForWarning(data[50], Params.BIT4, imgWarnLPLowPressure);
            SetLEDForWarning(data[50], Params.BIT5, imgWarnLPHiPressure);
            SetLEDForWarning(data[50], Params.BIT6, imgWarnHPLowPressure);
            SetLEDForWarning(data[50], Params.BIT7, imgWarnHPHiPressure);

            // The other byte of the warning word, data[49], carries the condenser fan, oil
            // pressure, rack and water leak alarms in bits 1 to 7; bit 0 is not shown.
            SetLEDForWarning(data[49], Params.BIT1, imgWarnCondensorFan1);
            SetLEDForWarning(data[49], Params.BIT2, imgWarnCondensorFan2);
            SetLEDForWarning(data[49], Params.BIT3, imgWarnCondensorFan3);
            SetLEDForWarning(data[49], Params.BIT4, imgWarnCondensorFan4);
            SetLEDForWarning(data[49], Params.BIT5, imgWarnOilPressure);
            SetLEDForWarning(data[49], Params.BIT6, imgWarnRack);
            SetLEDForWarning(data[49], Params.BIT7, imgWarnWaterLeak);

            // Two more warnings come from bits 0 and 1 of data[52].
            SetLEDForWarning(data[52], Params.BIT0, imgWarnWFS);
            SetLEDForWarning(data[52], Params.BIT1, imgWarnDischarge);

            // Output
            SetLEDForSystem(data[54], Params.BIT0, imgOutputComp1);
            SetLEDForSystem(data[54], Params.BIT1, imgOutputComp2);
            SetLEDForSystem(data[54], Params.BIT2, imgOutputComp3);
            SetLEDForSystem(data[54], Params.BIT3, imgOutputComp4);

            // Bits 4 to 7 of the output byte data[54] light the injection and fan 1 to 3 outputs;
            // bits 0 to 3 are the compressors.
            SetLEDForSystem(data[54], Params.BIT4, imgOutputInjection);
            SetLEDForSystem(data[54], Params.BIT5, imgOutputFan1);
            SetLEDForSystem(data[54], Params.BIT6, imgOutputFan2);
            SetLEDForSystem(data[54], Params.BIT7, imgOutputFan3);

            // Interlock
            SetLEDForSystem(data[54], Params.BIT0, imgInterlock);

            // Animation Background
            if ((data[54] & Params.BIT0) > 0 ||
                 (data[54] & Params.BIT1) > 0 ||
                 (data[54] & Params.BIT2) > 0 ||
                 (data[54] & Params.BIT3) > 0)
            {
                // At least one compressor bit (0 to 3) is set, so the shared Accum, OilSep and
                // Recv pipe animations run. With all four bits clear, they stop.
                UpdateAnimation(ani, "AccumInPipe", true);
                UpdateAnimation(ani, "AccumOutPipe", true);
                UpdateAnimation(ani, "OilSepInPipe", true);
                UpdateAnimation(ani, "OilSepOutPipe", true);
                UpdateAnimation(ani, "RecvInPipe", true);
                UpdateAnimation(ani, "RecvOutPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "AccumInPipe", false);
                UpdateAnimation(ani, "AccumOutPipe", false);
                UpdateAnimation(ani, "OilSepInPipe", false);
                UpdateAnimation(ani, "OilSepOutPipe", false);
                UpdateAnimation(ani, "RecvInPipe", false);
                UpdateAnimation(ani, "RecvOutPipe", false);
            }          

            // Each compressor bit also drives its own in-pipe, out-pipe and body animation.
            // Turning one compressor off stops only its own parts, while the shared pipes keep
            // running as long as another compressor is on.
            if ((data[54] & Params.BIT0) > 0)
            {
                UpdateAnimation(ani, "Comp1InPipe", true);
                UpdateAnimation(ani, "Comp1OutPipe", true);
                UpdateAnimation(ani, "Comp1", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp1InPipe", false);
                UpdateAnimation(ani, "Comp1OutPipe", false);
                UpdateAnimation(ani, "Comp1", false);
            }

            if ((data[54] & Params.BIT1) > 0)
            {
                UpdateAnimation(ani, "Comp2InPipe", true);
                UpdateAnimation(ani, "Comp2OutPipe", true);
                UpdateAnimation(ani, "Comp2", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp2InPipe", false);
                UpdateAnimation(ani, "Comp2OutPipe", false);
                UpdateAnimation(ani, "Comp2", false);
            }

            if ((data[54] & Params.BIT2) > 0)
            {
                UpdateAnimation(ani, "Comp3InPipe", true);
                UpdateAnimation(ani, "Comp3OutPipe", true);
                UpdateAnimation(ani, "Comp3", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp3InPipe", false);
                UpdateAnimation(ani, "Comp3OutPipe", false);
                UpdateAnimation(ani, "Comp3", false);
            }

            if ((data[54] & Params.BIT3) > 0)
            {
                UpdateAnimation(ani, "Comp4InPipe", true);
                UpdateAnimation(ani, "Comp4OutPipe", true);
                UpdateAnimation(ani, "Comp4", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp4InPipe", false);
                UpdateAnimation(ani, "Comp4OutPipe", false);
                UpdateAnimation(ani, "Comp4", false);
            }

            // The Fan1 to Fan4 animations follow bits 4 to 7 of data[54] in turn.
            if ((data[54] & Params.BIT4) > 0)
                UpdateAnimation(ani, "Fan1", true);
            else
                UpdateAnimation(ani, "Fan1", false);
            if ((data[54] & Params.BIT5) > 0)
                UpdateAnimation(ani, "Fan2", true);
            else
                UpdateAnimation(ani, "Fan2", false);
            if ((data[54] & Params.BIT6) > 0)
                UpdateAnimation(ani, "Fan3", true);
            else
                UpdateAnimation(ani, "Fan3", false);
            if ((data[54] & Params.BIT7) > 0)
                UpdateAnimation(ani, "Fan4", true);
            else
                UpdateAnimation(ani, "Fan4", false);

            // These hold the decoded pressures as numbers for the graph, apart from the formatted
            // text.
            double lpValue, hpValue;
            temp[0] = data[60]; temp[1] = data[59];    // 현재 LP
            short LP = System.BitConverter.ToInt16(temp, 0);
            // data[96] selects the LP scale: 0 means hundredths, anything else tenths. Example: LP
            // = 250 shows 2.50bar when data[96] is 0 and 25.00bar otherwise.
            if (data[96] == 0)
                dValue = LP * 0.01;
            else
                dValue = LP * 0.1;
            txt = string.Format("{0:F2}bar", dValue);
            lpValue = dValue;
            UpdateTextBlock(txtCurLowPressureMainPanel, txt);

            temp[0] = data[62]; temp[1] = data[61];    // 현재 HP
            var HP = System.BitConverter.ToInt16(temp, 0);
            // HP is always in tenths and shown with one decimal, so 253 becomes 25.3bar.
            dValue = HP * 0.1;
            txt = string.Format("{0:F1}bar", dValue);
            hpValue = dValue;
            UpdateTextBlock(txtCurHiPressureMainPanel, txt);

            temp[0] = data[64]; temp[1] = data[63];   // 콤프-1 누적시간
            // The running-hour counters are unsigned 16-bit values, so they show 0 to 65535 hours
            // with no scaling.
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, txt);

            temp[0] = data[66]; temp[1] = data[65];   // 콤프-2 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, txt);

            temp[0] = data[68]; temp[1] = data[67];   // 콤프-3 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, txt);

            temp[0] = data[70]; temp[1] = data[69];   // 콤프-4 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, txt);

            temp[0] = data[72]; temp[1] = data[71];   // 응축팬-1 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, txt);

            temp[0] = data[74]; temp[1] = data[73];   // 응축팬-2 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, txt);

            temp[0] = data[76]; temp[1] = data[75];   // 응축팬-3 누적시간
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan3AccumTime, txt);

            temp[0] = data[100]; temp[1] = data[99];    // 인젝션 설정
            nVal = System.BitConverter.ToUInt16(temp, 0);
            // An injection setting of 0 shows as unused; any other value is whole degrees.
            if (nVal == 0)
                txt = Res2Str("unused");
            else
                txt = nVal.ToString() + "℃";
            UpdateTextBlock(txtSetupInjection, txt);

            temp[0] = data[102]; temp[1] = data[101];    // 인젝션 편차
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionDev, txt);

            temp[0] = data[104]; temp[1] = data[103];    // 토출가스 센서보정
            // Read as signed whole degrees, so 0xFFF6 shows as -10℃.
            val = System.BitConverter.ToInt16(temp, 0);
            txt = val.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeGasCorrection, txt);

            temp[0] = data[110]; temp[1] = data[109];   // 토출가스 온도
            // The current discharge gas temperature is read unsigned, in whole degrees.
            nVal = System.BitConverter.ToUInt16(temp, 0);
            txt = nVal.ToString() + "℃";
            UpdateTextBlock(txtCurDischargeMainPanel, txt);

            // The graph receives the same values shown on the panel, so an LP scaled by data[96]
            // is plotted in the same units as its text.
            UpdateRealtimeGraph(lpValue, hpValue);

        }
        /// <summary>
        /// Posts the update to the plotter's dispatcher with BeginInvoke and returns without
        /// waiting. UpdateUI can therefore be called from another thread, while the collections are
        /// changed on the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }
        /// <summary>
        /// These are the low pressure (col1) and high pressure (col2) series. Items are appended in
        /// time order, which the trimming in UpdateRealtimeGraphCall relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// This delegate signature lets BeginInvoke pass both pressures through to
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Captures now once so both series get the same timestamp. It then trims old points from
        /// each series and appends one point to each.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            var now = System.DateTime.Now;
            try
            {
                // Removes items from the front while they are older than RealtimeGraphWidth
                // minutes; the value is multiplied by 60 to compare in seconds. It stops at the
                // first newer item because the list is in time order. With a width of 10, points
                // older than 600 seconds are dropped.
                while (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[0];
                    if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    var item = rtgraph_col2[0];
                    if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                // Only col1's last time is checked. Both series are always appended together with
                // the same now, so this check covers col2 as well. If the clock has not moved past
                // the last point, nothing is added to either series.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)   // 젤 마지막이랑 시간이 같으면 추가 하지 않음
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
            }
            catch(Exception e)
            {
                // Any exception is logged with its stack trace and the update is dropped; nothing
                // is rethrown.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Each setup handler passes a title, the current text, a unit, the register number, a
        /// factor, a range hint and the minimum and maximum. The 10.0 factor pairs with the 0.1
        /// scaling UpdateUI uses for tenths-of-bar registers. Register 200 is the low pressure
        /// setpoint read from bytes 3 and 4.
        /// </summary>
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)       // 저압설정
        {
            this.SetupControllerValue("저압설정", txtSetupLowPressure.Text, "bar", (ushort)200, 10.0, "범위:-1~10bar", (double)-1, (double)10);
        }

        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)       // 고압설정
        {
            // Register 201 is the high pressure setpoint, read from bytes 5 and 6, with a range of
            // 10 to 35 bar.
            this.SetupControllerValue(Res2Str("set_hp"), txtSetupHiPressure.Text, "bar", (ushort)201, 10.0, "범위:10~35bar", (double)10, (double)35);
        }

        private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)  // 저압편차 IN
        {
            this.SetupControllerValue("저압편차 IN", txtSetupLowPressureToleranceIn.Text, "bar", (ushort)202, 10.0, "범위:0.1~9.9bar", (double)0.1, (double)9.9);
        }
        private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)  // 저압편차 OUT
        {
            // Register 247 accepts only -9.9 to 0 bar, the negative range that UpdateUI decodes
            // from data[98] as signed.
            this.SetupControllerValue("저압편차 OUT", txtSetupLowPressureToleranceOut.Text, "bar", (ushort)247, 10.0, "범위:-9.9~0bar", (double)-9.9, (double)0);
        }

        private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)  // 고압편차
        {
            this.SetupControllerValue("고압편차", txtSetupHiPressureTolerance.Text, "bar", (ushort)203, 10.0, "범위:0.1~9.9bar", (double)0.1, (double)9.9);
        }

        /// <summary>
        /// Offers steps 0 to 4, where 0 means unused. The current value is recent_data[4], whose
        /// index is register 204 minus 200, the same offset used by the other list handlers and the
        /// power button.
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)  // 콤프스텝
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));

            this.SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[4], (ushort)204, true, list);
        }

        /// <summary>
        /// The fan step list stops at 3, one option fewer than the compressor step list, and is
        /// seeded from recent_data[5] for register 205.
        /// </summary>
        private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)  // 팬스텝
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));

            this.SetupControllerListValue("팬스텝", controller.recent_data[5], (ushort)205, true, list);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)  // 정전복귀
        {
            // This handler uses ParameterSetupControllerValue rather than SetupControllerValue,
            // with seconds and a factor of 1.0, for register 206.
            this.ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (ushort)206, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) // 정지지연
        {
            this.ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)207, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        /// <summary>
        /// The maximum and minimum LP registers, 208 and 209, share the -1 to 10 bar range of the
        /// low pressure setpoint.
        /// </summary>
        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e) // 최대LP
        {
            this.ParameterSetupControllerValue("최대LP", txtSetupMaxLP.Text, "bar", (ushort)208, 10.0, "범위:-1~10bar", (double)-1, (double)10);
        }

        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e) // 최소LP
        {
            this.ParameterSetupControllerValue("최소LP", txtSetupMinLP.Text, "bar", (ushort)209, 10.0, "범위:-1~10bar", (double)-1, (double)10);
        }

        /// <summary>
        /// The maximum and minimum HP registers, 210 and 211, allow -1 to 35 bar in tenths.
        /// </summary>
        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e) // 최대HP
        {
            this.ParameterSetupControllerValue("최대HP", txtSetupMaxHP.Text, "bar", (ushort)210, 10.0, "범위:-1~35bar", (double)-1, (double)35);
        }

        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e) // 최소HP
        {
            this.ParameterSetupControllerValue("최소HP", txtSetupMinHP.Text, "bar", (ushort)211, 10.0, "범위:-1~35bar", (double)-1, (double)35);
        }

        /// <summary>
        /// The calibration registers, 212 and 213, allow ±9.9 bar, which fits the -12.8 to 12.7
        /// range of the sbyte decoding in UpdateUI.
        /// </summary>
        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e) // 저압보정
        {
            this.ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", (ushort)212, 10.0, "범위:-9.9~9.9bar", (double)-9.9, (double)9.9);
        }

        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e) // 고압보정
        {
            this.ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHiPressureCal.Text, "bar", (ushort)213, 10.0, "범위:-9.9~9.9bar", (double)-9.9, (double)9.9);
        }

        /// <summary>
        /// The delay registers 214 to 217 each take 0 to 100 whole seconds.
        /// </summary>
        private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)    // 콤프OnDelay
        {
            this.ParameterSetupControllerValue("콤프ON지연", txtSetupCompOnDelay.Text, Res2Str("sec"), (ushort)214, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        private void btnSetupCompOffDelay_Click(object sender, RoutedEventArgs e)    // 콤프OffDelay
        {
            this.ParameterSetupControllerValue("콤프OFF지연", txtSetupCompOffDelay.Text, Res2Str("sec"), (ushort)215, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)    // 팬OnDelay
        {
            this.ParameterSetupControllerValue("팬ON지연", txtSetupFanOnDelay.Text, Res2Str("sec"), (ushort)216, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)    // 팬OffDelay
        {
            this.ParameterSetupControllerValue("팬OFF지연", txtSetupFanOffDelay.Text, Res2Str("sec"), (ushort)217, 1.0, "범위:0~100초", (double)0, (double)100);
        }

        /// <summary>
        /// This is an on/off list for register 218, seeded from recent_data[18].
        /// </summary>
        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)    // 냉방교번운전
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            this.SetupControllerListValue("냉방교번운전", controller.recent_data[18], (ushort)218, true, list);
        }
        /// <summary>
        /// This is an on/off list for register 219, seeded from recent_data[19]. Its value also
        /// decides whether the two oil recovery time buttons are shown.
        /// </summary>
        private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)  // 오일회수 설정
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            this.SetupControllerListValue("오일회수설정", controller.recent_data[19], (ushort)219, true, list);
        }

        private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)    // 오일회수시(콤프ON)
        {
            // Register 220 sets the compressor-on recovery time in minutes, from 1 to 60.
            this.SetupControllerValue("오일회수시(콤프ON)", txtSetupOilCollectCompON.Text, Res2Str("minute"), (ushort)220, 1.0, "범위:1~60분", (double)1, (double)60);
        }

        private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)    // 오일회수시(콤프OFF)
        {
            // Register 221 sets the compressor-off recovery time in seconds, from 1 to 360.
            this.SetupControllerValue("오일회수시(콤프OFF)", txtSetupOilCollectCompOFF.Text, Res2Str("sec"), (ushort)221, 1.0, "범위:1~360초", (double)1, (double)360);
        }
        /// <summary>
        /// Without a controller, this shows an error box and stops. Otherwise it passes register
        /// 222, its current value from recent_data[22], and 1 to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null) {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            this.SetupChangePowerValue((ushort)222, (ushort)this.controller.recent_data[22], (ushort)1);
        }
        /// <summary>
        /// Returns the panel to its empty state: animations stopped, LEDs cleared, texts blanked
        /// and the power image reset.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Each LED gets a zero byte and a zero mask, so no bit counts as set. This includes
            // the warning LEDs that UpdateUI sets through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnComp3);
            SetLEDForSystem(0, 0, imgWarnComp4);

            SetLEDForSystem(0, 0, imgWarnLPLowPressure);
            SetLEDForSystem(0, 0, imgWarnLPHiPressure);
            SetLEDForSystem(0, 0, imgWarnHPLowPressure);
            SetLEDForSystem(0, 0, imgWarnHPHiPressure);
            
            SetLEDForSystem(0, 0, imgWarnCondensorFan1);
            SetLEDForSystem(0, 0, imgWarnCondensorFan2);
            SetLEDForSystem(0, 0, imgWarnCondensorFan3);
            SetLEDForSystem(0, 0, imgWarnCondensorFan4);
            
            SetLEDForSystem(0, 0, imgWarnOilPressure);
            SetLEDForSystem(0, 0, imgWarnRack);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);

            SetLEDForSystem(0, 0, imgWarnWFS);
            SetLEDForSystem(0, 0, imgWarnDischarge);


            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);

            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputFan3);

            SetLEDForSystem(0, 0, imgOutputInjection);

            // The texts are blanked rather than set to zero, so the panel shows nothing until the
            // next frame arrives.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");
            UpdateTextBlock(txtCondensorFan3AccumTime, "");

            UpdateTextBlock(txtSetupLowPressureMainPanel, "");
            UpdateTextBlock(txtCurLowPressureMainPanel, "");
            UpdateTextBlock(txtSetupHiPressureMainPanel, "");
            UpdateTextBlock(txtCurHiPressureMainPanel, "");
            UpdateTextBlock(txtSetupLowPressure, "");
            UpdateTextBlock(txtSetupHiPressure, "");
            UpdateTextBlock(txtSetupLowPressureToleranceIn, "");
            UpdateTextBlock(txtSetupLowPressureToleranceOut, "");
            UpdateTextBlock(txtSetupHiPressureTolerance, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupFanStep, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupMaxLP, "");
            UpdateTextBlock(txtSetupMinLP, "");
            UpdateTextBlock(txtSetupMaxHP, "");
            UpdateTextBlock(txtSetupMinHP, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupHiPressureCal, "");
            UpdateTextBlock(txtSetupCompOnDelay, "");
            UpdateTextBlock(txtSetupCompOffDelay, "");
            UpdateTextBlock(txtSetupFanOnDelay, "");
            UpdateTextBlock(txtSetupFanOffDelay, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupOilCollect, "");
            UpdateTextBlock(txtSetupOilCollectCompON, "");
            UpdateTextBlock(txtSetupOilCollectCompOFF, "");
            UpdateTextBlock(txtSetupInjectionDev, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupDischargeGasCorrection, "");

            // The power image is reset with both the value and the bit argument at 0.
            SetImagePowerButton(imgPower, 0, 0);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // Register 248 accepts 1 to 150℃, with 0 offered separately as unused. The final
            // argument is true when recent_data[48], the current injection value, is zero.
            SetupControllerValue_SingleMatchedValue("인젝션 설정", txtSetupInjection.Text, "℃", (ushort)248, 1.0, "범위:1~150℃", (double)1, (double)150, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            // Register 249 takes the injection deviation in whole degrees, from 1 to 99.
            this.ParameterSetupControllerValue("인젝션 편차", txtSetupInjectionDev.Text, "℃", (ushort)249, 1.0, "범위:1~99℃", (double)1, (double)99);
        }

        /// <summary>
        /// Register 250 corresponds to bytes 103 and 104 of the frame decoded in UpdateUI.
        /// </summary>
        private void btnSetupDischargeGasCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The discharge correction range allows negative values down to -20 degrees, and the
            // display decodes it as signed.
            this.ParameterSetupControllerValue("토출가스 센서보정", txtSetupDischargeGasCorrection.Text, "℃", (ushort)250, 1.0, "범위:-20~20℃", (double)-20, (double)20);
        }
    }
}
