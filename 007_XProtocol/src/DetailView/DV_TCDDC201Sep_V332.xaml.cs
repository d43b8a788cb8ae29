/*
 * Shows one temperature controller in a detail panel. UpdateUI takes a raw status byte array and
 * decodes setup parameters, warning and output bits, and the present and set temperatures. It
 * writes them to text blocks, LED images, an equipment animation named ani and a scrolling
 * two-line chart. Values at addresses 200 and up are read through the Util.CalAddress helpers. The
 * click handlers open setup dialogs for the same addresses and take current values from
 * controller.recent_data, whose index is the address minus 200. The chart's two point collections
 * are trimmed and appended only on the plotter's dispatcher thread.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using XProtocol.DetailView;
using XProtocol.SetupWindows;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TCDDC201Sep_V332.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TCDDC201SepV332 : BaseDetailView
    {
        /// <summary>
        /// Signature used to queue a pair of chart values onto the plotter's dispatcher through
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Point history for the first chart line, which Init labels with the temper resource and
        /// UpdateUI feeds with the present value. Points are kept in time order with the oldest at
        /// index 0, which the trimming loop relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Point history for the second chart line, fed with the set value. It is appended together
        /// with rtgraph_col1, so both series hold the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Constructor used without a controller. UpdateUI returns at its null-controller check
        /// until one is attached.
        /// </summary>
        public DV_TCDDC201SepV332()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header text block, then stores the controller before
        /// building the chart.
        /// </summary>
        public DV_TCDDC201SepV332(Controller ctrl,string controllerName)
        {
            InitializeComponent();
            // controller info.
            UpdateTextBlock(txtDetailController, controllerName);
            // UpdateUI and the setup handlers read this controller, and most handlers index its
            // recent_data to find the current value of the address they edit.
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the chart. The first line is drawn orange and the second blue, both 2 pixels
        /// wide, and the legend is placed at the right edge.
        /// </summary>
        private void Init()
        {
            // RGB colours for the two lines, in the same order as the two AddLineGraph calls
            // below.
            Color[] colors = new Color[2] { Color.FromRgb(255, 161, 0), Color.FromRgb(42, 000, 255) };

            // The collections are created before the data sources because each data source is
            // built over the collection object passed to it. Assigning a new collection to these
            // fields later would not reach the plotter.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The line captions come from resource strings, so the legend follows the current
            // language.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2,Res2Str("temper"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2,Res2Str("monitoring_temper"));

            //legend
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection so the plotter can read it. X is each item's Date converted by
        /// dateAxis into a plot coordinate, and Y is its Rate. Each call returns a new source over
        /// the collection it receives.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis does the DateTime-to-double conversion, so points line up with the
            // axis labels.
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);

            return graph;
        }


        /// <summary>
        /// Decodes one status frame in a fixed order: button visibility, setup parameters, power,
        /// warnings, outputs with the animation, then the present and set temperatures and the
        /// chart. Temperature fields are signed 16-bit tenths of a degree, so raw 235 shows as
        /// 23.5℃. Many parameters use 0, and temperature limits use -301, as the value shown as
        /// unused.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame, or a missing controller, leaves every field as it was.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;
            // Holds which proportional output, 1 or 2, is assigned to cooling and which to
            // heating, or 0 for none. They are set while decoding addresses 238 and 239 and are
            // used at the end to pick the analog value shown in the animation.
            int nCoolingDisplay = 0;
            int nHeatingDisplay = 0;

            // Byte offset returned by mGetConverterAddressPos. The bit tests below index data[pos]
            // and data[pos + 1] directly, so pos must be reassigned before each block that reads a
            // different address.
            int pos = 0;
            int nValue = 0;



            // Address 264 decides which setup buttons are available. 0 hides both record limits
            // and both proportional outputs, 1 shows all of them except proportional output 2, and
            // any other value shows all four.
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (nValue == 0)
            {
                ShowControl(btnSetupRecordUpperLimit, false);
                ShowControl(btnSetupRecordLowerLimit, false);
                ShowControl(btnSetupProportionalOut1, false);
                ShowControl(btnSetupProportionalOut2, false);
            }
            else if (nValue == 1)
            {
                ShowControl(btnSetupRecordUpperLimit, true);
                ShowControl(btnSetupRecordLowerLimit, true);
                ShowControl(btnSetupProportionalOut1, true);
                ShowControl(btnSetupProportionalOut2, false);
            }
            else
            {
                ShowControl(btnSetupRecordUpperLimit, true);
                ShowControl(btnSetupRecordLowerLimit, true);
                ShowControl(btnSetupProportionalOut1, true);
                ShowControl(btnSetupProportionalOut2, true);
            }





            ///// user setup

            // set temperture
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed reading scaled by 0.1, so raw -50 shows as -5.0℃. The setup dialog for
            // address 200 uses factor 10 for the same tenths.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", nValue * 0.1));
            // cooling tolerance
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Tolerances are unsigned tenths, and 0 is displayed as the unused text instead of
            // 0.0℃.
            if (nValue == 0) UpdateTextBlock(txtSetupCoolingTolerance, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingTolerance, String.Format("{0:F1}℃", nValue * 0.1));

            // heating tolerance
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            if (nValue == 0) UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", nValue * 0.1));

            // return power cut
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            // Timing parameters 203 to 207 are whole seconds with no scaling. Raw 30 shows as 30
            // followed by the localized seconds suffix, and 0 shows as unused.
            if (nValue == 0) UpdateTextBlock(txtSetupReturnPowerCut, Res2Str("unused"));
            else UpdateTextBlock(txtSetupReturnPowerCut, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // stop delay
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (nValue == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // cooling delay
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (nValue == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // heating delay
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
            if (nValue == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // pump down
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (nValue == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // airblow mode
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            // Only 0 and 1 are mapped here. Any other value shows the literal text unknown rather
            // than a resource string.
            if (nValue == 0) UpdateTextBlock(txtSetupAirBlowingType, Res2Str("manual"));
            else if (nValue == 1) UpdateTextBlock(txtSetupAirBlowingType, Res2Str("auto"));
            else UpdateTextBlock(txtSetupAirBlowingType, "unknown");

            //Cooling Step
            int nValueCoolingStep = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            // The cooling step is kept in its own variable because the heating step labels below
            // depend on it. 1 to 3 are fixed steps and 4 is proportion.
            if (nValueCoolingStep == 0) UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            else if (nValueCoolingStep == 1) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step1"));
            else if (nValueCoolingStep == 2) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step2"));
            else if (nValueCoolingStep == 3) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step3"));
            else if (nValueCoolingStep == 4) UpdateTextBlock(txtSetupCoolingStep, Res2Str("proportion"));
            else UpdateTextBlock(txtSetupCoolingStep, "unknown");

            //Heating Step
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            // Each cooling setting leaves a different number of heating steps, so the same raw
            // heating value gets a different label. With cooling unused, 7 is proportion; with
            // cooling step1, 5 is. In every branch 0 is unused and the highest index is
            // proportion. If the cooling value is outside 0 to 4, no branch runs and the heating
            // label keeps its previous text.
            if(nValueCoolingStep == 0)
            {
                if (nValue == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (nValue == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (nValue == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (nValue == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (nValue == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (nValue == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                else if (nValue == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step6"));
                else if (nValue == 7) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if(nValueCoolingStep == 1)
            {
                // Cooling step1 leaves four fixed heating steps, so 5 becomes proportion.
                if (nValue == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (nValue == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (nValue == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (nValue == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (nValue == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (nValue == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if(nValueCoolingStep == 2)
            {
                // Cooling step2 leaves two fixed heating steps, so 3 becomes proportion.
                if (nValue == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (nValue == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (nValue == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (nValue == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if(nValueCoolingStep == 3)
            {
                // With three cooling steps no fixed heating step remains, so the only choices are
                // unused and proportion.
                if (nValue == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (nValue == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if(nValueCoolingStep == 4)
            {
                // Proportional cooling leaves five fixed heating steps, so 6 becomes proportion.
                if (nValue == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (nValue == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (nValue == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (nValue == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (nValue == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (nValue == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                else if (nValue == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }

            // cooling shift
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // 0 and 1 map to the seq_op and integral_time resource strings. Other values show
            // unknown.
            if (nValue == 0) UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("seq_op"));
            else if (nValue == 1) UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("integral_time"));
            else UpdateTextBlock(txtSetupCoolingSwitching, "unknown");

            // heating shift
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // Same mapping as cooling switching, read from address 213.
            if (nValue == 0) UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("seq_op"));
            else if (nValue == 1) UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("integral_time"));
            else UpdateTextBlock(txtSetupHeatingSwitching, "unknown");

            // cooling 1 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            // Accumulated counters at addresses 214 to 222 are shown unscaled with the time
            // suffix. Unlike the settings above, 0 is shown as a number, not as unused.
            UpdateTextBlock(txtCooling1AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // cooling 2 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtCooling2AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // cooling 3 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtCooling3AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 1 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 2 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 3 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtHeating3AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 4 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtHeating4AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 5 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            UpdateTextBlock(txtHeating5AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // heating 6 accum time
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            UpdateTextBlock(txtHeating6AccumTime, String.Format("{0}{1}", nValue, Res2Str("time")));

            // alarm air blowing
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            // Alarm delays at 223 to 229 use the seconds format: 0 is unused, and any other value
            // is a whole number of seconds.
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmAirBlowing, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmAirBlowing, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm comp
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmComp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmComp, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm heating
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmHeating, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHeating, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm water leak
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmWaterLeak, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmWaterLeak, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm reverse phrase
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmReversePhrase, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmReversePhrase, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm halon
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmHalon, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHalon, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // alarm remote
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmRemote, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmRemote, String.Format("{0}{1}", nValue, Res2Str("sec")));

            // CP Selection
            nValue = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            // Address 230 is a bit mask with one bit per contact input, from 0x01 to 0x40. A clear
            // bit shows N.O. and a set bit shows N.C. For example, 0x05 marks the air blower and
            // heater inputs N.C. and the other five N.O.
            UpdateTextBlock(txtCPAirBlower, (nValue & 0x01) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPComp, (nValue & 0x02) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPHeater, (nValue & 0x04) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPRP, (nValue & 0x08) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPWaterLeak, (nValue & 0x10) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPHalon, (nValue & 0x20) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPRemote, (nValue & 0x40) == 0 ? "N.O." : "N.C.");

            // Sensor Cal 1
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            // Sensor correction in signed tenths, shown even when it is 0.
            UpdateTextBlock(txtSetupSensorCal1, String.Format("{0:F1}℃", nValue * 0.1));

            // record upper limit
            nValue = (int)Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 233);
            // The record limits use a different converter and are shown in whole degrees without
            // the 0.1 scale. Their setup handlers match this with factor 1.
            UpdateTextBlock(txtSetupRecordUpperLimit, String.Format("{0}℃", nValue));

            // record lower limit
            nValue = (int)Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 234);
            UpdateTextBlock(txtSetupRecordLowerLimit, String.Format("{0}℃", nValue));

            // alarm low temper
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // -301 marks the alarm as unused. Scaled by 0.1 it would read -30.1℃, one tenth below
            // the -30.0 minimum the setup dialog accepts, so it cannot be mistaken for a real
            // setting.
            if (nValue == -301) UpdateTextBlock(txtSetupAlarmLowTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmLowTemper, String.Format("{0:F1}℃", nValue * 0.1));

            // alarm high temper
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // High alarm at address 237 uses the same -301 marker and tenths scaling.
            if (nValue == -301) UpdateTextBlock(txtSetupAlarmHighTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHighTemper, String.Format("{0:F1}℃", nValue * 0.1));

            // Proportional Out1
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            // Assigning output 1 to cooling or heating also stores 1 in the matching display flag.
            // Record mode sets neither flag.
            if (nValue == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("cooling"));
                nCoolingDisplay = 1;
            }
            else if (nValue == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("heating"));
                nHeatingDisplay = 1;
            }
            else if (nValue == 2) UpdateTextBlock(txtSetupProportionalOut1, Res2Str("record"));
            else UpdateTextBlock(txtSetupProportionalOut1, "unknown");

            // Proportional Out2
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            // Output 2 is checked after output 1, so if both outputs carry the same role, the flag
            // ends up as 2.
            if (nValue == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("cooling"));
                nCoolingDisplay = 2;
            }
            else if (nValue == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("heating"));
                nHeatingDisplay = 2;
            }
            else if (nValue == 2) UpdateTextBlock(txtSetupProportionalOut2, Res2Str("record"));
            else UpdateTextBlock(txtSetupProportionalOut2, "unknown");


            // monitoring temper cal
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            // Monitoring sensor correction at address 240, signed tenths like the main sensor
            // correction.
            UpdateTextBlock(txtSetupMonitoringTempCal, String.Format("{0:F1}℃", nValue * 0.1));

            // monitoring temper output use
            pos = Util.CalAddress.mGetConverterAddressPos(241);
            // Monitoring sensor use is bit 0x02 of the byte at pos + 1 for address 241. The same
            // bit decides whether the monitoring temperature row is visible.
            UpdateTextBlock(txtSetupMonitoringSensorUsing, ((data[pos + 1] & 0x02) > 0) ? Res2Str("used") : Res2Str("unused"));
           
           // A height of 0 collapses the row without removing it, so it comes back at 45 pixels as
           // soon as a later frame has the bit set.
           if ((data[pos + 1] & 0x02) > 0)// monitoring temper output 사용일 경우에만 모니터링 온도 row 사용.
                SetRowDefinitionHeight(rMonitorTemp, 45, GridUnitType.Pixel);
           else
                SetRowDefinitionHeight(rMonitorTemp, 0, GridUnitType.Pixel);

           


            // low monitoring temp
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            // Monitoring limits 242 and 243 use the same -301 unused marker and tenths scaling as
            // the temperature alarms.
            if (nValue == -301) UpdateTextBlock(txtSetupLowMonitorTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowMonitorTemp, String.Format("{0:F1}℃", nValue * 0.1));

            // high monitoring temp
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            if (nValue == -301) UpdateTextBlock(txtSetupHighMonitorTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighMonitorTemp, String.Format("{0:F1}℃", nValue * 0.1));

            // alarm monitoring
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            // Unlike most other fallback branches, this one looks up the unknown text through
            // Res2Str.
            if (nValue == 0) UpdateTextBlock(txtSetupAlarmMonitoring, Res2Str("alarm_occurred"));
            else if (nValue == 1) UpdateTextBlock(txtSetupAlarmMonitoring, Res2Str("equipment_shutdown"));
            else UpdateTextBlock(txtSetupAlarmMonitoring, Res2Str("unknown"));

            // set operationmode
            nValue = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            // Address 245 holds the operation mode: 0 cooling, 1 heating and 2 constant
            // temperature. Other values show unknown.
            if (nValue == 0)
            {
                UpdateTextBlock(txtSetupOpMode, Res2Str("cooling"));
            }
            else if (nValue == 1)
            {
                UpdateTextBlock(txtSetupOpMode, Res2Str("heating"));
            }
            else if (nValue == 2) UpdateTextBlock(txtSetupOpMode, Res2Str("constant_temp"));
            else UpdateTextBlock(txtSetupOpMode, "unknown");
            

            /////// read status
            // power
            pos = Util.CalAddress.mGetConverterAddressPos(247);
            // Power state comes from the byte at pos + 1 of address 247, the same address
            // imgPower_MouseUp writes a forced power change to.
            SetImagePowerButton(imgPower, data[pos + 1], 1);

            //warning status
            pos = Util.CalAddress.mGetConverterAddressPos(248);
            // Address 248 packs sixteen warning flags, one bit each from 0x01 to 0x80. The byte at
            // pos + 1 drives the eight images from imgWarnAirBlower to imgWarnTemperSensor, and
            // the byte at pos drives the eight from imgWarnLowTemper to
            // imgWarnHighMonitoringTemper.
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnComp3);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnRP);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnWaterLeak);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 0x01, imgWarnLowTemper);
            SetLEDForWarning(data[pos], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[pos], 0x04, imgWarnMonitoringTemperSensor);
            SetLEDForWarning(data[pos], 0x08, imgWarnPT1Sensor);
            SetLEDForWarning(data[pos], 0x10, imgWarnPT2Sensor);
            SetLEDForWarning(data[pos], 0x20, imgWarnHalon);
            SetLEDForWarning(data[pos], 0x40, imgWarnLowMonitoringTemper);
            SetLEDForWarning(data[pos], 0x80, imgWarnHighMonitoringTemper);

            //output status
            pos = Util.CalAddress.mGetConverterAddressPos(256);
            // pos now points at the output bits of address 256 and stays there through the cooling
            // and heating code below, which reads data[pos + 1]. Bit 0x01 is the air blower and
            // 0x80 is the alarm output.
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputAlarm);
            // The air blower animation follows the same bit as its LED.
            UpdateAnimation(ani, "Airblower", ((data[pos + 1] & 0x01) > 0));
            
            // cooling / heating step animation
            int nCoolingStepsType = data[24];
            // Lowest output bit of the first heating step. Each cooling branch sets it just above
            // the bits that cooling uses.
            int nRunningCoolingSteps = 0;
            int nHeatingStepsType = data[26];
            // The pairs tested below are exactly the combinations where the heating value is the
            // proportion entry of its list, so this flag means heating is under proportional
            // control. It is passed to the animation and later lets a proportional output drive
            // the heater.
            bool bHeatingCoolingShare = false;

            // heating cooling shared animation type check
            if (nCoolingStepsType == 0 && nHeatingStepsType == 7) bHeatingCoolingShare = true;   // cooling unused, heating 7step
            else if (nCoolingStepsType == 1 && nHeatingStepsType == 5) bHeatingCoolingShare = true; // cooling 1step, heating 5step
            else if (nCoolingStepsType == 2 && nHeatingStepsType == 3) bHeatingCoolingShare = true; // cooling 2step, heating 3step
            else if (nCoolingStepsType == 3 && nHeatingStepsType == 1) bHeatingCoolingShare = true; // cooling 3step, heating 1step
            else if (nCoolingStepsType == 4 && nHeatingStepsType == 6) bHeatingCoolingShare = true; // cooling proportion, heating 6step

            // pass step types to animation
            ani.SetStep(nCoolingStepsType,nHeatingStepsType, nCoolingStepsType == 4, bHeatingCoolingShare);

            // Cooling unused: the cooling steps, solenoid, compressor and all three cooling LEDs
            // are switched off, and heating starts at bit 0x02, the first bit after the air
            // blower.
            if (nCoolingStepsType == 0) // cooling unused
            {
                ani.CoolingStepAllOFF();
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Compressor", false);

                // The same zero value and zero mask that InitializeUI uses are passed for outputs
                // this mode does not have.
                SetLEDForSystem(0x00, 0x00, imgOutputCooling1);
                SetLEDForSystem(0x00, 0x00, imgOutputCooling2);
                SetLEDForSystem(0x00, 0x00, imgOutputCooling3);

                nRunningCoolingSteps = 0x02;
            }
            else if (nCoolingStepsType == 4) // cooling proportion only
            {
                // Proportional cooling uses only bit 0x02, for the step 1 image and LED. The
                // solenoid and compressor animations stay off, and heating starts at 0x04.
                ani.CoolingStepAllOFF();
                ani.SetCoolingStepONOFF(1, ((data[pos + 1] & 0x02) > 0));
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Compressor", false);

                SetLEDForSystem(data[pos + 1], 0x02, imgOutputCooling1);
                SetLEDForSystem(0x00, 0x00, imgOutputCooling2);
                SetLEDForSystem(0x00, 0x00, imgOutputCooling3);

                nRunningCoolingSteps = 0x04;
            }
            else //cooling 1step or cooling 2step or cooling 3step
            {
                // Fixed cooling steps use two bits each from 0x02, solenoid valve then compressor:
                // step 1 is 0x02/0x04, step 2 is 0x08/0x10 and step 3 is 0x20/0x40. The compressor
                // bit lights the step. Any solenoid bit turns the solenoid animation on, and any
                // compressor bit turns the compressor animation on.
                if (nCoolingStepsType == 1) // cooling 1step
                {
                    ani.CoolingStepAllOFF();
                    ani.SetCoolingStepONOFF(1, ((data[pos + 1] & 0x04) > 0));
                    UpdateAnimation(ani, "SolenoidValve", ((data[pos + 1] & 0x02) > 0));
                    UpdateAnimation(ani, "Compressor", ((data[pos + 1] & 0x04) > 0));

                    SetLEDForSystem(data[pos + 1], 0x04, imgOutputCooling1);
                    SetLEDForSystem(0x00, 0x00, imgOutputCooling2);
                    SetLEDForSystem(0x00, 0x00, imgOutputCooling3);

                }
                else if (nCoolingStepsType == 2) // cooling 2step
                {
                    ani.CoolingStepAllOFF();
                    ani.SetCoolingStepONOFF(1, ((data[pos + 1] & 0x04) > 0));
                    ani.SetCoolingStepONOFF(2, ((data[pos + 1] & 0x10) > 0));

                    if ((data[pos + 1] & 0x02) > 0 || (data[pos + 1] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve", true);
                    else UpdateAnimation(ani, "SolenoidValve", false);

                    if ((data[pos + 1] & 0x04) > 0 || (data[pos + 1] & 0x10) > 0) UpdateAnimation(ani, "Compressor", true);
                    else UpdateAnimation(ani, "Compressor", false);

                    SetLEDForSystem(data[pos + 1], 0x04, imgOutputCooling1);
                    SetLEDForSystem(data[pos + 1], 0x10, imgOutputCooling2);
                    SetLEDForSystem(0x00, 0x00, imgOutputCooling3);

                }
                else if (nCoolingStepsType == 3) // cooling 3step
                {
                    // Three cooling steps fill bits 0x02 to 0x40, leaving no bit for fixed heating
                    // steps.
                    ani.SetCoolingStepONOFF(1, ((data[pos + 1] & 0x04) > 0));
                    bool Cooling2Status = ((data[pos + 1] & 0x10) > 0);
                    ani.SetCoolingStepONOFF(2, Cooling2Status);
                    ani.SetCoolingStepONOFF(3, ((data[pos + 1] & 0x40) > 0));

                    if ((data[pos + 1] & 0x02) > 0 || (data[pos + 1] & 0x08) > 0 || (data[pos + 1] & 0x20) > 0) UpdateAnimation(ani, "SolenoidValve", true);
                    else UpdateAnimation(ani, "SolenoidValve", false);

                    if ((data[pos + 1] & 0x04) > 0 || (data[pos + 1] & 0x10) > 0 || (data[pos + 1] & 0x40) > 0) UpdateAnimation(ani, "Compressor", true);
                    else UpdateAnimation(ani, "Compressor", false);

                    SetLEDForSystem(data[pos + 1], 0x04, imgOutputCooling1);
                    SetLEDForSystem(data[pos + 1], 0x10, imgOutputCooling2);
                    SetLEDForSystem(data[pos + 1], 0x40, imgOutputCooling3);

                }

                // Heating starts above the last cooling pair: 0x02 << (n * 2) gives 0x08 for one
                // step, 0x20 for two and 0x80 for three. A value other than 1 to 3 that reaches
                // this branch still computes a start bit but updates no cooling output.
                nRunningCoolingSteps = 0x02 << (nCoolingStepsType * 2);
            }

            // Heating unused turns the heater animation and all six heating LEDs off.
            if (nHeatingStepsType == 0) // heating unused
            {
                UpdateAnimation(ani, "Heater", false);
                ani.HeatingStepAllOFF();
                SetLEDForSystem(0x00, 0x00, imgOutputHeating1);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating2);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating3);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating4);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating5);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating6);
            }
            else // heating 1step or 6step or proportion
            {
                // All heating steps and LEDs are cleared first, so steps beyond nHeatingStepsType
                // stay dark. The loop then sets only the steps that exist.
                ani.HeatingStepAllOFF();
                SetLEDForSystem(0x00, 0x00, imgOutputHeating1);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating2);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating3);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating4);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating5);
                SetLEDForSystem(0x00, 0x00, imgOutputHeating6);
                // The flag named off is set when any heating step's bit is on, and it then turns
                // the heater animation on.
                bool off = false;

                // Step i uses the bit start << i. With one cooling step the start is 0x08, so
                // heating steps 1 to 4 use 0x08, 0x10, 0x20 and 0x40. A bit that reaches 0x80 is
                // set to 0 and that step reads as off. With three cooling steps the first heating
                // bit is already 0x80 and becomes 0. Index 6 and above fall to the default case.
                for (int i = 0; i < nHeatingStepsType; i++)
                {
                    // The byte cast drops bits shifted past 0xFF, so 0x80 << 1 becomes 0x00.
                    byte bit = (byte)(nRunningCoolingSteps << i);
                    if (bit >= 0x80) bit = 0x00;
                    if ((data[pos + 1] & bit) > 0) off = true;

                    switch (i)
                    {
                        case 0:
                            ani.SetHeatingStepONOFF(1, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating1);
                            break;
                        case 1:
                            ani.SetHeatingStepONOFF(2, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating2);
                            break;
                        case 2:
                            ani.SetHeatingStepONOFF(3, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating3);
                            break;
                        case 3:
                            ani.SetHeatingStepONOFF(4, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating4);
                            break;
                        case 4:
                            ani.SetHeatingStepONOFF(5, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating5);
                            break;
                        case 5:
                            ani.SetHeatingStepONOFF(6, ((data[pos + 1] & bit) > 0));
                            SetLEDForSystem(data[pos + 1], bit, imgOutputHeating6);
                            break;
                        default:
                            break;
                    }
                }

                if (off) UpdateAnimation(ani, "Heater", true);
                else UpdateAnimation(ani, "Heater", false);
            }




            //value
            // pv
            double dPv = (double)Util.CalAddress.mGetConverterAddrToInt16(data, 258) * 0.1;
            // Present value at address 258 and set value at 259 are both signed tenths. The same
            // doubles feed the chart at the end.
            UpdateTextBlock(txtKeyValue1, String.Format("{0:F1}℃", dPv));

            // sv
            double dSv = (double)Util.CalAddress.mGetConverterAddrToInt16(data, 259) * 0.1;
            UpdateTextBlock(txtKeyValue2, String.Format("{0:F1}℃", dSv));

            // Both animation labels are cleared first, so a value from an earlier frame disappears
            // when no proportional output applies now.
            ani.CoolingOutput = "";
            ani.HeatingOutput = "";
            //ani 표시 output 1
            if (nCoolingDisplay == 0x01 && nCoolingStepsType == 4)
            {
                // Output 1's analog value at address 260 goes to the cooling label only when
                // output 1 is assigned to cooling and cooling is proportional. Otherwise, if
                // output 1 drives heating and heating is proportional, the value goes to the
                // heating label and overrides the heater animation, which is on when the value is
                // above 0.
                int nProportionalOut1 = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
                ani.CoolingOutput = nProportionalOut1.ToString();
                
            }
            else if (nHeatingDisplay == 0x01 && bHeatingCoolingShare)
            {
                int nProportionalOut1 = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
                ani.HeatingOutput = nProportionalOut1.ToString();
                if (nProportionalOut1 > 0)
                    UpdateAnimation(ani, "Heater", true);
                else
                    UpdateAnimation(ani, "Heater", false);
            }

            //ani 표시 output 2
            if (nCoolingDisplay == 0x02 && nCoolingStepsType == 4)
            {
                // The same rule for output 2 reads address 261. Because nCoolingDisplay and
                // nHeatingDisplay each hold one output number, at most one of the two blocks
                // writes each label.
                int nProportionalOut2 = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
                ani.CoolingOutput = nProportionalOut2.ToString();
            }
            else if (nHeatingDisplay == 0x02 && bHeatingCoolingShare)
            {
                int nProportionalOut2 = (int)Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
                ani.HeatingOutput = nProportionalOut2.ToString();
                if (nProportionalOut2 > 0)
                    UpdateAnimation(ani, "Heater", true);
                else
                    UpdateAnimation(ani, "Heater", false);
            }


            // The chart update is queued on the plotter's dispatcher, so this call returns before
            // the points are added.
            UpdateRealtimeGraph(dPv, dSv);
        }

        /// <summary>
        /// BeginInvoke returns at once. The collections bound to the plotter are changed only when
        /// the dispatcher runs UpdateRealtimeGraphCall.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new object[] { value1,value2});
        }
        /// <summary>
        /// Trims each series from the front while its oldest point is older than RealtimeGraphWidth
        /// minutes; the width is multiplied by 60 to get seconds, so 10 keeps 600 seconds. It then
        /// appends one point to each series. Exceptions are logged with their stack trace, not
        /// rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1,double value2)
        {
            // One timestamp is used for both new points so the two lines stay aligned. The
            // trimming loops compare against a fresh DateTime.Now instead.
            DateTime now = DateTime.Now;
            try
            {
                // Removing at index 0 works only because points are appended in time order. The
                // loop stops at the first point still inside the window or when the series is
                // empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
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
                // Same trimming for the set value series, so both lines cover the same time
                // window.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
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

                // If the newest point is not older than now, for example two calls in the same
                // clock tick or a clock set back, both adds are skipped. Neither series then gets
                // a duplicate or out-of-order time. Only rtgraph_col1 is checked because both
                // series are appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });

            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_TCDDC201SepV332::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Set temperature dialog with limits -30 to 150 and factor 10, matching the tenths that
        /// UpdateUI shows for address 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String strParBuffer = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strParBuffer, -30, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer;
            // For one protocol key, the tolerance dialog accepts 0 as an unused value with a lower
            // limit of 0, and passes whether recent_data[1], address 201, is currently 0. For
            // other keys the limits are 0.1 to 9.9 with no unused choice. The range text shows 0.1
            // to 9.9 in both cases.
            if(controller.ProtocolKey.Equals("TCDDC201SEPV100001SYVANIX"))
            {
                strParBuffer = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, strParBuffer,0, 9.9,true,0,Res2Str("unused"), controller.recent_data[1]==0);

            }
            else
            {
                strParBuffer  = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, strParBuffer, 0.1, 9.9);

            }
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer;
            // Same split as the cooling tolerance, for address 202 and recent_data[2].
            if (controller.ProtocolKey.Equals("TCDDC201SEPV100001SYVANIX"))
            {
                strParBuffer = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, strParBuffer, 0, 9.9, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);

            }
            else
            {
                strParBuffer = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, strParBuffer, 0.1, 9.9);

            }
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Timing dialogs accept 1 to 250 seconds at factor 1. The extra arguments offer 0
            // labelled unused, and the last one says whether recent_data at the address minus 200
            // currently holds 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 203, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"),controller.recent_data[3] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay: address 204, read back from recent_data[4].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1, strParBuffer, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[4]==0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Cooling delay: address 205, read back from recent_data[5].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 205, 1, strParBuffer, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[5] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Heating delay: address 206, read back from recent_data[6].
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 206, 1, strParBuffer, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[6] == 0);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Pump down: address 207, read back from recent_data[7].
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),  txtSetupPumpDown.Text, Res2Str("sec"), 207, 1, strParBuffer, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupAirBlowingType_Click(object sender, RoutedEventArgs e)
        {
            // List values are the raw numbers written to address 208, paired with the labels
            // UpdateUI uses for them. The current choice comes from recent_data[8].
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("manual"));
            strValues.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[8], 208, true, strValues);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Cooling step choices 0 to 4, matching the labels UpdateUI shows for address 210.
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("unused"));
            strValues.Add(1, Res2Str("step1"));
            strValues.Add(2, Res2Str("step2"));
            strValues.Add(3, Res2Str("step3"));
            strValues.Add(4, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[10], 210, true, strValues);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // The heating choices depend on the controller's current cooling step, recent_data[10]
            // for address 210, and mirror the labels UpdateUI uses. In each list the highest entry
            // is proportion. A cooling value outside 0 to 4 leaves the list empty.
            int nValue = controller.recent_data[10];
            ListValueItems strValues = new ListValueItems();
            if (nValue == 0)
            {
                strValues.Add(0, Res2Str("unused"));
                strValues.Add(1, Res2Str("step1"));
                strValues.Add(2, Res2Str("step2"));
                strValues.Add(3, Res2Str("step3"));
                strValues.Add(4, Res2Str("step4"));
                strValues.Add(5, Res2Str("step5"));
                strValues.Add(6, Res2Str("step6"));
                strValues.Add(7, Res2Str("proportion"));
            }
            else if(nValue == 1)
            {
                strValues.Add(0, Res2Str("unused"));
                strValues.Add(1, Res2Str("step1"));
                strValues.Add(2, Res2Str("step2"));
                strValues.Add(3, Res2Str("step3"));
                strValues.Add(4, Res2Str("step4"));
                strValues.Add(5, Res2Str("proportion"));
            }
            else if(nValue == 2)
            {
                strValues.Add(0, Res2Str("unused"));
                strValues.Add(1, Res2Str("step1"));
                strValues.Add(2, Res2Str("step2"));
                strValues.Add(3, Res2Str("proportion"));
            }
            else if(nValue ==3)
            {
                strValues.Add(0, Res2Str("unused"));
                strValues.Add(1, Res2Str("proportion"));
            }
            else if(nValue ==4)
            {
                strValues.Add(0, Res2Str("unused"));
                strValues.Add(1, Res2Str("step1"));
                strValues.Add(2, Res2Str("step2"));
                strValues.Add(3, Res2Str("step3"));
                strValues.Add(4, Res2Str("step4"));
                strValues.Add(5, Res2Str("step5"));
                strValues.Add(6, Res2Str("proportion"));
            }

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[11], 211, true, strValues);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            // Switching choices for address 212, with the current value from recent_data[12].
            strValues.Add(0, Res2Str("seq_op"));
            strValues.Add(1, Res2Str("integral_time"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[12], 212, true, strValues);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            // Switching choices for address 213, with the current value from recent_data[13].
            strValues.Add(0, Res2Str("seq_op"));
            strValues.Add(1, Res2Str("integral_time"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[13], 213, true, strValues);
        }

        private void btnSetupAlarmAirBlowing_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Alarm delay dialogs use addresses 223 to 229 and recent_data[23] to [29], each with
            // 1 to 250 seconds and 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAlarmAirBlowing.Text, Res2Str("sec"), 223, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"),controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupAlarmComp.Text, Res2Str("sec"), 224, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupAlarmHeating.Text, Res2Str("sec"), 225, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupAlarmWaterLeak.Text, Res2Str("sec"), 226, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmReversePhrase_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_rp"), txtSetupAlarmReversePhrase.Text, Res2Str("sec"), 227, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[27] == 0);
        }

        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupAlarmHalon.Text, Res2Str("sec"), 228, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupAlarmRemote.Text, Res2Str("sec"), 229, 1, strParBuffer, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            // Temperature alarm dialogs offer -301 as the unused value, the same marker UpdateUI
            // turns into the unused text. The last argument compares recent_data[36] with that
            // marker.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupAlarmLowTemper.Text, "℃", 236, 10, strParBuffer, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[36] == -301);
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupAlarmHighTemper.Text, "℃", 237, 10, strParBuffer, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[37] == -301);
        }

        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            String strParBuffer = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // Sensor correction goes through ParameterSetupControllerValue with limits -20 to 20
            // and factor 10.
            ParameterSetupControllerValue(Res2Str("control_correct"), txtSetupSensorCal1.Text, "℃", 232, 10, strParBuffer, -20, 20);
        }

        private void btnSetupRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            String strParBuffer = String.Format("{0} : -50~100℃", Res2Str("range"));
            // Record limits use factor 1 and -50 to 100, matching their whole-degree display.
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupRecordUpperLimit.Text, "℃", 233, 1, strParBuffer, -50, 100);
        }

        private void btnSetupRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : -50~100℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupRecordLowerLimit.Text, "℃", 234, 1, strParBuffer, -50, 100);
        }

        private void btnSetupProportionalOut1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("cooling"));
            strValues.Add(1, Res2Str("heating"));
            strValues.Add(2, Res2Str("record"));

            // Choosing cooling or heating here changes which output UpdateUI links to the
            // animation's output labels.
            SetupControllerListValue(Res2Str("prop1_out"), controller.recent_data[38], 238, true, strValues);
        }

        private void btnSetupProportionalOut2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("cooling"));
            strValues.Add(1, Res2Str("heating"));
            strValues.Add(2, Res2Str("record"));

            SetupControllerListValue(Res2Str("prop2_out"), controller.recent_data[39], 239, true, strValues);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown
            // instead.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Requests a forced power change for address 247, passing the current power word from
            // recent_data[47].
            SetupChangeForcedPowerControl(247, (ushort)controller.recent_data[47], 1);
        }

        /// <summary>
        /// Resets the listed setup texts, contact labels and counters to empty and the power image
        /// to state 0. It turns the listed output and warning LEDs off by passing a zero value and
        /// zero mask. Fields not listed here, such as the monitoring values, the operation mode and
        /// the later warning images, keep their last content.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupAirBlowingType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupAlarmAirBlowing, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmHeating, "");
            UpdateTextBlock(txtSetupAlarmWaterLeak, "");
            UpdateTextBlock(txtSetupAlarmReversePhrase, "");
            UpdateTextBlock(txtSetupAlarmHalon, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupSensorCal1, "");
            UpdateTextBlock(txtSetupRecordUpperLimit, "");
            UpdateTextBlock(txtSetupRecordLowerLimit, "");
            UpdateTextBlock(txtSetupProportionalOut1, "");
            UpdateTextBlock(txtSetupProportionalOut2, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
            UpdateTextBlock(txtHeating6AccumTime, "");
            UpdateTextBlock(txtCooling1AccumTime, "");
            UpdateTextBlock(txtCooling2AccumTime, "");
            UpdateTextBlock(txtCooling3AccumTime, "");
            UpdateTextBlock(txtCPAirBlower, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPHeater, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, 0x00, imgOutputCooling1);
            SetLEDForSystem(0x00, 0x00, imgOutputCooling2);
            SetLEDForSystem(0x00, 0x00, imgOutputCooling3);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating1);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating3);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating4);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating5);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating6);
            SetLEDForSystem(0x00, 0x00, imgOutputAlarm);
            SetLEDForWarning(0x00, 0x00, imgWarnAirBlower);
            SetLEDForWarning(0x00, 0x00, imgWarnComp1);
            SetLEDForWarning(0x00, 0x00, imgWarnComp2);
            SetLEDForWarning(0x00, 0x00, imgWarnComp3);
            SetLEDForWarning(0x00, 0x00, imgWarnHeater);
            SetLEDForWarning(0x00, 0x00, imgWarnRP);
            SetLEDForWarning(0x00, 0x00, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x00, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x00, imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x00, imgWarnHighTemper);
        }

        private void btnSetupOpMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("cooling"));
            strValues.Add(1, Res2Str("heating"));
            strValues.Add(2, Res2Str("constant_temp"));

            // This list handler passes the sender instead of a title string. Choices 0 to 2 target
            // address 245, with the current value from recent_data[45].
            SetupControllerListValue(sender, controller.recent_data[45], 245, false, strValues);
        }

        private void btnSetupMonitoringSensorUsing_Click(object sender, RoutedEventArgs e)
        {
            UInt16 nAddr = 241;
            int nBitPos = 0x02;
            // Tests bit 0x02 of recent_data[41], the same bit UpdateUI shows as used. The negated
            // result goes to SetupBitControl together with the used and unused labels.
            Boolean unused = (controller.recent_data[nAddr - 200] & nBitPos) > 0;

            SetupBitControl(Res2Str("monitoring_temper_sensor"), nAddr, nBitPos, !unused, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSetupAlarmMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems strValues = new ListValueItems();

            strValues.Add(0, Res2Str("alarm_occurred"));
            strValues.Add(1, Res2Str("equipment_shutdown"));

            // Alarm monitoring choices for address 244, with the current value from
            // recent_data[44].
            SetupControllerListValue(sender, controller.recent_data[44], 244, true, strValues);

        }

        private void btnSetupLowMonitorTemp_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            // Monitoring limit dialogs use -301 as the unused value, matching UpdateUI's display
            // for addresses 242 and 243.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_monitor_temp"), txtSetupLowMonitorTemp.Text, "℃", 242, 10, strParBuffer, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[42] == -301);
        }

        private void btnSetupHighMonitorTemp_Click(object sender, RoutedEventArgs e)
        {
            string strParBuffer = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_monitor_temp"), txtSetupHighMonitorTemp.Text, "℃", 243, 10, strParBuffer, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[43] == -301);
        }

        private void btnSetupMonitoringTempCal_Click(object sender, RoutedEventArgs e)
        {
            String strParBuffer = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // Monitoring sensor correction, limits -20 to 20 at factor 10, with the sender passed
            // in place of a title.
            ParameterSetupControllerValue(sender, txtSetupMonitoringTempCal.Text, "℃", 240, 10, strParBuffer, -20, 20);
        }
    }
}
