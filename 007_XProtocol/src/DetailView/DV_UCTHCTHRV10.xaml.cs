/*
 * Shows one controller's detail page. UpdateUI decodes a raw byte frame into setup values, alarm
 * and output LEDs, equipment animations and current readings, then feeds two of those readings to
 * a scrolling line chart. Init builds that chart from two ObservableCollections, which
 * UpdateRealtimeGraphCall later trims and appends to on the plotter's dispatcher. Click handlers
 * open setup editors for single registers, passing the register address, scale, range and, where
 * needed, the controller's last value from recent_data at index address minus 200. InitializeUI
 * blanks the LEDs and text blocks, and Init needs the XAML elements that InitializeComponent
 * creates.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Common;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XControls;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCTHCTHRV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCTHCTHRV10 : BaseDetailView, IDetailView
    {
        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall, so UpdateRealtimeGraph can queue that
        /// method through Dispatcher.BeginInvoke with two boxed doubles.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Builds the view and its chart but does not assign controller or the header text.
        /// </summary>
        public DV_UCTHCTHRV10()
        {
            // InitializeComponent creates the XAML-named elements, so it has to run before Init
            // touches realtimePlotter.
            InitializeComponent();
            Init();
        }

        public DV_UCTHCTHRV10(Controller ctrl, string controllerName)
        {
            // Runs first so that txtDetailController exists before its text is set.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // Assigned before Init; the click handlers below read controller.recent_data for the
            // current values of the settings they edit.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Index 0 colours the rtgraph_col1 series and index 1 the rtgraph_col2 series.
        /// </summary>
        Color[] graph_colors = new Color[2] { Color.FromRgb(255, 161, 0), Color.FromRgb(0, 161, 255) };
        /// <summary>
        /// Time-stamped points for the first plotted line. UpdateRealtimeGraphCall drops old points
        /// from the front and appends new ones at the end, so the collection stays in time order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the second line, added in step with rtgraph_col1 with the same timestamp, so
        /// both collections hold matching dates.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Creates the two point collections and registers each one as a line on realtimePlotter.
        /// The collections are kept in fields because UpdateRealtimeGraphCall later appends the
        /// live points to these same instances.
        /// </summary>
        private void Init()
        {
            // realtime graph
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            
            // First series: the ℃ reading that UpdateUI passes as value1, drawn at thickness 2 and
            // labelled with the localized temper resource.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1), 
                graph_colors[0],	// color
                2,					// thickness
                Res2Str("temper")   // description 
                );
            // Second series: value2, the reading UpdateUI formats with %, labelled with the humi
            // resource.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col2),
                graph_colors[1],	// color
                2,					// thickness
                Res2Str("humi")   // description 
                );

            // Moves the chart legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection for the chart. X is the item's Date converted through dateAxis,
        /// so points line up with the date axis, and Y is Rate used as it is.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // ConvertToDouble applies the axis's own date-to-number mapping, which keeps the
            // plotted positions consistent with the axis labels.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// Decodes one data frame and refreshes the whole page. Most settings follow one pattern:
        /// map a register number to a byte offset with mGetConverterAddressPos, read a signed or
        /// unsigned 16-bit value there, format it with its unit and push it to a text block. A null
        /// or empty frame returns at once, and the page keeps its previous contents.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // sdata holds the signed fields (temperatures, tolerances, offsets, limits) and udata
            // the unsigned ones (delays, counts, selections). str_value is reused by every field.
            short sdata;
            ushort udata;
            String str_value;
            // sv and hv start at 0 but are overwritten from registers 274 and 275 before the chart
            // update at the end.
            double sv = 0, hv = 0;
            int ln;

            #region Setup Temperature
            // Tenths scaling: a raw 235 at register 200 gives 23.5, shown as "23.5℃", and a raw
            // -15 gives "-1.5℃". F1 always keeps one decimal.
            ln = CalAddress.mGetConverterAddressPos(200);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0:F1}℃", sdata * 0.1);
            this.UpdateTextBlock(txtSetupTemper, str_value);

            ln = CalAddress.mGetConverterAddressPos(201);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0:F1}%", sdata * 0.1);
            this.UpdateTextBlock(txtSetupHumi, str_value);

            ln = CalAddress.mGetConverterAddressPos(202);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0:F1}℃", sdata * 0.1);
            this.UpdateTextBlock(txtSetupCoolingTolerance, str_value);

            ln = CalAddress.mGetConverterAddressPos(203);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            // Zero is the off marker for this tolerance, so the field shows the localized unused
            // text instead of 0.0℃.
            if (sdata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0:F1}℃", sdata * 0.1);
            this.UpdateTextBlock(txtSetupHeatingTolerance, str_value);

            ln = CalAddress.mGetConverterAddressPos(204);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            if (sdata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0:F1}%", sdata * 0.1);
            this.UpdateTextBlock(txtSetupHumiTolerance, str_value);

            ln = CalAddress.mGetConverterAddressPos(205);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            if (sdata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0:F1}%", sdata * 0.1);
            this.UpdateTextBlock(txtSetupDehumiTolerance, str_value);

            ln = CalAddress.mGetConverterAddressPos(206);
            // Delay fields are unsigned whole seconds: a raw 30 shows "30초", and 0 shows the
            // unused text.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupOutageRecovery, str_value);

            ln = CalAddress.mGetConverterAddressPos(207);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupStopDelay, str_value);

            ln = CalAddress.mGetConverterAddressPos(208);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupCoolingDelay, str_value);

            ln = CalAddress.mGetConverterAddressPos(209);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupCompDelay, str_value);

            ln = CalAddress.mGetConverterAddressPos(210);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            // Read as signed because -1 is a separate setting. -1 shows LP, 0 shows unused, and
            // any other value shows that many seconds, so 120 gives "120초". btnSetupPumpDown_Click
            // offers the same two special values.
            if (sdata == -1)
                str_value = "LP";
            else if (sdata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", sdata);
            this.UpdateTextBlock(txtSetupPumpDown, str_value);

            ln = CalAddress.mGetConverterAddressPos(211);
            // Selection code 0, 1 or 2 picks one of three labels; btnSetupAirblowType_Click's list
            // uses the same codes.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("manual");
            else if (udata == 1)
                str_value = Res2Str("auto");
            else if (udata == 2)
                str_value = "교반";
            this.UpdateTextBlock(txtSetupAirblowType, str_value);

            ln = CalAddress.mGetConverterAddressPos(212);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // No off marker here, so zero shows as "0초".
            str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAgitationRun, str_value);

            ln = CalAddress.mGetConverterAddressPos(213);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAgitationStop, str_value);

            ln = CalAddress.mGetConverterAddressPos(215);
            // Alarm handling mode, codes 0 and 1, matching the two items in
            // btnSetupAlarmType_Click.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = "전체정지";
            else if (udata == 1)
                str_value = "개별정지";
            this.UpdateTextBlock(txtSetupAlarmType, str_value);

            ln = CalAddress.mGetConverterAddressPos(216);
            // The DI5 selection fills two places: the DI5 field and the title of an alarm-time
            // row, which gets a fixed suffix appended. Changing this input's type therefore
            // relabels that alarm row as well.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("defrost");
            else if (udata == 1)
                str_value = "OP";
            this.UpdateTextBlock(txtSetupAlarmDefrostTitle, str_value + "경보시간");
            this.UpdateTextBlock(txtSetupDI5, str_value);

            ln = CalAddress.mGetConverterAddressPos(217);
            // DI6 uses the same two-target pattern; its label also titles the reverse alarm-time
            // row.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = "역상";
            else if (udata == 1)
                str_value = "과냉";
            this.UpdateTextBlock(txtSetupAlarmReverseTitle, str_value + "경보시간");
            this.UpdateTextBlock(txtSetupDI6, str_value);

            ln = CalAddress.mGetConverterAddressPos(218);
            // DI7 does the same and retitles the INT alarm-time row.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = "INT";
            else if (udata == 1)
                str_value = "도어";
            this.UpdateTextBlock(txtSetupAlarmINTTitle, str_value + "경보시간");
            this.UpdateTextBlock(txtSetupDI7, str_value);

            ln = CalAddress.mGetConverterAddressPos(219);
            // Code 0 collapses row rdAO1 to 0 pixels, which hides the live AO1 line. Codes 1 to 6
            // restore the 45-pixel height and copy the label into txtCurAO1Name. txtSetupAO1 gets
            // the label in both cases.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
            {
                str_value = Res2Str("unused");
                SetRowDefinitionHeight(rdAO1, 0, GridUnitType.Pixel);
            }
            else
            {
                // Codes 1 to 6 match the numbers in btnSetupAO1_Click's list; code 3, for example,
                // shows the localized cooling text.
                switch (udata)
                {
                    case 1:
                        str_value = Res2Str("temper");
                        break;
                    case 2:
                        str_value = Res2Str("humi");
                        break;
                    case 3:
                        str_value = Res2Str("cooling");
                        break;
                    case 4:
                        str_value = Res2Str("heating");
                        break;
                    case 5:
                        str_value = Res2Str("humidify");
                        break;
                    case 6:
                        str_value = "제습";
                        break;
                }
                SetRowDefinitionHeight(rdAO1, 45, GridUnitType.Pixel);
                UpdateTextBlock(txtCurAO1Name, str_value);
            }
            this.UpdateTextBlock(txtSetupAO1, str_value);

            ln = CalAddress.mGetConverterAddressPos(220);
            // AO2 uses the same codes and row collapse as AO1, applied to rdAO2 and txtCurAO2Name.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
            {
                str_value = Res2Str("unused");
                SetRowDefinitionHeight(rdAO2, 0, GridUnitType.Pixel);
            }
            else
            {
                switch (udata)
                {
                    case 1:
                        str_value = Res2Str("temper");
                        break;
                    case 2:
                        str_value = Res2Str("humi");
                        break;
                    case 3:
                        str_value = Res2Str("cooling");
                        break;
                    case 4:
                        str_value = Res2Str("heating");
                        break;
                    case 5:
                        str_value = Res2Str("humidify");
                        break;
                    case 6:
                        str_value = "제습";
                        break;
                }
                SetRowDefinitionHeight(rdAO2, 45, GridUnitType.Pixel);
                UpdateTextBlock(txtCurAO2Name, str_value);
            }
            this.UpdateTextBlock(txtSetupAO2, str_value);

            ln = CalAddress.mGetConverterAddressPos(221);
            // AO3 repeats the pattern with rdAO3 and txtCurAO3Name.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
            {
                str_value = Res2Str("unused");
                SetRowDefinitionHeight(rdAO3, 0, GridUnitType.Pixel);
            }
            else
            {
                switch (udata)
                {
                    case 1:
                        str_value = Res2Str("temper");
                        break;
                    case 2:
                        str_value = Res2Str("humi");
                        break;
                    case 3:
                        str_value = Res2Str("cooling");
                        break;
                    case 4:
                        str_value = Res2Str("heating");
                        break;
                    case 5:
                        str_value = Res2Str("humidify");
                        break;
                    case 6:
                        str_value = "제습";
                        break;
                }
                SetRowDefinitionHeight(rdAO3, 45, GridUnitType.Pixel);
                UpdateTextBlock(txtCurAO3Name, str_value);
            }
            this.UpdateTextBlock(txtSetupAO3, str_value);

            ln = CalAddress.mGetConverterAddressPos(223);
            // A 0/1 flag shown as unused or used, the same pair that btnSetupHotGasPumpdown_Click
            // offers.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else if (udata == 1)
                str_value = Res2Str("used");
            this.UpdateTextBlock(txtSetupHotGasPumpdown, str_value);

            ln = CalAddress.mGetConverterAddressPos(225);
            // The alarm delays in registers 225 to 234 share one rule: 0 means unused, and any
            // other value is whole seconds.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmAirblow, str_value);

            ln = CalAddress.mGetConverterAddressPos(226);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmComp, str_value);

            ln = CalAddress.mGetConverterAddressPos(227);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmLP, str_value);

            ln = CalAddress.mGetConverterAddressPos(228);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmHP, str_value);

            ln = CalAddress.mGetConverterAddressPos(229);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmDefrost, str_value);

            ln = CalAddress.mGetConverterAddressPos(230);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmReverse, str_value);

            ln = CalAddress.mGetConverterAddressPos(231);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmINT, str_value);

            ln = CalAddress.mGetConverterAddressPos(232);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmHumi, str_value);

            ln = CalAddress.mGetConverterAddressPos(233);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmDehumi, str_value);

            ln = CalAddress.mGetConverterAddressPos(234);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupAlarmRemote, str_value);

            ln = CalAddress.mGetConverterAddressPos(235);
            // Defrost method code 0 to 3, where 0 also means unused, as in
            // btnSetupDefrostType_Click.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else if (udata == 1)
                str_value = Res2Str("heater");
            else if (udata == 2)
                str_value = Res2Str("natural");
            else if (udata == 3)
                str_value = "핫가스";
            this.UpdateTextBlock(txtSetupDefrostType, str_value);

            ln = CalAddress.mGetConverterAddressPos(236);
            // Defrost start condition, codes 0 to 2, matching btnSetupDefrostRun_Click.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("cycle");
            else if (udata == 1)
                str_value = "콤프적산";
            else if (udata == 2)
                str_value = "입력";
            this.UpdateTextBlock(txtSetupDefrostRun, str_value);

            ln = CalAddress.mGetConverterAddressPos(237);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // Cleared first, so any nonzero code leaves the field blank; only 0 gets the hours
            // label.
            str_value = string.Empty;
            if (udata == 0)
                str_value = Res2Str("hours");
            this.UpdateTextBlock(txtSetupDefrostStop, str_value);

            ln = CalAddress.mGetConverterAddressPos(238);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // Whole hours with no off marker: a raw 6 shows "6시간".
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtSetupDefrostCycle, str_value);

            ln = CalAddress.mGetConverterAddressPos(239);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // Defrost duration in whole minutes, also with no off marker.
            str_value = String.Format("{0}분", udata);
            this.UpdateTextBlock(txtSetupDefrostTime, str_value);

            ln = CalAddress.mGetConverterAddressPos(242);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupDefrostNAirblowDelay, str_value);

            ln = CalAddress.mGetConverterAddressPos(243);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtSetupDefrostNCoolingDelay, str_value);

            ln = CalAddress.mGetConverterAddressPos(244);
            // Minutes rather than seconds, matching the minute unit that
            // btnSetupDefrostNHighTemper_Click uses; 0 is unused.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}분", udata);
            this.UpdateTextBlock(txtSetupDefrostNHighTemper, str_value);

            ln = CalAddress.mGetConverterAddressPos(245);
            // Calibration offsets are signed tenths, so a raw -12 shows "-1.2℃"; the matching
            // setup handler allows -9.9 to 9.9.
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0:F1}℃", sdata * 0.1);
            this.UpdateTextBlock(txtSetupTemperCal, str_value);

            ln = CalAddress.mGetConverterAddressPos(246);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0:F1}%", sdata * 0.1);
            this.UpdateTextBlock(txtSetupHumiCal, str_value);

            ln = CalAddress.mGetConverterAddressPos(247);
            // The limits are whole degrees with no 0.1 scaling, so a raw -20 shows "-20℃";
            // btnSetupTemperLowerLimit_Click passes scale 1 to match.
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0}℃", sdata);
            this.UpdateTextBlock(txtSetupTemperLowerLimit, str_value);

            ln = CalAddress.mGetConverterAddressPos(248);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0}℃", sdata);
            this.UpdateTextBlock(txtSetupTemperUpperLimit, str_value);

            ln = CalAddress.mGetConverterAddressPos(249);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0}%", sdata);
            this.UpdateTextBlock(txtSetupHumidLowerLimit, str_value);

            ln = CalAddress.mGetConverterAddressPos(250);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            str_value = String.Format("{0}%", sdata);
            this.UpdateTextBlock(txtSetupHumidUpperLimit, str_value);

            ln = CalAddress.mGetConverterAddressPos(251);
            // -51 is one below the -50 minimum that btnSetupAlarmLowTemper_Click allows, and it
            // marks the alarm unused; any other value prints as whole degrees.
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            if (sdata == -51)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}℃", sdata);
            this.UpdateTextBlock(txtSetupAlarmLowTemper, str_value);

            ln = CalAddress.mGetConverterAddressPos(252);
            sdata = CalAddress.mGetConverterByteToInt16(data, ln);
            if (sdata == -51)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}℃", sdata);
            this.UpdateTextBlock(txtSetupAlarmHighTemper, str_value);

            ln = CalAddress.mGetConverterAddressPos(253);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // An event count: 0 is unused, otherwise a raw 5 shows "5회".
            if (udata == 0)
                str_value = Res2Str("unused");
            else
                str_value = String.Format("{0}회", udata);
            this.UpdateTextBlock(txtSetupAlarmLPUnstable, str_value);

            ln = CalAddress.mGetConverterAddressPos(254);
            // The accumulated run times in registers 254 to 258 are plain unsigned hours with no
            // off marker, so the largest value that can show is 65535.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtAirblowAccumTime, str_value);

            ln = CalAddress.mGetConverterAddressPos(255);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtCompAccumTime, str_value);

            ln = CalAddress.mGetConverterAddressPos(256);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtDefrostAccumTime, str_value);

            ln = CalAddress.mGetConverterAddressPos(257);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtHumiAccumTime, str_value);

            ln = CalAddress.mGetConverterAddressPos(258);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간", udata);
            this.UpdateTextBlock(txtDehumiAccumTime, str_value);
            #endregion

            //'A124:'S124 warning, system
            SetImagePowerButton(imgPower, data[122], 1);
            // Together with the power button above, byte 122 is a bit field read directly from the
            // frame rather than through mGetConverterAddressPos. Bit 1 drives power, bit 2 forced
            // defrost, and bits 4, 8, 16 and 32 the four system LEDs. A value of 0x05 sets power
            // and cooling only.
            SetImageDefrostButton(imgForcedDefrost, data[122], 2);
            SetLEDForSystem(data[122], 4, imgSystemCooling);
            SetLEDForSystem(data[122], 8, imgSystemHeating);
            SetLEDForSystem(data[122], 16, imgSystemHumi);
            SetLEDForSystem(data[122], 32, imgSystemDehumi);

            // The warning LEDs come from three raw bytes: byte 124 uses all eight bits, byte 123
            // bits 1, 2, 64 and 128, and byte 126 bits 1, 2 and 4. Each call tests one mask
            // against its byte, so data[124] = 0x0C sets LP and HP.
            SetLEDForWarning(data[124], 1, imgWarnAirblow); 
			SetLEDForWarning(data[124], 2, imgWarnComp);
           	SetLEDForWarning(data[124], 4, imgWarnLP);
            SetLEDForWarning(data[124], 8, imgWarnHP); 
			SetLEDForWarning(data[124],16, imgWarnOP); 
			SetLEDForWarning(data[124],32, imgWarnReverse);
            SetLEDForWarning(data[124], 64, imgWarnSuperCooling); 	
			SetLEDForWarning(data[124], 128, imgWarnINT);
            SetLEDForWarning(data[123], 1, imgWarnDefrost);
            SetLEDForWarning(data[123], 2, imgWarnComSensor);
            SetLEDForWarning(data[123], 64, imgWarnHighTemper);
			SetLEDForWarning(data[123],128, imgWarnLowTemper);
			SetLEDForWarning(data[126], 1, imgWarnLPUnsatble);
			SetLEDForWarning(data[126], 2, imgWarnHumi);	
			SetLEDForWarning(data[126], 4, imgWarnDehumi);

            //'A143:'S143 Ouput
            SetLEDForSystem(data[142], 1, imgOutputAirblower);
			// Together with the airblower LED above, byte 142 holds one bit per output. The same
			// byte drives the animation below, so the output LEDs and the drawing are taken from
			// one value.
			SetLEDForSystem(data[142], 2, imgOutputSol);
			SetLEDForSystem(data[142], 4, imgOutputComp);
			SetLEDForSystem(data[142], 8, imgOutputDoor);	
			SetLEDForSystem(data[142], 16, imgOutputHeater);
			SetLEDForSystem(data[142], 32, imgOutputDefrost);
			SetLEDForSystem(data[142], 64, imgOutputHumi);	
			SetLEDForSystem(data[142],128, imgOutputDehumi);

            // Animation states come from the output bits. For example, data[142] = 0x06 (bits 2
            // and 4) turns on SolenoidValve, Compressor, Condensor and Pipe, while Evaporator,
            // Defrost and Door stay off.
            if ((data[142] & 1) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // Defrost animates when either bit 16 or bit 32 is set, the same bits as the heater
            // and defrost output LEDs.
            if ((data[142] & 32) > 0 || (data[142] & 16) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
            if ((data[142] & 2) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);
            // Compressor and Condensor switch together on bit 4.
            if ((data[142] & 4) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            // Pipe runs whenever the solenoid bit or the compressor bit is set.
            if ((data[142] & 2) > 0 || (data[142] & 4) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
            if ((data[142] & 8) > 0)
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);
            
            //'A260:'S260 Current Sens 
            ln = CalAddress.mGetConverterAddressPos(274);
            // The current readings are signed tenths. Register 274 goes into sv and is shown with
            // %, and register 275 goes into hv and is shown with ℃; a raw 215 at 275 gives hv =
            // 21.5 and "21.5℃".
            sv = CalAddress.mGetConverterByteToInt16(data, ln) * 0.1;
            str_value = String.Format("{0:F1}%", sv);
            this.UpdateTextBlock(curHumi, str_value);

            ln = CalAddress.mGetConverterAddressPos(275);
            hv = CalAddress.mGetConverterByteToInt16(data, ln) * 0.1;
            str_value = String.Format("{0:F1}℃", hv);
            this.UpdateTextBlock(curTemper, str_value);

            ln = CalAddress.mGetConverterAddressPos(276);
            // AO output levels are unsigned whole percent.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}%", udata);
            this.UpdateTextBlock(curAO1, str_value);

            ln = CalAddress.mGetConverterAddressPos(277);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}%", udata);
            this.UpdateTextBlock(curAO2, str_value);

            ln = CalAddress.mGetConverterAddressPos(278);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}%", udata);
            this.UpdateTextBlock(curAO3, str_value);

            ln = CalAddress.mGetConverterAddressPos(280);
            // Two registers build one string: register 280 gives minutes with a trailing space,
            // then register 281's seconds are appended. Values 3 and 15 give "3분 15초", and the
            // text is pushed only after both are read.
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}분 ", udata);        

            ln = CalAddress.mGetConverterAddressPos(281);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value += String.Format("{0}초", udata);   
            UpdateTextBlock(txtDefrostRunRemainTime, str_value);  //'A264, A265


            ln = CalAddress.mGetConverterAddressPos(282);
            // Registers 282 (hours) and 283 (minutes) are joined the same way, so 2 and 40 give
            // "2시간 40분".
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}시간 ", udata);  

            ln = CalAddress.mGetConverterAddressPos(283);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value += String.Format("{0}분", udata);  
            UpdateTextBlock(txtDefrostRemainTime, str_value);  //'A266, A267
                           
            ln = CalAddress.mGetConverterAddressPos(284);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            // Any nonzero value shows the remote-stop indicator, and 0 hides it.
            if (udata == 0)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);

            ln = CalAddress.mGetConverterAddressPos(285);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtOutageRemainTime, str_value); //'A268

            ln = CalAddress.mGetConverterAddressPos(286);
            udata = CalAddress.mGetConverterByteToUInt16(data, ln);
            str_value = String.Format("{0}초", udata);
            this.UpdateTextBlock(txtStopDelayRemainTime, str_value); //'A269

            // value1 is hv, the ℃ reading, and goes to rtgraph_col1; value2 is sv, the % reading,
            // and goes to rtgraph_col2. Swapping them would put each reading under the other's
            // legend label.
            UpdateRealtimeGraph(hv, sv);
        }

        /// <summary>
        /// Queues the chart update on realtimePlotter's dispatcher with BeginInvoke and returns
        /// without waiting. The collections behind the chart are therefore changed on that
        /// dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new object[] { value1, value2}
                );
        }

        /// <summary>
        /// Trims points older than the configured window from both series, then appends one point
        /// per series stamped with the same time. Exceptions are logged and swallowed, so a failed
        /// update loses only that sample.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Taken once so both new points share one timestamp.
            DateTime dt = DateTime.Now;	// 동기화 추가(25.04.2018)

            try
            {
                // 기 데이터 출력 시간 제한
                RealtimeGraphItem ri;
                // 1) rtg_col1
                while (true)
                {
                    // Removes points from the front while the oldest one is older than
                    // RealtimeGraphWidth minutes; with a width of 10, points more than 600 seconds
                    // old are removed. Points are appended in time order, so the first point
                    // inside the window ends the scan.
                    if (rtgraph_col1.Count > 0)
                    {
                        ri = rtgraph_col1[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                // 2) rtg_col2
                while (true)
                {
                    // The second series is trimmed the same way in its own loop against the same
                    // window.
                    if (rtgraph_col2.Count > 0)
                    {
                        ri = rtgraph_col2[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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

                // 이전 시간의 데이터가 들어왔다면... Skip!!! 

                if (rtgraph_col1.Count > 0)
                {
                    // Only rtgraph_col1's last date is checked, because both series are appended
                    // together with the same dt, so its last point stands for both. If dt is not
                    // later than that point (same clock tick, or the clock moved back), neither
                    // series is appended, which keeps the dates strictly increasing.
                    ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= ri.Date) return;
                }

                // Both points are added back to back, so the series keep equal lengths.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace with the class and method prefix; nothing is
                // rethrown.
                Logging.PrintLog("DV_UCTHCTHRV10::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        // =============================== Setup 창 연결 =============================== 

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown and
            // the handler returns.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Passes register 259, the last value held at recent_data[59] (address minus 200) and
            // mask 1, the same bit that UpdateUI tests in byte 122 for imgPower.
            SetupChangePowerValue(259, (ushort)controller.recent_data[59],1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Uses the same register and current value as the power button but mask 2, the bit
            // that UpdateUI reads for imgForcedDefrost.
            SetupChangeDefrostValue(259, (ushort)controller.recent_data[59], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 pairs with the 0.1 scaling UpdateUI applies to register 200, and the range
            // text and the -50/150 limits state the same bounds.
            SetupControllerValue(sender, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Optional fields pass their off value (0) with its unused label, plus whether the
            // controller's value at recent_data[3], which is register 203, currently equals it.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 203, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[3] == 0));
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 201, 10, "0~100.0%", 0, 100);
        }

        private void btnSetupHumiTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 204, 10, "범위:0.1~9.9%", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnSetupDehumiTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 205, 10, "범위:0.1~9.9%", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Second-based delays use scale 1 and pass true where the tenths fields pass false.
            // The allowed range is 1 to 250, with 0 kept for unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[7] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[8] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[9] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Two special values, 0 for unused and -1 for LP, matching UpdateUI's decoding of
            // register 210; other values must fall in the 1 to 250 second range.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250, true, items, controller.recent_data[10]);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 2 match the three labels that UpdateUI shows for register 211;
            // recent_data[11] supplies the current selection.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            // Agitation run time in plain seconds, with no unused marker.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 212, 1, "1~60초", 0, 60);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 213, 1, "1~60초", 0, 60);
        }

        private void btnSetupAlarmType_Click(object sender, RoutedEventArgs e)
        {
            // Two stop modes, codes 0 and 1, for register 215.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            // Changing register 216 also changes the title UpdateUI writes on the defrost
            // alarm-time row.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("defrost"));
            items.Add(1, "OP");
            SetupControllerListValue(sender, controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // Choices for register 217; UpdateUI reuses the chosen label on the reverse alarm row.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, Res2Str("supercooling"));
            SetupControllerListValue(sender, controller.recent_data[17], 217, true, items);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            // Choices for register 218; the label also titles the INT alarm row.
            ListValueItems items = new ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("door"));
            SetupControllerListValue(sender, controller.recent_data[18], 218, true, items);
        }

        private void btnSetupAlarmAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[25] == 0));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[26] == 0));
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            // The LP alarm delay is the only alarm delay here allowed up to 600 seconds; the
            // others stop at 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 227, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[27] == 0));
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 228, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[28] == 0));
        }

        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 229, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[29] == 0));
        }

        private void btnSetupAlarmReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 230, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[30] == 0));
        }

        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 231, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[31] == 0));
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 232, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 233, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 234, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[34] == 0));
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Unused is -51 here rather than 0, because 0℃ is a valid alarm point within -50 to
            // 150. The matched flag compares recent_data[51] with -51.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 251, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (controller.recent_data[51] == -51));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 252, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (controller.recent_data[52] == -51));
        }

        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // A count from 1 to 20, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "회", 253, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Four defrost methods for register 235, with 0 also meaning unused.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[35], 235, true, items);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // Three start conditions for register 236, codes 0 to 2.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_run_time"));
            items.Add(2, "입력");
            SetupControllerListValue(sender, controller.recent_data[36], 236, true, items);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle in hours, 1 to 24, at scale 1.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, 1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 239, 1, "1~60분", 1, 60);
        }

        private void btnSetupDefrostNAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // The post-defrost delays allow up to 360 seconds, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 242, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[42] == 0));
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 243, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[43] == 0));
        }

        private void btnSetupDefrostNHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Minute-based, 1 to 240, with 0 as unused; UpdateUI prints this register in minutes.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 244, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[44] == 0));
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Signed tenths: scale 10 with limits -9.9 to 9.9, matching the 0.1 scaling that
            // UpdateUI applies to register 245.
            ParameterSetupControllerValue(sender, "℃", 245, 10, "-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 246, 10, "-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupHotGasPumpdown_Click(object sender, RoutedEventArgs e)
        {
            // A simple 0/1 flag for register 223.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[23], 223, true, items);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            // The same seven codes that UpdateUI decodes for register 219. Choosing 0 makes the
            // next UpdateUI collapse the AO1 live row.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "온도레코드");
            items.Add(2, "습도레코드");
            items.Add(3, Res2Str("cooling"));
            items.Add(4, Res2Str("heating"));
            items.Add(5, Res2Str("humidify"));
            items.Add(6, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[19], 219, true, items);
        }


        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            // The same list for AO2 at register 220, with the current value from recent_data[20].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "온도레코드");
            items.Add(2, "습도레코드");
            items.Add(3, Res2Str("cooling"));
            items.Add(4, Res2Str("heating"));
            items.Add(5, Res2Str("humidify"));
            items.Add(6, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[20], 220, true, items);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            // The same list for AO3 at register 221, with the current value from recent_data[21].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "온도레코드");
            items.Add(2, "습도레코드");
            items.Add(3, Res2Str("cooling"));
            items.Add(4, Res2Str("heating"));
            items.Add(5, Res2Str("humidify"));
            items.Add(6, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
        }

        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Whole degrees, scale 1, from -50 to 100, because UpdateUI shows register 247 without
            // tenths.
            ParameterSetupControllerValue(sender, "℃", 247, 1, "-50~100℃", -50, 100);
        }

        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 248, 1, "-50~100℃", -50, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits are whole percent from 0 to 100 at scale 1.
            ParameterSetupControllerValue(sender, "%", 249, 1, "0~100%", 0, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 250, 1, "0~100%", 0, 100);
        }

        /// <summary>
        /// Returns the page to a blank state. Every LED helper is called with value 0 and mask 0,
        /// and each text block listed is emptied, including the controller name, until the next
        /// UpdateUI fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemDehumi);
            SetLEDForSystem(0, 0, imgOutputAirblower);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputSol);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputDehumi);
            SetLEDForSystem(0, 0, imgWarnAirblow);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnSuperCooling);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnComSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLPUnsatble);
            SetLEDForSystem(0, 0, imgWarnHumi);
            SetLEDForSystem(0, 0, imgWarnDehumi);

            // Text blocks are set to an empty string rather than a unit-only string, so no stale
            // value or unit stays visible.
            UpdateTextBlock(txtAirblowAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");
            UpdateTextBlock(txtDefrostRemainTime, "");
            UpdateTextBlock(txtDefrostRunRemainTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
            UpdateTextBlock(txtDetailController, "");
            UpdateTextBlock(txtHumiAccumTime, "");
            UpdateTextBlock(txtOutageRemainTime, "");
            UpdateTextBlock(txtSetupAgitationRun, "");
            UpdateTextBlock(txtSetupAgitationStop, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmAirblow, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmDefrost, "");
            UpdateTextBlock(txtSetupAlarmDefrostTitle, "");
            UpdateTextBlock(txtSetupAlarmDehumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmINT, "");
            UpdateTextBlock(txtSetupAlarmINTTitle, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmReverse, "");
            UpdateTextBlock(txtSetupAlarmReverseTitle, "");
            UpdateTextBlock(txtSetupAlarmType, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostNAirblowDelay, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNHighTemper, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDehumiTolerance, "");
            UpdateTextBlock(txtSetupDI5, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiTolerance, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtStopDelayRemainTime, "");
            UpdateTextBlock(txtSetupTemperLowerLimit, "");
            UpdateTextBlock(txtSetupTemperUpperLimit, "");
            UpdateTextBlock(txtSetupHumidLowerLimit, "");
            UpdateTextBlock(txtSetupHumidUpperLimit, "");
            UpdateTextBlock(txtSetupHotGasPumpdown, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(curAO1, "");
            UpdateTextBlock(curAO2, "");
            UpdateTextBlock(curAO3, "");
            
        }
    }
}
