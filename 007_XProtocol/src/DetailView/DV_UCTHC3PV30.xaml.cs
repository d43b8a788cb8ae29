/*
 * Shows and edits one controller's settings and live readings, parsed from a raw byte buffer.
 * UpdateUI finds each value with CalAddress.mGetConverterAddressPos, reads it as a signed or
 * unsigned 16-bit number, and turns it into text, row heights and LED images. It reads flag bytes
 * at fixed indices, then passes the current temperature and humidity to a rolling two-series plot.
 * The graph collections are created in Init and only grown or trimmed through UpdateRealtimeGraph,
 * which posts the work to the plotter's dispatcher. Click handlers send a register number, scale
 * and limits to base-class setup helpers, reading the current value from controller.recent_data at
 * register minus 200.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UCThc3pv30.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class DV_UCTHC3PV30 : BaseDetailView
    {
        /// <summary>
        /// Temperature series for the first plotted line; entries are kept in ascending Date order
        /// because UpdateRealtimeGraphCall only appends later timestamps and only removes from the
        /// front.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series for the second line; it gets an entry exactly when rtgraph_col1 does, so
        /// both collections hold the same timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

		/// <summary>
		/// Signature used to marshal UpdateRealtimeGraphCall onto the plotter's dispatcher with the
		/// temperature and humidity values.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2);


        /// <summary>
        /// Builds the view without setting controller, so the power and forced-defrost handlers
        /// show an error box instead of sending anything.
        /// </summary>
        public DV_UCTHC3PV30()
        {
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header, keeps the controller whose recent_data the
        /// setup handlers read, then builds the graph via Init.
        /// </summary>
        public DV_UCTHC3PV30(Controller ctrl, String controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates both graph collections and registers them as lines, so it must run before any
        /// UpdateUI call reaches UpdateRealtimeGraphCall, which dereferences them.
        /// </summary>
        void Init()
        {
            // Index 0 (orange, RGB 255,161,0) colours the temperature line and index 1 (blue, RGB
            // 0,161,255) the humidity line.
            Color[] color_list = new Color[2]{
                Color.FromRgb(255, 161, 0), Color.FromRgb(0, 161, 255)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            
            // The order of these two lines fixes which collection plots temperature and which
            // humidity; UpdateRealtimeGraph(temper, humi) relies on value1 going to rtgraph_col1.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color_list[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), color_list[1], 2, Res2Str("humi"));
            // Moves the plotter's legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plottable source: the X value is the item's Date converted
        /// through dateAxis, so points line up with the date axis, and the Y value is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Fills every display field from one buffer in a fixed sequence: setup registers 200 to
        /// 258, status flag bytes, current readings 274 to 279, countdown timers 280 to 286, and
        /// finally the graph point.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns before anything changes, so the previous display
            // stays visible.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            Int16 inter16;
            UInt16 uinter16;
            String ender;
            int add;
            double temper = 0;
            double humi = 0;
            
            // Register 200 holds tenths of a degree as a signed value, so raw 235 shows as "23.5℃"
            // and raw -15 as "-1.5℃".
            add = CalAddress.mGetConverterAddressPos(200);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupTemper, ender);

            // Register 201 uses the same tenths scaling, shown with a percent sign: raw 655
            // becomes "65.5%".
            add = CalAddress.mGetConverterAddressPos(201);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}%", (inter16 * 0.1));
            UpdateTextBlock(txtSetupHumi, ender);

            add = CalAddress.mGetConverterAddressPos(202);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupCoolingTolerance, ender);

            // Registers 203 to 205 treat 0 as the "unused" marker; any other value is shown in
            // tenths, for example raw 12 as "1.2℃".
            add = CalAddress.mGetConverterAddressPos(203);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupHeatingTolerance, ender);

            add = CalAddress.mGetConverterAddressPos(204);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupHumiTolerance, ender);

            add = CalAddress.mGetConverterAddressPos(205);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupDehumiTolerance, ender);

            // Registers 206 to 209 are read unsigned and shown as whole seconds ("초" suffix), with
            // 0 meaning "unused"; no scaling applies, so raw 30 shows "30초".
            add = CalAddress.mGetConverterAddressPos(206);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupOutageRecovery, ender);

            add = CalAddress.mGetConverterAddressPos(207);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupStopDelay, ender);

            add = CalAddress.mGetConverterAddressPos(208);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupCoolingDelay, ender);

            add = CalAddress.mGetConverterAddressPos(209);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupCompDelay, ender);

            // Register 210 is read signed because -1 (0xFFFF) means "LP"; 0 means "unused" and
            // positive values are seconds.
            add = CalAddress.mGetConverterAddressPos(210);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == -1)
                ender = "LP";
            else if (inter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", inter16);
            UpdateTextBlock(txtSetupPumpDown, ender);

            // Register 211 selects 0 manual, 1 auto or 2 a fixed Korean label; the same codes are
            // offered by btnSetupAirblowType_Click.
            add = CalAddress.mGetConverterAddressPos(211);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("manual");
            else if (uinter16 == 1)
                ender = Res2Str("auto");
            else if (uinter16 == 2)
                ender = "교반";
            UpdateTextBlock(txtSetupAirblowType, ender);

            // Registers 212 and 213 are plain seconds with no "unused" case, so 0 shows as "0초".
            add = CalAddress.mGetConverterAddressPos(212);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAgitationRun, ender);

            add = CalAddress.mGetConverterAddressPos(213);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAgitationStop, ender);

            // Register 215 chooses between two fixed Korean labels for codes 0 and 1.
            add = CalAddress.mGetConverterAddressPos(215);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = "전체정지";
            else if (uinter16 == 1)
                ender = "개별정지";
            UpdateTextBlock(txtSetupAlarmType, ender);

            // The chosen label for register 216 fills both the DI5 field and the title of the
            // related alarm-time row, so changing the input type renames that row too.
            add = CalAddress.mGetConverterAddressPos(216);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("defrost");
            else if (uinter16 == 1)
                ender = "OP";
            UpdateTextBlock(txtSetupAlarmDefrostTitle, ender+"경보시간");
            UpdateTextBlock(txtSetupDI5, ender);

            // Register 217 works like 216, labelling DI6 and the matching alarm-time title from
            // codes 0 and 1.
            add = CalAddress.mGetConverterAddressPos(217);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = "역상";
            else if (uinter16 == 1)
                ender = "과냉";
            UpdateTextBlock(txtSetupAlarmReverseTitle, ender + "경보시간");
            UpdateTextBlock(txtSetupDI6, ender);

            // Register 218 labels DI7 and its alarm-time title: 0 shows "INT".
            add = CalAddress.mGetConverterAddressPos(218);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = "INT";
            else if (uinter16 == 1)
                ender = "도어";
            UpdateTextBlock(txtSetupAlarmINTTitle, ender + "경보시간");
            UpdateTextBlock(txtSetupDI7, ender);

            // Registers 219 to 222 both label a sensor as used or unused and show or hide its grid
            // row: 0 collapses the row to 0 pixels, 1 restores 45 pixels, and any other value
            // leaves the height as it was.
            add = CalAddress.mGetConverterAddressPos(219);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if(uinter16 == 0)
            {
                ender = Res2Str("unused");
                SetRowDefinitionHeight(rdTemper1, 0, GridUnitType.Pixel);
            }
            else if (uinter16 == 1)
            {
                ender = Res2Str("used");
                SetRowDefinitionHeight(rdTemper1, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitored1Sensor, ender);

            add = CalAddress.mGetConverterAddressPos(220);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
            {
                ender = Res2Str("unused");
                SetRowDefinitionHeight(rdTemper2, 0, GridUnitType.Pixel);
            }
            else if (uinter16 == 1)
            {
                ender = Res2Str("used");
                SetRowDefinitionHeight(rdTemper2, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitored2Sensor, ender);

            add = CalAddress.mGetConverterAddressPos(221);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
            {
                ender = Res2Str("unused");
                SetRowDefinitionHeight(rdTemper3, 0, GridUnitType.Pixel);
            }
            else if (uinter16 == 1)
            {
                ender = Res2Str("used");
                SetRowDefinitionHeight(rdTemper3, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupMonitored3Sensor, ender);

            add = CalAddress.mGetConverterAddressPos(222);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            // Register 222 controls the defrost-sensor row the same way the three monitored-sensor
            // rows are controlled.
            if (uinter16 == 0)
            {
                ender = Res2Str("unused");
                SetRowDefinitionHeight(rdDefrost, 0, GridUnitType.Pixel);
            }
            else if (uinter16 == 1)
            {
                ender = Res2Str("used");
                SetRowDefinitionHeight(rdDefrost, 45, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupDefrostSensor, ender);

            // Register 223 picks the control sensor with codes 0 to 4, matching the list built in
            // btnSetupControlSensor_Click.
            add = CalAddress.mGetConverterAddressPos(223);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = "온습도";
            else if (uinter16 == 1)
                ender = "감시1";
            else if (uinter16 == 2)
                ender = "감시2";
            else if (uinter16 == 3)
                ender = "감시3";
            else if (uinter16 == 4)
                ender = "감시평균";
            UpdateTextBlock(txtSetupControlSensor, ender);

            // Registers 225 to 234 are alarm delay times in whole seconds, each showing "unused"
            // for 0.
            add = CalAddress.mGetConverterAddressPos(225);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmAirblow, ender);

            add = CalAddress.mGetConverterAddressPos(226);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmComp, ender);

            add = CalAddress.mGetConverterAddressPos(227);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmLP, ender);

            add = CalAddress.mGetConverterAddressPos(228);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmHP, ender);

            add = CalAddress.mGetConverterAddressPos(229);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmDefrost, ender);

            add = CalAddress.mGetConverterAddressPos(230);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmReverse, ender);

            add = CalAddress.mGetConverterAddressPos(231);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmINT, ender);

            add = CalAddress.mGetConverterAddressPos(232);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmHumi, ender);

            add = CalAddress.mGetConverterAddressPos(233);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmDehumi, ender);

            add = CalAddress.mGetConverterAddressPos(234);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupAlarmRemote, ender);

            // Register 235 is the defrost type: 0 unused, 1 heater, 2 natural, 3 a fixed Korean
            // label.
            add = CalAddress.mGetConverterAddressPos(235);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else if (uinter16 == 1)
                ender = Res2Str("heater");
            else if (uinter16 == 2)
                ender = Res2Str("natural");
            else if (uinter16 == 3)
                ender = "핫가스";
            UpdateTextBlock(txtSetupDefrostType, ender);

            // Register 236 is the defrost start condition with codes 0 to 4; codes 2 to 4 use
            // fixed Korean labels.
            add = CalAddress.mGetConverterAddressPos(236);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("cycle");
            else if (uinter16 == 1)
                ender = Res2Str("temper");
            else if (uinter16 == 2)
                ender = "주기온도";
            else if (uinter16 == 3)
                ender = "콤프적산";
            else if (uinter16 == 4)
                ender = "입력";
            UpdateTextBlock(txtSetupDefrostRun, ender);

            // Register 237 is the defrost stop condition with codes 0 to 2.
            add = CalAddress.mGetConverterAddressPos(237);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("hours");
            else if (uinter16 == 1)
                ender = Res2Str("temper");
            else if (uinter16 == 2)
                ender = "시간온도";
            UpdateTextBlock(txtSetupDefrostStop, ender);

            // Register 238 is shown in hours ("시간") and register 239 below in minutes ("분"), both
            // unscaled.
            add = CalAddress.mGetConverterAddressPos(238);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtSetupDefrostCycle, ender);

            add = CalAddress.mGetConverterAddressPos(239);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}분", uinter16);
            UpdateTextBlock(txtSetupDefrostTime, ender);

            // Registers 240 and 241 are signed tenths of a degree, so a raw -50 shows "-5.0℃".
            add = CalAddress.mGetConverterAddressPos(240);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupDefrostStart, ender);

            add = CalAddress.mGetConverterAddressPos(241);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupDefrostEnd, ender);

            // Registers 242 and 243 are seconds with 0 as "unused"; register 244 below uses
            // minutes instead.
            add = CalAddress.mGetConverterAddressPos(242);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupDefrostNAirblowDelay, ender);

            add = CalAddress.mGetConverterAddressPos(243);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, ender);

            add = CalAddress.mGetConverterAddressPos(244);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}분", uinter16);
            UpdateTextBlock(txtSetupDefrostNHighTemper, ender);

            // Registers 245 to 250 are signed calibration offsets in tenths: raw -3 shows "-0.3℃",
            // and register 246 uses a percent sign.
            add = CalAddress.mGetConverterAddressPos(245);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupTemperCal, ender);

            add = CalAddress.mGetConverterAddressPos(246);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}%", (inter16 * 0.1));
            UpdateTextBlock(txtSetupHumiCal, ender);

            add = CalAddress.mGetConverterAddressPos(247);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupMonitored1Cal, ender);

            add = CalAddress.mGetConverterAddressPos(248);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupMonitored2Cal, ender);

            add = CalAddress.mGetConverterAddressPos(249);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupMonitored3Cal, ender);

            add = CalAddress.mGetConverterAddressPos(250);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(txtSetupDefrostCal, ender);

            // Registers 251 and 252 are whole degrees, unscaled, and use -51 rather than 0 as
            // "unused", so 0℃ stays a valid alarm level; -51 is one below the -50 lower limit used
            // when editing them.
            add = CalAddress.mGetConverterAddressPos(251);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == -51)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}℃", inter16);
            UpdateTextBlock(txtSetupAlarmLowTemper, ender);

            add = CalAddress.mGetConverterAddressPos(252);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            if (inter16 == -51)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}℃", inter16);
            UpdateTextBlock(txtSetupAlarmHighTemper, ender);

            // Register 253 is a count shown with the "회" suffix, 0 meaning "unused".
            add = CalAddress.mGetConverterAddressPos(253);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            if (uinter16 == 0)
                ender = Res2Str("unused");
            else
                ender = String.Format("{0}회", uinter16);
            UpdateTextBlock(txtSetupAlarmLPUnstable, ender);

            // Registers 254 to 258 are accumulated running hours shown without any "unused" case.
            add = CalAddress.mGetConverterAddressPos(254);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtAirblowAccumTime, ender);

            add = CalAddress.mGetConverterAddressPos(255);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtCompAccumTime, ender);

            add = CalAddress.mGetConverterAddressPos(256);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtDefrostAccumTime, ender);

            add = CalAddress.mGetConverterAddressPos(257);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtHumiAccumTime, ender);

            add = CalAddress.mGetConverterAddressPos(258);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간", uinter16);
            UpdateTextBlock(txtDehumiAccumTime, ender);

            // These flag bytes are read at fixed buffer indices, not through CalAddress. Each call
            // gets the byte and one bit mask: for data[122] = 0x05, masks 1 (power) and 4
            // (cooling) match, while 2, 8, 16 and 32 do not.
            SetImagePowerButton(imgPower, data[122], 1);
            SetImageDefrostButton(imgForcedDefrost, data[122], 2);
            SetLEDForSystem(data[122], 4, imgSystemCooling);
            SetLEDForSystem(data[122], 8, imgSystemHeating);
            SetLEDForSystem(data[122], 16, imgSystemHumi);
            SetLEDForSystem(data[122], 32, imgSystemDehumi);

            // Warning flags span data[124], data[123] and data[126]; together they give 19 warning
            // LEDs, each tied to one bit.
            SetLEDForWarning(data[124], 1, imgWarnAirblow);
            SetLEDForWarning(data[124], 2, imgWarnComp);
            SetLEDForWarning(data[124], 4, imgWarnLP);
            SetLEDForWarning(data[124], 8, imgWarnHP);
            SetLEDForWarning(data[124], 16, imgWarnOP);
            SetLEDForWarning(data[124], 32, imgWarnReverse);
            SetLEDForWarning(data[124], 64, imgWarnSuperCooling);
            SetLEDForWarning(data[124], 128, imgWarnINT);
            SetLEDForWarning(data[123], 1, imgWarnDefrost);
            SetLEDForWarning(data[123], 2, imgWarnComSensor);
            SetLEDForWarning(data[123], 4, imgWarnMonitored1);
            SetLEDForWarning(data[123], 8, imgWarnMonitored2);
            SetLEDForWarning(data[123], 16, imgWarnMonitored3);
            SetLEDForWarning(data[123], 32, imgWarnDefrostSensor);
            SetLEDForWarning(data[123], 64, imgWarnHighTemper);
            SetLEDForWarning(data[123], 128, imgWarnLowTemper);
            SetLEDForWarning(data[126], 1, imgWarnLPUnsatble);
            SetLEDForWarning(data[126], 2, imgWarnHumi);
            SetLEDForWarning(data[126], 4, imgWarnDehumi);

            // data[142] carries eight output bits, one per output LED, from mask 1 to mask 128.
            SetLEDForSystem(data[142], 1, imgOutputAirblower);
            SetLEDForSystem(data[142], 2, imgOutputSol);
            SetLEDForSystem(data[142], 4, imgOutputComp);
            SetLEDForSystem(data[142], 8, imgOutputDoor);
            SetLEDForSystem(data[142], 16, imgOutputHeater);
            SetLEDForSystem(data[142], 32, imgOutputDefrost);
            SetLEDForSystem(data[142], 64, imgOutputHumi);
            SetLEDForSystem(data[142], 128, imgOutputDehumi);

            // Humidity (register 274) and temperature (register 275) are kept as scaled doubles,
            // not only as text, because the final graph update needs them.
            add = CalAddress.mGetConverterAddressPos(274);
            humi = CalAddress.mGetConverterByteToInt16(data, add) * 0.1;
            ender = String.Format("{0:F1}%", humi);
            UpdateTextBlock(curHumi, ender);

            add = CalAddress.mGetConverterAddressPos(275);
            temper = CalAddress.mGetConverterByteToInt16(data, add) * 0.1;
            ender = String.Format("{0:F1}℃", temper);
            UpdateTextBlock(curTemper, ender);

            // Registers 276 to 279 are current sensor temperatures in signed tenths of a degree.
            add = CalAddress.mGetConverterAddressPos(276);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(curMonitored1, ender);

            add = CalAddress.mGetConverterAddressPos(277);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(curMonitored2, ender);

            add = CalAddress.mGetConverterAddressPos(278);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(curMonitored3, ender);

            add = CalAddress.mGetConverterAddressPos(279);
            inter16 = CalAddress.mGetConverterByteToInt16(data, add);
            ender = String.Format("{0:F1}℃", (inter16 * 0.1));
            UpdateTextBlock(curDefrostTemper, ender);

            // Registers 280 and 281 combine into one string of minutes and seconds, e.g. 3 and 20
            // give "3분 20초"; the trailing space in the first format separates the parts.
            add = CalAddress.mGetConverterAddressPos(280);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}분 ", uinter16);
            add = CalAddress.mGetConverterAddressPos(281);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender += String.Format("{0}초", uinter16);
            UpdateTextBlock(txtDefrostRunRemainTime, ender);

            // Registers 282 and 283 combine hours and minutes the same way, e.g. "5시간 30분".
            add = CalAddress.mGetConverterAddressPos(282);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}시간 ", uinter16);
            add = CalAddress.mGetConverterAddressPos(283);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender += String.Format("{0}분", uinter16);
            UpdateTextBlock(txtDefrostRemainTime, ender);

            // Registers 285 and 286 are countdowns in seconds shown without any "unused" case.
            add = CalAddress.mGetConverterAddressPos(285);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtOutageRemainTime, ender);

            add = CalAddress.mGetConverterAddressPos(286);
            uinter16 = CalAddress.mGetConverterByteToUInt16(data, add);
            ender = String.Format("{0}초", uinter16);
            UpdateTextBlock(txtStopDelayRemainTime, ender);

            // Runs last, so the plotted point uses the temperature and humidity decoded in this
            // call.
            UpdateRealtimeGraph(temper, humi);
		}

        /// <summary>
        /// Queues UpdateRealtimeGraphCall on the plotter's dispatcher with BeginInvoke and returns
        /// at once, so the collections bound to the plot change on that dispatcher's thread and the
        /// point is added later, not during this call.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
				new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
		}

        /// <summary>
        /// Drops points older than the graph width from the front of both series, then appends one
        /// point to each unless the newest stored point is not older than now.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is taken for the whole call so both series receive the same Date and
            // the duplicate check compares against it.
            DateTime mDateTimeNow = DateTime.Now;

            try
            {
                // Removes from the front while the oldest point is too old; stopping at the first
                // recent point is correct only because points are stored oldest first.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so a
                        // width of 10 drops points more than 600 seconds old.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the humidity series, kept separate so both series trim by the
                // same rule even though they share timestamps.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        var item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the newest stored point has a Date at or after now, nothing is appended; this
                // keeps X values strictly increasing and prevents two points with the same
                // timestamp. Only rtgraph_col1 is checked because both series are appended
                // together.
                if (rtgraph_col1.Count > 0)
                {
                    var itemTime = rtgraph_col1[(rtgraph_col1.Count - 1)];
                    if (mDateTimeNow <= itemTime.Date)
                        return;
                }

                // Both series get a point in the same step, which keeps their counts and
                // timestamps in step.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = mDateTimeNow, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = mDateTimeNow, Rate = value2 });
            }
            catch (Exception err)
            {
                // Any exception in trimming or appending is logged with its stack trace and
                // swallowed, so a failed graph update does not reach the dispatcher.
                Logging.PrintLog("DV_UCTHC3PV30::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Sends the power toggle unless no controller is attached, in which case an error box is
        /// shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // 0x103 is register 259, and recent_data[59] follows the register-minus-200 indexing
            // used throughout; mask 1 matches the power bit UpdateUI reads from data[122].
            SetupChangePowerValue(0x103, (ushort)controller.recent_data[59], 1);
        }

        /// <summary>
        /// Same guard as the power handler, for the forced-defrost toggle.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same register and current value as the power toggle but with mask 2, the
            // bit UpdateUI reads into imgForcedDefrost.
            SetupChangeDefrostValue(0x103, (ushort)controller.recent_data[59], 2);
        }

        /// <summary>
        /// Passes 10 as the scale, the inverse of the 0.1 scaling UpdateUI applies to register 200,
        /// along with a -50 to 150 range.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, (double)10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, (double)10, "0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// The last argument says whether the current value is the "unused" marker 0; it is read
        /// from recent_data[3] because recent_data is indexed by register minus 200 (203 − 200 =
        /// 3).
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                203, (double)10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        /// <summary>
        /// Humidity setpoint register 201 uses tenths as well (scale 10) and a 0 to 100 range.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 201, (double)10, "0~100.0%", 0, 100);
        }

        private void btnSetupHumiTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%",
                204, (double)10, "범위:0.1~9.9%", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupDehumiTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%",
                205, (double)10, "범위:0.1~9.9%", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        /// <summary>
        /// Second-based registers use scale 1 and pass true where the tenth-based tolerances pass
        /// false; 0 remains the "unused" value.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                206, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                207, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                208, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                209, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Pump-down offers two special values, 0 as "unused" and -1 as "LP", besides the 1 to 250
        /// second range, and passes the raw recent_data[10] rather than a comparison.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(-1, "LP");
            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), 210, (double)1, "범위:1~250초",
                1, 250, true, lstValue, controller.recent_data[10]);
        }

        /// <summary>
        /// List choices reuse the codes UpdateUI decodes for register 211, so a list entry and the
        /// displayed label refer to the same stored code.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("manual"));
            lstValue.Add(1, Res2Str("auto"));
            lstValue.Add(2, Res2Str("mixing"));
            SetupControllerListValue(sender, controller.recent_data[11], (ushort)211, true, lstValue);
        }

        /// <summary>
        /// Agitation run and stop time (registers 212 and 213) are edited as whole seconds with
        /// limits 0 and 60.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 212, (double)1, "1~60초", 0, 60);
        }

        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 213, (double)1, "1~60초", 0, 60);
        }

        /// <summary>
        /// Register 215 choices 0 and 1, current value from recent_data[15].
        /// </summary>
        private void btnSetupAlarmType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("stop_whole_system"));
            lstValue.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(sender, controller.recent_data[15], (ushort)215, true, lstValue);
        }

        /// <summary>
        /// DI5 to DI7 use registers 216 to 218, with current values at recent_data[16] to [18].
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("defrost"));
            lstValue.Add(1, "OP");
            SetupControllerListValue(sender, controller.recent_data[16], (ushort)216, true, lstValue);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("rp"));
            lstValue.Add(1, Res2Str("supercooling"));
            SetupControllerListValue(sender, controller.recent_data[17], (ushort)217, true, lstValue);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, "INT");
            lstValue.Add(1, Res2Str("door"));
            SetupControllerListValue(sender, controller.recent_data[18], (ushort)218, true, lstValue);
        }

        /// <summary>
        /// Alarm delays for registers 225 to 234 share the 1 to 250 second range and 0 as "unused".
        /// </summary>
        private void btnSetupAlarmAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                225, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                226, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                227, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[27] == 0);
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                228, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                229, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        private void btnSetupAlarmReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                230, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                231, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                232, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                233, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                234, (double)1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        /// <summary>
        /// Low and high temperature alarms edit whole degrees (scale 1) and pass -51 as the
        /// "unused" value, one below the -50 limit.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                251, (double)1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[51] == -51);
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                252, (double)1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[52] == -51);
        }

        /// <summary>
        /// The LP instability count is limited to 1 to 20, with 0 as "unused".
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "회",
                253, (double)1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Defrost type codes 0 to 3 match the labels UpdateUI shows for register 235.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(1, Res2Str("heater"));
            lstValue.Add(2, Res2Str("natural"));
            lstValue.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[35], (ushort)235, true, lstValue);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("cycle"));
            lstValue.Add(1, Res2Str("temper"));
            lstValue.Add(2, "주기온도");
            lstValue.Add(3, Res2Str("comp_run_time"));
            lstValue.Add(4, "입력");
            SetupControllerListValue(sender, controller.recent_data[36], (ushort)236, true, lstValue);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, "시간");
            lstValue.Add(1, Res2Str("temper"));
            lstValue.Add(2, "시간온도");
            SetupControllerListValue(sender, controller.recent_data[37], (ushort)237, true, lstValue);
        }

        /// <summary>
        /// Defrost cycle is whole hours from 1 to 24; defrost time below is whole minutes from 1 to
        /// 60.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, (double)1, "1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 239, (double)1, "1~60분", 1, 60);
        }

        /// <summary>
        /// Register 222 also controls whether the defrost-sensor row is shown once the next
        /// UpdateUI reads the new value.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[22], (ushort)222, true, lstValue);
        }

        /// <summary>
        /// Defrost start and end temperatures are edited in tenths (scale 10) over -50 to 150.
        /// </summary>
        private void btnSetupDefrostStart_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 240, (double)10, "-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostEnd_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 241, (double)10, "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Registers 242 and 243 allow up to 360 seconds, more than the 250 used by the alarm
        /// delays.
        /// </summary>
        private void btnSetupDefrostNAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                242, (double)1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                243, (double)1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        /// <summary>
        /// Register 244 is edited in minutes, 1 to 240, with 0 as "unused".
        /// </summary>
        private void btnSetupDefrostNHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
                244, (double)1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        /// <summary>
        /// Control sensor codes 0 to 4 match the labels UpdateUI shows for register 223.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, "온습도");
            lstValue.Add(1, "감시1");
            lstValue.Add(2, "감시2");
            lstValue.Add(3, "감시3");
            lstValue.Add(4, "감시평균");
            SetupControllerListValue(sender, controller.recent_data[23], (ushort)223, true, lstValue);
        }

        /// <summary>
        /// Registers 219 to 221 take 0 or 1; the new value also shows or hides the matching row on
        /// the next UpdateUI.
        /// </summary>
        private void btnSetupMonitored1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[19], (ushort)219, true, lstValue);
        }

        private void btnSetupMonitored2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[20], (ushort)220, true, lstValue);
        }

        private void btnSetupMonitored3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValue = new ListValueItems();
            lstValue.Add(0, Res2Str("unused"));
            lstValue.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[21], (ushort)221, true, lstValue);
        }

        /// <summary>
        /// Calibration offsets for registers 245 to 250 are edited in tenths within -9.9 to 9.9.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, (double)10, "-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 246, (double)10, "-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupMonitored1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 247, (double)10, "-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupMonitored2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 248, (double)10, "-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupMOnitored3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 249, (double)10, "-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 250, (double)10, "-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Resets the view to a blank state: every button and LED image gets value 0 with mask 0,
        /// and the setup, timer and accumulated-time text is emptied. The current-reading text
        /// blocks and graph series are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Passing 0 as both the byte and the mask means no bit can match, so each image gets
            // the state used for a clear bit.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemDehumi);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgOutputAirblower);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDehumi);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputSol);
            SetLEDForSystem(0, 0, imgWarnAirblow);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnComSensor);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnDehumi);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnHumi);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPUnsatble);
            SetLEDForSystem(0, 0, imgWarnMonitored1);
            SetLEDForSystem(0, 0, imgWarnMonitored2);
            SetLEDForSystem(0, 0, imgWarnMonitored3);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnSuperCooling);
            // Empty strings clear these text blocks until the next UpdateUI fills them again.
            UpdateTextBlock(txtAirblowAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");
            UpdateTextBlock(txtDefrostRemainTime, "");
            UpdateTextBlock(txtDefrostRunRemainTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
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
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCal, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostEnd, "");
            UpdateTextBlock(txtSetupDefrostNAirblowDelay, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNHighTemper, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostStart, "");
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
            UpdateTextBlock(txtSetupMonitored1Cal, "");
            UpdateTextBlock(txtSetupMonitored1Sensor, "");
            UpdateTextBlock(txtSetupMonitored2Cal, "");
            UpdateTextBlock(txtSetupMonitored2Sensor, "");
            UpdateTextBlock(txtSetupMonitored3Cal, "");
            UpdateTextBlock(txtSetupMonitored3Sensor, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtStopDelayRemainTime, "");
        }
    }
}
