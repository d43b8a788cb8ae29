/*
 * Shows one rack controller's setup parameters, warning and output indicators, an equipment
 * animation and a rolling chart of temperature and two pressures, and opens an edit dialog for
 * each parameter. UpdateUI decodes a received byte frame into text blocks, indicator images and
 * animation states. It then passes the live temperature and pressures to UpdateRealtimeGraph,
 * which queues UpdateRealtimeGraphCall on the plotter's dispatcher to trim and extend the three
 * series built in Init. The setup click handlers pass a title, the displayed text, a setup code, a
 * scale and a range to base-class dialog helpers, reading raw values from controller.recent_data
 * at index code minus 200. InitializeUI blanks every field and indicator.
 */
using XProtocol.SetupWindows;

using XProtocol;

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;



namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Rack110UC110RV13.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Rack110UC110RV13 : BaseDetailView
    {
        /// <summary>
        /// Chart series for live temperature; each item is a time-stamped value that
        /// UpdateRealtimeGraphCall appends and ages out.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Chart series for live high pressure, appended in step with rtgraph_col1 using the same
        /// timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Chart series for live low pressure, appended in step with the other two series.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Line colours for the three series, indexed in the same order as rtgraph_col1 to
        /// rtgraph_col3.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Leaves controller unset, so the power and defrost image clicks fall into their
        /// null-controller error branch.
        /// </summary>
        public DV_Rack110UC110RV13()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Writes the controller name into the header text, stores the controller, then builds the
        /// chart series through Init.
        /// </summary>
        public DV_Rack110UC110RV13(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the three empty series and registers each with the plotter once, so later updates
        /// only edit the collections and never add graphs again.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[3];

            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rt_colors[2] = Color.FromRgb(255, 3, 199);

            //실시간 그래프
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            // Each line graph is 2 units thick and takes its colour from rt_colors and its legend
            // label from the resource table.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("lp"));

            // Places the chart legend on the right side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as the plotter's data source: X comes from the item time converted
        /// through dateAxis, and Y comes from Rate. The plotter reads the same collection objects
        /// that UpdateRealtimeGraphCall later trims and appends to.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var cisDataSource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            cisDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            cisDataSource.SetYMapping(ci => ci.Rate);

            return cisDataSource;
        }

        /// <summary>
        /// Decodes the frame by fixed offsets. A 16-bit field keeps its high byte at an odd index
        /// and its low byte at the next even index, and a single-byte field is read from the even
        /// index only. Setup fields run from index 3 to 98, control and alarm bits from 100 to 106,
        /// and live readings and hour counters from 109 to 122. Only a null or empty array is
        /// rejected; any shorter frame must still reach index 122.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Reusable two-byte buffer. The low byte goes into b[0] and the high byte into b[1],
            // so BitConverter on a little-endian host rebuilds the big-endian word. For example,
            // data[3]=0xFF and data[4]=0x9C give 0xFF9C, which is -100 and is shown as -10℃.
            byte[] b = new byte[2];
            b[0] = data[4];
            b[1] = data[3];

            short ss_d3_d4 = BitConverter.ToInt16(b, 0);
            ushort us_d39_d40;
            // Setup values are scaled by 0.1 and formatted with the default ToString, so no fixed
            // decimal count is forced. A raw 250 is shown as "25℃".
            double value = (double)ss_d3_d4 * 0.1;
            string s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, s);

            // Unsigned single byte in tenths: a raw 20 is shown as a 2℃ cooling deviation.
            value = data[6] * 0.1;
            s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, s);

            value = data[8] * 0.1;
            s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, s);

            b[0] = data[10];
            b[1] = data[9];

            // The high-pressure setpoint is read as unsigned, so it cannot turn negative.
            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            value = us_d39_d40 * 0.1;
            s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupHighPressure, s);

            value = data[12] * 0.1;
            s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupDeviation, s);

            b[0] = data[14];
            b[1] = data[13];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);
            value = ss_d3_d4 * 0.1;
            // A raw -11 decodes to -1.1 or slightly below it, so the value reads as the "unused"
            // marker. The matching setup handler passes -11.0 as its special value.
            if (value <= -1.1) s = Res2Str("unused");
            else s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupCutLowPressure, s);

            // Defrost cycle, shown as a whole number of hours with no scaling.
            s = data[16].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, s);

            b[0] = data[18];
            b[1] = data[17];

            // Defrost duration in whole minutes from an unsigned 16-bit word.
            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            s = us_d39_d40.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, s);

            // Defrost type codes 0 to 3 match the order of the list offered by
            // btnSetupDefrostingType_Click.
            if (data[20] == 0x00) s = Res2Str("natural");
            else if (data[20] == 0x01) s = Res2Str("heater");
            else if (data[20] == 0x02) s = "핫가스";
            else if (data[20] == 0x03) s = "콤프적산";
            UpdateTextBlock(txtSetupDefrostingType, s);

            // Delay encoding: raw values up to 59 (0x3B) are seconds, and higher values are
            // minutes offset by 59. A raw 45 shows 45 seconds, 60 shows 1 minute and 89 shows 30
            // minutes, matching the 60-based list the setup dialog offers.
            if (data[22] <= 0x3B) s = data[22].ToString() + Res2Str("sec");
            else s = (data[22] - 0x3B).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, s);

            if (data[24] <= 0x3B) s = data[24].ToString() + Res2Str("sec");
            else s = (data[24] - 0x3B).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, s);

            // Calibration offsets are signed single bytes in tenths: 0xF6 casts to -10 and is
            // shown as -1.0. The dialog range of ±9.9 fits within the sbyte range.
            sbyte sb_d27 = (sbyte)data[26];
            value = sb_d27 * 0.1;
            s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCal, s);

            sb_d27 = (sbyte)data[28];
            value = sb_d27 * 0.1;
            s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupHPCal, s);

            sb_d27 = (sbyte)data[30];
            value = sb_d27 * 0.1;
            s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupLowPressureCal, s);

            // Zero means the feature is off; any other value is a count of seconds.
            if (data[32] == 0x00) s = Res2Str("unused");
            else s = data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReturnPowerCut, s);

            if (data[34] == 0x00) s = Res2Str("unused");
            else s = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, s);

            b[0] = data[36];
            b[1] = data[35];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);
            value = ss_d3_d4 * 0.1;
            // Uses the same -11 raw sentinel and -1.1 threshold as the low-pressure cut field.
            if (value <= -1.1) s = Res2Str("unused");
            else s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupLPUrgent, s);

            if (data[38] <= 0x3B) s = data[38].ToString() + Res2Str("sec");
            else s = (data[38] - 0x3B).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLPUrgentDelay, s);

            b[0] = data[40];
            b[1] = data[39];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);
            value = ss_d3_d4 * 0.1;
            if (value <= -1.1) s = Res2Str("unused");
            else s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupHPUrgent, s);

            // Zero disables the unstable-pressure count; otherwise the raw count is shown with a
            // count suffix.
            if (data[42] == 0x00) s = Res2Str("unused");
            else s = data[42].ToString() + "회";
            UpdateTextBlock(txtSetupLPUnstableCount, s);

            // Values 1 and 2 are shown as step counts, and anything above 2 as proportional
            // control, matching the 1, 2, 3 list used by btnSetupStep_Click.
            if (data[44] <= 0x02) s = data[44].ToString() + Res2Str("step");
            else s = "비례";
            UpdateTextBlock(txtSetupStep, s);

            // Codes 0 and 1 are manual and auto, and every other value gets the third label.
            if (data[46] == 0x00) s = Res2Str("manual");
            else if (data[46] == 0x01) s = Res2Str("auto");
            else s = "교반";
            UpdateTextBlock(txtSetupAirBlowType, s);

            s = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDriveTime, s);

            // Zero is shown as "LP". Otherwise the value uses the same seconds-or-minutes encoding
            // as the defrost delays, and the setup list adds a 0 entry labelled "LP" to match.
            if (data[50] == 0x00) s = "LP";
            else if (data[50] <= 0x3B) s = data[50].ToString() + Res2Str("sec");
            else s = (data[50] - 0x3B).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupCompStopTime, s);

            // Indexes 51 to 54 are skipped here. The high-temperature alarm uses a raw -411
            // sentinel, which gives -41.1 and falls below the -40.1 threshold.
            b[0] = data[56];
            b[1] = data[55];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);
            value = ss_d3_d4 * 0.1;
            if (value <= -40.1) s = Res2Str("unused");
            else s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperUrgent, s);

            b[0] = data[58];
            b[1] = data[57];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);
            value = ss_d3_d4 * 0.1;
            if (value <= -40.1) s = Res2Str("unused");
            else s = value.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemperUrgent, s);

            b[0] = data[64];
            b[1] = data[63];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            // The alarm and sensing times are unsigned seconds, with zero shown as unused. The
            // same pattern repeats for the next five fields.
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, s);

            b[0] = data[66];
            b[1] = data[65];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarmTime, s);

            b[0] = data[68];
            b[1] = data[67];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupINTAlarmTime, s);

            b[0] = data[70];
            b[1] = data[69];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOPReverseSensingTime, s);

            b[0] = data[72];
            b[1] = data[71];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, s);

            b[0] = data[74];
            b[1] = data[73];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            if (us_d39_d40 == 0x00) s = Res2Str("unused");
            else s = us_d39_d40.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRMAlarmTime, s);

            // Zero selects OP for input 4, and any other value selects the alternative label. The
            // sensing-time row title changes to match, and btnSetupOPReverseSensingTime_Click
            // reuses that title for its dialog.
            if (data[76] == 0x00) s = "OP";
            else s = "역상";
            UpdateTextBlock(txtSetupInput4, s);
            UpdateTextBlock(txtInput4Name, s + "감지시간");

            // Input 5 follows the same rule as input 4, and txtInput5Name becomes the title of the
            // matching sensing-time dialog.
            if (data[78] == 0x00) s = "과냉";
            else s = "도어";
            UpdateTextBlock(txtSetupInput5, s);
            UpdateTextBlock(txtInput5Name, s + "감지시간");

            // The cut deviation is read as a signed byte, although its dialog only allows values
            // from 0.1 to 9.9.
            sb_d27 = (sbyte)data[80];
            value = sb_d27 * 0.1;
            s = value.ToString() + "bar";
            UpdateTextBlock(txtSetupCutDeviation, s);

            if (data[82] == 0x00) s = "순차운전";
            else s = "적산교번";
            UpdateTextBlock(txtSetupSwitching, s);

            // The run and stop times for mixing, ventilation and humidifying all use the same
            // rule: zero is unused, and otherwise the value is in whole minutes.
            if (data[84] == 0x00) s = Res2Str("unused");
            else s = data[84].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, s);

            if (data[86] == 0x00) s = Res2Str("unused");
            else s = data[86].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, s);

            if (data[88] == 0x00) s = Res2Str("unused");
            else s = Res2Str("used");
            UpdateTextBlock(txtSetupUseVentilation, s);

            if (data[90] == 0x00) s = Res2Str("unused");
            else s = data[90].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationRunTime, s);

            if (data[92] == 0x00) s = Res2Str("unused");
            else s = data[92].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationStopTime, s);

            if (data[94] == 0x00) s = Res2Str("unused");
            else s = Res2Str("used");
            UpdateTextBlock(txtSetupUseHumi, s);

            if (data[96] == 0x00) s = Res2Str("unused");
            else s = data[96].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiRunTime, s);

            if (data[98] == 0x00) s = Res2Str("unused");
            else s = data[98].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiStopTime, s);


            // Byte 100 carries two control flags: 0x01 for power and 0x02 for forced defrost. The
            // image clicks write back through setup code 248 with those masks.
            SetImagePowerButton(imgPower, data[100], 0x01);
            SetImageDefrostButton(imgForcedDefrosting, data[100], 0x02);


            // The alarm word spans two bytes. Its low byte (102) holds eight flags and its high
            // byte (101) holds six more, each lighting one indicator.
            SetLEDForWarning(data[102], 0x01, imgWarnComp);
            SetLEDForWarning(data[102], 0x02, imgWarnAirBlower);
            SetLEDForWarning(data[102], 0x04, imgWarnOP);
            SetLEDForWarning(data[102], 0x08, imgWarnINT);
            SetLEDForWarning(data[102], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[102], 0x20, imgWarnLowPressure);
            SetLEDForWarning(data[102], 0x40, imgWarnLowPressureSensor);
            SetLEDForWarning(data[102], 0x80, imgWarnHighPressure);
            SetLEDForWarning(data[101], 0x01, imgWarnHighPressureSensor);
            SetLEDForWarning(data[101], 0x02, imgWarnTemperSensor);
            SetLEDForWarning(data[101], 0x04, imgWarnHighTemper);
            SetLEDForWarning(data[101], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[101], 0x10, imgWarnReverse);
            SetLEDForWarning(data[101], 0x020, imgWarnLPUnstable);


            // Output states: byte 104 holds eight relay flags, and byte 106 only the second
            // condenser flag.
            SetLEDForSystem(data[104], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[104], 0x02, imgOutputSV);
            SetLEDForSystem(data[104], 0x04, imgOutputComp);
            SetLEDForSystem(data[104], 0x08, imgOutputDefrostHeater);
            SetLEDForSystem(data[104], 0x10, imgOutputHeater);
            SetLEDForSystem(data[104], 0x20, imgOutputVentilation);
            SetLEDForSystem(data[104], 0x40, imgOutputDoorHumi);
            SetLEDForSystem(data[104], 0x80, imgOutputCondensor1);
            SetLEDForSystem(data[106], 0x01, imgOutputCondensor2);


            // The animation is driven by the same output bits. Defrost plays when either the
            // defrost heater (0x08) or the heater (0x10) is on.
            if (((data[104] & 0x08) > 0) || ((data[104] & 0x10) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);


            // The solenoid valve animation follows output bit 0x02.
            if ((data[104] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);


            // The compressor and condenser animations both follow the compressor output bit 0x04.
            if ((data[104] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // Refrigerant pipe flow plays while either the solenoid valve or the compressor output
            // is on.
            if (((data[104] & 0x02) > 0) || ((data[104] & 0x04) > 0))
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // The evaporator animation follows the air blower output bit 0x01.
            if ((data[104] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);



            // Live readings are signed tenths formatted with one fixed decimal, so -185 raw is
            // shown as "-18.5℃". These doubles also feed the chart.
            b[0] = data[110];
            b[1] = data[109];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);

            // Kept as a double, unrounded, so the chart receives the full decoded value rather
            // than the one-decimal text.
            double cur_temper = (double)ss_d3_d4 * 0.1;
            s = string.Format("{0:F1}℃", cur_temper);
            UpdateTextBlock(txtCurTemper, s);

            b[0] = data[112];
            b[1] = data[111];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);

            double cur_hp = (double)ss_d3_d4 * 0.1;
            s = string.Format("{0:F1}bar", cur_hp);
            UpdateTextBlock(txtCurHighPressure, s);

            b[0] = data[114];
            b[1] = data[113];

            ss_d3_d4 = BitConverter.ToInt16(b, 0);

            double cur_lp = (double)ss_d3_d4 * 0.1;
            s = string.Format("{0:F1}bar", cur_lp);
            UpdateTextBlock(txtCurLowPressure, s);

            // The four accumulated run-time counters are unsigned whole hours read from indexes
            // 115 to 122.
            b[0] = data[116];
            b[1] = data[115];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            s = us_d39_d40.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, s);

            b[0] = data[118];
            b[1] = data[117];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            s = us_d39_d40.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeatingAccumTime, s);

            b[0] = data[120];
            b[1] = data[119];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            s = us_d39_d40.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, s);

            b[0] = data[122];
            b[1] = data[121];

            us_d39_d40 = BitConverter.ToUInt16(b, 0);
            s = us_d39_d40.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, s);


            // Runs last, after every display field is set, and only queues the chart update
            // instead of running it inline.
            UpdateRealtimeGraph(cur_temper, cur_hp, cur_lp);
        }

        /// <summary>
        /// Queues the update on the plotter's dispatcher and returns at once. The three doubles
        /// travel boxed in an object array that matches the delegate signature.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            //너무 잦은 업데이트 콜때문에 다이나믹데이터디스플레이가 죽는거 같다. (Invoke 재귀호출 문제) BeginInvoke는 Queue에 쌓이므로 조금 낫다.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3 });
        }
        /// <summary>
        /// Delegate signature used by BeginInvoke to call UpdateRealtimeGraphCall with the three
        /// readings.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Runs on the plotter's dispatcher. It keeps each series within a sliding window of
        /// RealtimeGraphWidth minutes and then appends one point per series stamped with the same
        /// time. Any exception is logged and swallowed, so one bad update does not stop later ones.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // One timestamp is captured up front, so the three new points share the same X value.
            DateTime dt = DateTime.Now;
            try
            {
                //1.min 차트의경우 1분의 너비를 가지는데, minorTick 단위는 시간(Hour) 단위 이므로 이에대한 처리가 추가 되는것이 좋다. 분단위로 스케일을 해주는 방법도 있으나 차트가 깔끔하지 않다.
                //따라서 현재는 최신 데이터부터 지정된 간격전의 데이터까지만 남겨두고 지우도록 처리하였음.                
                while (rtgraph_col1.Count > 0)
                {
                    // Items are appended in time order, so trimming stops at the first item inside
                    // the window. With a width of 1, anything older than 60 seconds is removed
                    // from the front.
                    RealtimeGraphItem rgi = rtgraph_col1[0];                    
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col2[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col3[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                    else break;
                }


                // Only the first series is checked because all three are appended together. If the
                // clock has not moved past the last point, the whole update is skipped so that X
                // values stay increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date) return; //기존 데이터의 시간이 최신이면 return
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The setpoint range depends on the controller's protocol key: one key allows -40.0 to
        /// 40.0 and the other -45.0 to 40.0. For any other key the click does nothing.
        /// </summary>
        void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "RKUC110RV130001")
            {
                // The arguments are the title, the displayed text, the unit, setup code 200, a
                // scale of 10 matching the tenths decoding in UpdateUI, a range label, and the
                // minimum and maximum.
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-40.0~40.0℃", -40.0, 40.0);
            }
            else if(controller.ProtocolKey == "RKUC110RV150001")
            {
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45.0~40.0℃", -45.0, 40.0);
            }            
        }

        void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 fields hold tenths, so a 25.0 bar entry corresponds to a raw 250.
            ParameterSetupControllerValue(Res2Str("set_hp"), txtSetupHighPressure.Text, "bar", 203, 10, "범위:10.0~30.0bar", 10, 30);
        }

        void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("set_dev"), txtSetupDeviation.Text, "bar", 204, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // Offers the "unused" choice as the special value -11.0, and marks it as current when
            // the stored raw value is -11. This is the same sentinel that UpdateUI turns into
            // "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar", 205, 10, "범위:-1.0~10.0bar", -1.0, 10.0, true, -11.0, Res2Str("unused"), (controller.recent_data[5] == -11));
        }

        void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            // Whole-hour field with scale 1, covering 0 to 24 hours.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostingCycle.Text, "시", 206, 1, "범위:0~24시", 0, 24);
        }

        void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"), 207, 1, "범위:1~360분", 1, 360);
        }

        void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0 to 3 are the raw defrost type codes, in the same order UpdateUI
            // decodes them. The current raw value comes from recent_data[8] for code 208.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("natural"));
            values.Add(1, Res2Str("heater"));
            values.Add(2, Res2Str("hotgas"));
            values.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, values);
        }

        void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Lists the minute choices as raw 60 to 89, meaning 1 to 30 minutes, next to a numeric
            // seconds range of 0 to 59. This mirrors the 0x3B split used by UpdateUI.
            ListValueItems values = new ListValueItems();
            for (int i = 0; i < 30; i++)
            {
                values.Add(i + 60, String.Format("{0}분", (i + 1)));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, "", 209, 1, "범위:0~59:초", 0, 59, true, values, controller.recent_data[9]);
        }

        void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same seconds-or-minutes choice layout as the defrost cooling delay, reading
            // its current raw value from recent_data[10].
            ListValueItems values = new ListValueItems();
            for (int i = 0; i < 30; i++)
            {
                values.Add(i + 60, String.Format("{0}분", (i + 1)));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, "", 210, 1, "범위:0~59:초", 0, 59, true, values, controller.recent_data[10]);
        }

        void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets in tenths are limited to ±9.9, which fits the signed byte that
            // UpdateUI decodes.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 211, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 212, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 213, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            // Zero is the "unused" special value, and the valid range is 1 to 100 seconds at scale
            // 1.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 214, 1, "범위:1~100초", 1, 100, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 215, 1, "범위:1~100초", 1, 100, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            // Uses the -11 raw sentinel for "unused", with a range of -1.0 to 35.0 bar at scale
            // 10.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar", 216, 10, "범위:-1.0~35.0bar", -1.0, 35.0, true, -11.0, Res2Str("unused"), (controller.recent_data[16] == -11));
        }

        void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            // The minute choices here stop at 20 minutes (raw 60 to 79), while the other delay
            // lists go up to 30.
            ListValueItems values = new ListValueItems();
            for (int i = 0; i < 20; i++)
            {
                values.Add(i + 60, String.Format("{0}분", (i + 1)));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, "", 217, 1, "범위:0~59:초", 0, 59, true, values, controller.recent_data[17]);
        }

        void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar", 218, 10, "범위:-1.0~35.0bar", -1.0, 35.0, true, -11.0, Res2Str("unused"), (controller.recent_data[18] == -11));
        }

        void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            // Zero means unused; otherwise the valid range is 1 to 20 counts.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, "회", 219, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Keys 1 to 3 match UpdateUI, where 1 and 2 show as steps and 3 as proportional.
            ListValueItems values = new ListValueItems();
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("step"), controller.recent_data[20], 220, true, values);
        }

        void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));
            values.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21], 221, false, values);
        }

        void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            // Plain seconds field from 0 to 100, with no special value.
            ParameterSetupControllerValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"), 222, 1, "범위:0~100초", 0, 100);
        }

        void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            // Adds raw 0 as the "LP" choice ahead of the 1 to 30 minute entries, and narrows the
            // numeric seconds range to start at 1.
            ListValueItems values = new ListValueItems();
            values.Add(0, "LP");
            for (int i = 0; i < 30; i++)
            {
                values.Add(i + 60, String.Format("{0}분", (i + 1)));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"), 223, 1, "범위:1~59:초", 1, 59, true, values, controller.recent_data[23]);
        }

        void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms use -411 raw (-41.1) as the "unused" special value, just
            // below the -40.0 lower bound.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", 226, 10, "범위:-40.0~60.0℃", -40.0, 60.0, true, -411.0, Res2Str("unused"), (controller.recent_data[26] == -411));
        }

        void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", 227, 10, "범위:-40.0~60.0℃", -40.0, 60.0, true, -411.0, Res2Str("unused"), (controller.recent_data[27] == -411));
        }

        void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            // The alarm times use zero as "unused" and take 1 to 360 seconds, with the current raw
            // value read from recent_data at code minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"), 230, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"), 231, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            // The dialog title comes from the row label that UpdateUI rewrote according to the
            // input 4 type, so the title matches the selected sensor.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            // Titled from txtInput5Name, which follows the input 5 type chosen in UpdateUI.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"), 234, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("RM알람시간", txtSetupRMAlarmTime.Text, Res2Str("sec"), 235, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 is OP and key 1 the alternative, matching how UpdateUI decodes byte 76.
            ListValueItems values = new ListValueItems();
            values.Add(0, "OP");
            values.Add(1, Res2Str("rp"));
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[36], 236, true, values);
        }

        void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("supercooling"));
            values.Add(1, Res2Str("door"));
            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[37], 237, true, values);
        }

        void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {        
            // The cut deviation in tenths is limited to 0.1 to 9.9 bar.
            ParameterSetupControllerValue(Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar", 238, 10, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 and key 1 choose between the two switching modes, matching how UpdateUI
            // decodes byte 82.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[39], 239, true, values);
        }

        void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            // The mixing, ventilation and humidifier run and stop times all use zero for "unused"
            // and 1 to 60 minutes. They pass false in the flag position where most other
            // single-value handlers pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"), 240, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[40] == 0));
        }

        void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"), 241, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[41] == 0));
        }

        void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            // A plain used/unused list with keys 0 and 1, read from recent_data[42].
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[42], 242, false, values);
        }

        void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"), 243, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"), 244, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            // A used/unused list for the humidifier, read from recent_data[45] for code 245.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_humidify"),controller.recent_data[45], 245, false, values);
        }

        void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"), 246, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"), 247, 1, "범위:1~60분", 1, 60, false, 0, Res2Str("unused"), controller.recent_data[47] == 0);
        }

        /// <summary>
        /// Toggles power through setup code 248 by passing the current control word and mask 0x01.
        /// A missing controller produces an error box instead of a write.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        /// <summary>
        /// Shares setup code 248 and its current control word with the power button but passes mask
        /// 0x02, the forced-defrost flag that UpdateUI reads from byte 100.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else 
                SetupChangeDefrostValue(248, (ushort)controller.recent_data[48], 0x02);
        }


        /// <summary>
        /// Returns the view to a blank state: it stops the animation, turns every indicator off,
        /// clears every text block and resets both control images. Warning and output indicators
        /// alike are reset through SetLEDForSystem with a zero byte and a zero mask.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnLowPressure);
            SetLEDForSystem(0, 0, imgWarnLowPressureSensor);
            SetLEDForSystem(0, 0, imgWarnHighPressure);
            SetLEDForSystem(0, 0, imgWarnHighPressureSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);

            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputVentilation);
            SetLEDForSystem(0, 0, imgOutputCondensor1);
            SetLEDForSystem(0, 0, imgOutputCondensor2);
            SetLEDForSystem(0, 0, imgOutputDoorHumi);


            // The live readings and run-time counters are cleared to empty text rather than zero,
            // so no stale value is shown before the next frame arrives.
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeatingAccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");

            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurHighPressure, "");
            UpdateTextBlock(txtCurLowPressure, "");


            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHighPressure, "");
            UpdateTextBlock(txtSetupDeviation, "");
            UpdateTextBlock(txtSetupCutLowPressure, "");
            UpdateTextBlock(txtSetupDefrostingCycle, "");
            UpdateTextBlock(txtSetupDefrostingTime, "");
            UpdateTextBlock(txtSetupDefrostingType, "");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupLPUrgent, "");
            UpdateTextBlock(txtSetupLPUrgentDelay, "");
            UpdateTextBlock(txtSetupHPUrgent, "");
            UpdateTextBlock(txtSetupLPUnstableCount, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupCompDriveTime, "");
            UpdateTextBlock(txtSetupCompStopTime, "");
            UpdateTextBlock(txtSetupHighTemperUrgent, "");
            UpdateTextBlock(txtSetupLowTemperUrgent, "");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, "");
            UpdateTextBlock(txtSetupCompAlarmTime, "");
            UpdateTextBlock(txtSetupINTAlarmTime, "");
            UpdateTextBlock(txtSetupRMAlarmTime, "");
            UpdateTextBlock(txtSetupOPReverseSensingTime, "");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, "");
            UpdateTextBlock(txtSetupInput4, "");
            UpdateTextBlock(txtSetupInput5, "");
            UpdateTextBlock(txtSetupCutDeviation, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, "");
            UpdateTextBlock(txtSetupUseVentilation, "");
            UpdateTextBlock(txtSetupVentilationRunTime, "");
            UpdateTextBlock(txtSetupVentilationStopTime, "");
            UpdateTextBlock(txtSetupUseHumi, "");
            UpdateTextBlock(txtSetupHumiRunTime, "");
            UpdateTextBlock(txtSetupHumiStopTime, "");
            // Both control images get zero data and a zero mask, which gives them the same off
            // appearance UpdateUI shows when bits 0x01 and 0x02 are clear.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetImageDefrostButton(imgForcedDefrosting, 0x00, 0x00);
        }
    }
}
