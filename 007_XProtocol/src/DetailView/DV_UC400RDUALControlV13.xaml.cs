/*
 * Drives the detail view for a controller with two refrigeration units. UpdateUI decodes one raw
 * buffer into setup texts, status and warning LEDs, equipment animations and live readings, then
 * hands four values to a rolling chart. Register values are read through CalAddress at addresses
 * from 200 upward, while on/off flags come straight from fixed byte indexes of the same buffer.
 * The chart work is queued on the plotter's dispatcher, where four time-stamped lists are trimmed
 * to the configured window, extended and re-bound as line graphs for the reported mode. Each click
 * handler passes one register to a base-class setup helper; where a handler reads the cached value
 * of the register it edits, the controller.recent_data index is the address minus 200.
 * InitializeUI puts the view back to its blank, idle look.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using System.Windows.Media;
using System.Windows.Input;
using Util;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Facilities;
using System.Diagnostics;
using Microsoft.Win32;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC400RDUALControlV13.xaml에 대한 상호 작용 논리를 제공합니다.
    /// </summary>
    public partial class DV_UC400RDUALControlV13 : BaseDetailView
    {
        /// <summary>
        /// Sample lists behind the live chart, in the order UpdateUI passes its values: unit 1
        /// reading, unit 2 reading, average, humidity. All four always gain a point together with
        /// one shared time stamp, and after Init they are changed only inside
        /// UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// Set at the end of each chart rebuild to the mode value the line graphs were last built
        /// for.
        /// </summary>
        private int bMode = 0; // 0: SIMUL, 1: STEP1, 2: STEP2, 3: AVG, 4: IND

        /// <summary>
        /// Leaves controller unassigned; imgPower_MouseUp checks for that case, while the other
        /// click handlers read controller.recent_data directly.
        /// </summary>
        public DV_UC400RDUALControlV13()
        {
            // Must run before Init, because Init works on realtimePlotter, dateAxis, ani1 and
            // ani2, which exist only once the XAML has been loaded.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows the controller name in the header and keeps the controller whose cached
        /// recent_data the click handlers use for current values and sensor types.
        /// </summary>
        public DV_UC400RDUALControlV13(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            // Init comes last so that the plotter and animations it configures are already built.
            Init();
        }

        /// <summary>
        /// Series colours by index: 0 unit 1, 1 unit 2, 2 average, 3 humidity. The chart rebuild in
        /// UpdateRealtimeGraphCall always pairs each list with the same index, so a series keeps
        /// its colour across mode changes.
        /// </summary>
        private Color[] rt_colors = new Color[4];

        /// <summary>
        /// Creates the empty lists, adds starting line graphs with the legend on the right, and
        /// hides the door layer of both unit animations. The graphs added here stand only until the
        /// first UpdateRealtimeGraphCall, which removes every LineGraph and adds the set for the
        /// reported mode.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rt_colors[2] = Color.FromRgb(255, 3, 199);
            rt_colors[3] = Color.FromRgb(167, 150, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            // Each line is 2 pixels wide and titled by a resource string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[2], 2, Res2Str("average_sensor_value"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[3], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // UpdateUI never turns ShowDoor back on, so the door stays hidden for the life of the
            // view.
            UpdateAnimation(ani1, "ShowDoor", false);
            UpdateAnimation(ani2, "ShowDoor", false);
        }

        /// <summary>
        /// Turns a sample into a plot point: X is the sample time converted by dateAxis so it lines
        /// up with the date axis, Y is the stored Rate. Every chart rebuild calls this again, so
        /// each rebuild makes new data sources over the same four lists.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        // Update data on screen
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer changes nothing, so the screen keeps its last values. A
            // non-empty buffer is expected to reach byte index 150 and register 295, the highest
            // read below.
            if (data == null) return;
            if (data.Length == 0) return;

            // i1 holds signed readings such as temperatures and offsets, i2 unsigned ones such as
            // times, counts and codes; value is reused for every text field.
            int i1 = 0;
            ushort i2 = 0;
            // These five feed the chart at the end. avg_value stays 0 unless the compressor mode
            // read from register 215 is 3.
            double avg_value = 0;
            double temp_value1 = 0;
            double temp_value2 = 0;
            double temp_value3 = 0;
            double humi_value = 0;
            string value = string.Empty;

            // Temperatures come as signed tenths of a degree: a raw 235 shows as 23.5℃ and -52 as
            // -5.2℃, always with one decimal from F1.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 200);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupTemper1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 201);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupTemper2, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 202);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupCoolingDev1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 203);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupCoolingDev2, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 204);
            // Humidity uses the same tenths scaling with a percent sign, so 655 shows as 65.5%.
            value = string.Format("{0:F1}%", i1 * 0.1);
            UpdateTextBlock(txtSetupHumi, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 205);
            value = string.Format("{0:F1}%", i1 * 0.1);
            UpdateTextBlock(txtSetupHumiDev, value);

            // For this and the other delay fields below, 0 shows the unused text and any other
            // value whole seconds, e.g. 30 gives 30 followed by the seconds word.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 206);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 210);
            // Pump-down shows LP rather than unused when its register is 0; btnSetupPumpDown_Click
            // offers the same LP label.
            if (i2 == 0)
                value = "LP";
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, value);

            // Codes 0 to 2 map to manual, auto and switching. Any other code is not mapped, so
            // value still holds the pump-down text built just above.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (i2 == 0)
                value = Res2Str("manual");
            else if (i2 == 1)
                value = Res2Str("auto");
            else if (i2 == 2)
                value = Res2Str("switching");
            UpdateTextBlock(txtSetupAirblowType, value);

            // Fan switching run and stop times are always shown in minutes, with no unused case,
            // so 0 shows as 0 minutes.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 212);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("minute"));
            UpdateTextBlock(txtSetupFanSwitchingRun, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 213);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("minute"));
            UpdateTextBlock(txtSetupFanSwitchingStop, value);

            // Register 215 is the compressor mode. Besides its text it reshapes the layout: modes
            // 4 and 3 show the unit 2 setup buttons and unit-specific titles, while every other
            // value hides those buttons and uses the generic titles.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (i2 == 4)
            {
                value = Res2Str("indivisual_control");
                ShowControl(btnSetupTemper2, true);
                ShowControl(btnSetupCoolingDev2, true);
                ShowControl(btnSetupHeatingDev2, true);
                ShowControl(btnSetupAlarmHighTemper2, true);
                ShowControl(btnSetupAlarmLowTemper2, true);
                ShowControl(btnSetupAlarmHighTemperDelay2, true);
                ShowControl(btnSetupAlarmLowTemperDelay2, true);

                UpdateTextBlock(txtCurTemperTitle, Res2Str("unit1_temper"));
                UpdateTextBlock(txtSetupTemper1Title, Res2Str("setup_eqp1_temper"));
                UpdateTextBlock(txtSetupCoolingDev1Title, Res2Str("setup_eqp1_cooling_dev"));
                UpdateTextBlock(txtSetupHeatingDev1Title, Res2Str("setup_eqp1_heating_dev"));

                UpdateTextBlock(txtSetupAlarmLowTemper1Title, Res2Str("unit1_low_temp"));
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, Res2Str("unit1_high_temp"));
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, Res2Str("setup_eqp1_low_temper_delay"));
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, Res2Str("setup_eqp1_high_temper_delay"));

                // Individual mode opens the unit 2 temperature row at 45 pixels and keeps the
                // third row closed.
                SetRowDefinitionHeight(rdTemper2, 45, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 0, GridUnitType.Pixel);
            }
            else if (i2 == 3)
            {
                value = Res2Str("average_control");
                ShowControl(btnSetupTemper2, true);
                ShowControl(btnSetupCoolingDev2, true);
                ShowControl(btnSetupHeatingDev2, true);
                ShowControl(btnSetupAlarmHighTemper2, true);
                ShowControl(btnSetupAlarmLowTemper2, true);
                ShowControl(btnSetupAlarmHighTemperDelay2, true);
                ShowControl(btnSetupAlarmLowTemperDelay2, true);

                UpdateTextBlock(txtCurTemperTitle, Res2Str("average_sensor_value"));
                UpdateTextBlock(txtCurTemperTitle, Res2Str("unit1_temper"));
                UpdateTextBlock(txtSetupTemper1Title, Res2Str("setup_eqp1_temper"));
                UpdateTextBlock(txtSetupCoolingDev1Title, Res2Str("setup_eqp1_cooling_dev"));
                UpdateTextBlock(txtSetupHeatingDev1Title, Res2Str("setup_eqp1_heating_dev"));

                UpdateTextBlock(txtSetupAlarmLowTemper1Title, Res2Str("unit1_low_temp"));
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, Res2Str("unit1_high_temp"));
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, Res2Str("setup_eqp1_low_temper_delay"));
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, Res2Str("setup_eqp1_high_temper_delay"));

                // Average mode opens both extra temperature rows at 45 pixels each.
                SetRowDefinitionHeight(rdTemper2, 45, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 45, GridUnitType.Pixel);
            }
            else
            {
                // All other modes hide every unit 2 setup button and, further down, collapse both
                // extra rows to zero height.
                ShowControl(btnSetupTemper2, false);
                ShowControl(btnSetupCoolingDev2, false);
                ShowControl(btnSetupHeatingDev2, false);
                ShowControl(btnSetupAlarmHighTemper2, false);
                ShowControl(btnSetupAlarmLowTemper2, false);
                ShowControl(btnSetupAlarmHighTemperDelay2, false);
                ShowControl(btnSetupAlarmLowTemperDelay2, false);

                UpdateTextBlock(txtCurTemperTitle, Res2Str("temper"));
                UpdateTextBlock(txtSetupTemper1Title, Res2Str("set_temp"));
                UpdateTextBlock(txtSetupCoolingDev1Title, Res2Str("cooling_dev"));
                UpdateTextBlock(txtSetupHeatingDev1Title, Res2Str("heating_dev"));

                UpdateTextBlock(txtSetupAlarmLowTemper1Title, Res2Str("low_temper"));
                UpdateTextBlock(txtSetupAlarmHighTemper1Title, Res2Str("high_temper"));
                UpdateTextBlock(txtSetupAlarmLowTemperDelay1Title, Res2Str("low_temper_delay"));
                UpdateTextBlock(txtSetupAlarmHighTemperDelay1Title, Res2Str("high_temper_delay"));

                SetRowDefinitionHeight(rdTemper2, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 0, GridUnitType.Pixel);

                // Only 0, 1 and 2 are named here; a value of 5 or more still applies the
                // single-unit layout but leaves value holding the fan switching stop text.
                if (i2 == 0)
                    value = Res2Str("simultaneous_control");
                else if (i2 == 1)
                    value = Res2Str("step1");
                else if (i2 == 2)
                    value = Res2Str("step2");
            }
            UpdateTextBlock(txtSetupComp, value);

            // Alarm delays from 217 to 226 follow the same rule: 0 is unused, anything else is
            // seconds.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHumi, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmFan1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmComp1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmDefrost1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmFan2, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmComp2, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmDefrost2, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLP1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLP2, value);

            // Temperature alarm delays 227 to 230 have no unused case, so 0 shows as 0 seconds;
            // their click handlers offer 1 to 250.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 227);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHighTemperDelay1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 228);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHighTemperDelay2, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 229);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLowTemperDelay1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 230);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLowTemperDelay2, value);

            // The low-pressure instability limit is a count per hour, with 0 meaning unused.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("count_per_hour"));
            UpdateTextBlock(txtSetupAlarmLPUnstable, value);


            // Temperature alarm limits use -1000 as the unused marker; any other value is tenths,
            // so 450 shows as 45.0℃. Without this check the marker would read -100.0℃.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (i1 == -1000)
                value = Res2Str("unused");
            else
                value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 233);
            if (i1 == -1000)
                value = Res2Str("unused");
            else
                value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper2, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (i1 == -1000)
                value = Res2Str("unused");
            else
                value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 235);
            if (i1 == -1000)
                value = Res2Str("unused");
            else
                value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper2, value);

            // Defrost type codes 0 to 3 map to unused, natural, heater and hot gas, the same codes
            // and labels the defrost type click handlers offer.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (i2 == 0)
                value = Res2Str("unused");
            else if (i2 == 1)
                value = Res2Str("natural");
            else if (i2 == 2)
                value = Res2Str("heater");
            else if (i2 == 3)
                value = Res2Str("hotgas");
            UpdateTextBlock(txtSetupDefrostType1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (i2 == 0)
                value = Res2Str("unused");
            else if (i2 == 1)
                value = Res2Str("natural");
            else if (i2 == 2)
                value = Res2Str("heater");
            else if (i2 == 3)
                value = Res2Str("hotgas");
            UpdateTextBlock(txtSetupDefrostType2, value);

            // Defrost cycle is whole hours and defrost time, further down, whole minutes.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 238);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 239);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle2, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 240);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime2, value);

            // Sensor type 0 shows NTC and 1 shows PT. btnSetupTemper1_Click reads this register
            // through recent_data[42] to choose its set-point range.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 242);
            if (i2 == 0)
                value = "NTC";
            else if (i2 == 1)
                value = "PT";
            UpdateTextBlock(txtSetupSensorType1, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (i2 == 0)
                value = "NTC";
            else if (i2 == 1)
                value = "PT";
            UpdateTextBlock(txtSetupSensorType2, value);

            // PT lower and upper limits are signed tenths like the other temperatures.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 244);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 245);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupPTLowerLimit2, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 246);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 247);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupPTUpperLimit2, value);


            // Accumulated running hours for fans, compressors and humidifier, shown as whole hours
            // with no unused case.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 248);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtFan1AccumTime, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 249);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 250);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtFan2AccumTime, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 251);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtHumiAccumTime, value);


            // Delays after defrost ends: 0 is unused, anything else seconds.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostNFanDelay, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (i2 == 0)
                value = Res2Str("unused");
            else
                value = string.Format("{0}{1}", i2.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, value);

            // Switching method codes are 0 and 1; any other code leaves value holding the previous
            // field's text.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (i2 == 0)
                value = Res2Str("seq_shift");
            else if (i2 == 1)
                value = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitching, value);

            i2 = CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (i2 == 0)
                value = Res2Str("unused");
            else if (i2 == 1)
                value = Res2Str("used");
            UpdateTextBlock(txtSetupHumiUsed, value);

            // Calibration offsets are signed tenths, so -15 shows as -1.5℃.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 257);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAI1Cal, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 258);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAI2Cal, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 259);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAI3Cal, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 260);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupAI4Cal, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 261);
            value = string.Format("{0:F1}%", i1 * 0.1);
            UpdateTextBlock(txtSetupHumiCal, value);


            // 전원
            SetImagePowerButton(imgPower, data[128], 1);
            // Bits 2 and 4 of byte 128 mark unit 1 and unit 2 defrosting; the same bits later
            // choose which defrost countdown is shown. Bit 1 of that byte drives the power button
            // just above.
            SetLEDForSystem(data[128], 2, imgDefrost1);
            SetLEDForSystem(data[128], 4, imgDefrost2);
            // Cooling, humidifying and heating states sit in bits 8, 16 and 32 of the same byte.
            SetLEDForSystem(data[128], 8, imgSystemCooling);
            SetLEDForSystem(data[128], 16, imgSystemHumi);
            SetLEDForSystem(data[128], 32, imgSystemHeating);
            // The remote state comes from a different byte, bit 16 of byte 127.
            SetLEDForSystem(data[127], 16, imgSystemRemote);

            //경보
            SetLEDForWarning(data[130], 1, imgWarnFan1);
            // Byte 130 carries unit 1 warnings and byte 129 unit 2 with the same masks: 1 fan, 2
            // compressor, 4 low pressure, 16 unstable low pressure, 32 defrost, 64 low
            // temperature, 128 high temperature. Bit 8 of these bytes is not shown.
            SetLEDForWarning(data[130], 2, imgWarnComp1);
            SetLEDForWarning(data[130], 4, imgWarnLP1);
            SetLEDForWarning(data[130], 16, imgWarnLP1Unstable);
            SetLEDForWarning(data[130], 32, imgWarnDefrost1);
            SetLEDForWarning(data[130], 64, imgWarnLowTemper1);
            SetLEDForWarning(data[130], 128, imgWarnHighTemper1);
            SetLEDForWarning(data[129], 1, imgWarnFan2);
            SetLEDForWarning(data[129], 2, imgWarnComp2);
            SetLEDForWarning(data[129], 4, imgWarnLP2);
            SetLEDForWarning(data[129], 16, imgWarnLP2Unstable);
            SetLEDForWarning(data[129], 32, imgWarnDefrost2);
            SetLEDForWarning(data[129], 64, imgWarnLowTemper2);
            SetLEDForWarning(data[129], 128, imgWarnHighTemper2);
            // Byte 132 carries sensor faults: bits 1, 2, 4 and 8 for the four analog inputs, 16
            // for humidity and 32 for the humidity sensor.
            SetLEDForWarning(data[132], 1, imgWarnAI1);
            SetLEDForWarning(data[132], 2, imgWarnAI2);
            SetLEDForWarning(data[132], 4, imgWarnAI3);
            SetLEDForWarning(data[132], 8, imgWarnAI4);
            SetLEDForWarning(data[132], 16, imgWarnHumi);
            SetLEDForWarning(data[132], 32, imgWarnHumiSensor);

            //출력
            SetLEDForSystem(data[148], 1, imgOutputFan1);
            // Byte 148 holds the unit outputs, low nibble for unit 1 and high nibble for unit 2 in
            // the same order: fan, solenoid, compressor, defrost. Byte 150 adds the humidifier (1)
            // and heaters 1 and 2 (2, 4).
            SetLEDForSystem(data[148], 2, imgOutputSol1);
            SetLEDForSystem(data[148], 4, imgOutputComp1);
            SetLEDForSystem(data[148], 8, imgOutputDefrost1);
            SetLEDForSystem(data[148], 16, imgOutputFan2);
            SetLEDForSystem(data[148], 32, imgOutputSol2);
            SetLEDForSystem(data[148], 64, imgOutputComp2);
            SetLEDForSystem(data[148], 128, imgOutputDefrost2);
            SetLEDForSystem(data[150], 1, imgOutputHumi);
            SetLEDForSystem(data[150], 2, imgOutputHeater1);
            SetLEDForSystem(data[150], 4, imgOutputHeater2);

            //애니메이션
            if( ((data[148] & 8)> 0) || ((data[150] & 2) > 0) )            
                UpdateAnimation(ani1, "Defrost", true);            
            else
                UpdateAnimation(ani1, "Defrost", false);

            // The unit 1 defrost animation just above runs while either the defrost output or
            // heater 1 is on. The solenoid valve part follows output bit 2.
            if ((data[148] & 2) > 0)
                UpdateAnimation(ani1, "SolenoidValve", true);
            else
                UpdateAnimation(ani1, "SolenoidValve", false);

            // Compressor, condenser and pipe all follow compressor bit 4, so they always start and
            // stop as a group.
            if ((data[148] & 4) > 0)
            {
                UpdateAnimation(ani1, "Compressor", true);
                UpdateAnimation(ani1, "Condensor", true);
                UpdateAnimation(ani1, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani1, "Compressor", false);
                UpdateAnimation(ani1, "Condensor", false);
                UpdateAnimation(ani1, "Pipe", false);
            }
           
            // The evaporator follows the fan output, bit 1.
            if ((data[148] & 1) > 0)
                UpdateAnimation(ani1, "Evaporator", true);
            else
                UpdateAnimation(ani1, "Evaporator", false);

            ///////////////////////////////////////////////////////////////
            // UNIT 2
            ///////////////////////////////////////////////////////////////

            if ((data[148] & 128) > 0 || ((data[150] & 4) > 0))
                UpdateAnimation(ani2, "Defrost", true);
            else
                UpdateAnimation(ani2, "Defrost", false);

            // Unit 2 repeats the pattern with the high nibble: defrost 128 or heater 2, solenoid
            // 32, compressor 64, fan 16.
            if ((data[148] & 32) > 0)
                UpdateAnimation(ani2, "SolenoidValve", true);
            else
                UpdateAnimation(ani2, "SolenoidValve", false);

            
            if ((data[148] & 64) > 0)
            {
                UpdateAnimation(ani2, "Compressor", true);
                UpdateAnimation(ani2, "Condensor", true);
                UpdateAnimation(ani2, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani2, "Compressor", false);
                UpdateAnimation(ani2, "Condensor", false);
                UpdateAnimation(ani2, "Pipe", false);
            }
            
            if ((data[148] & 16) > 0)
                UpdateAnimation(ani2, "Evaporator", true);
            else
                UpdateAnimation(ani2, "Evaporator", false);


            ///////////////////////////////////////////////////////////////////////////
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The compressor mode is read again here. Only in average mode is register 295 shown
            // and carried into the chart; in every other mode avg_value stays 0 and curAvgTemp is
            // left as it was.
            if (i2 == 3)
            {
                i1 = CalAddress.mGetConverterAddrToInt16(data, 295);
                avg_value = i1 * 0.1;
                value = string.Format("{0:F1}℃", avg_value);
                UpdateTextBlock(curAvgTemp, value);
            }

            // Byte 88 picks the source of unit 1's current reading: 0 uses register 276, any other
            // value register 278. Either way the result also becomes chart value 1.
            if (data[88] == 0)
            {
                i1 = CalAddress.mGetConverterAddrToInt16(data, 276);
                temp_value1 = i1 * 0.1;
                value = string.Format("{0:F1}℃", temp_value1);
                UpdateTextBlock(curTemper1, value);
            }
            else {
                i1 = CalAddress.mGetConverterAddrToInt16(data, 278);
                temp_value1 = i1 * 0.1;
                value = string.Format("{0:F1}℃", temp_value1);
                UpdateTextBlock(curTemper1, value);
            }



            // Byte 90 does the same for unit 2, choosing between registers 277 and 279; the result
            // becomes chart value 2.
            if (data[90] == 0)
            {
                i1 = CalAddress.mGetConverterAddrToInt16(data, 277);
                temp_value2 = i1 * 0.1;
                value = string.Format("{0:F1}℃", temp_value2);
                UpdateTextBlock(curTemper2, value);
            }
            else
            {
                i1 = CalAddress.mGetConverterAddrToInt16(data, 279);
                temp_value2 = i1 * 0.1;
                value = string.Format("{0:F1}℃", temp_value2);
                UpdateTextBlock(curTemper2, value);
            }
            
            // The humidity reading from register 280 is shown and also becomes chart value 4.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 280);
            humi_value = i1 * 0.1;
            value = string.Format("{0:F1}%", humi_value);
            UpdateTextBlock(curHumi, value);

            // While unit 1 is not defrosting (bit 2 of byte 128 clear), the line shows time left
            // until defrost as hours from 283 and minutes from 281; e.g. 3 and 20 give the remain
            // text, then 3 with the hours word and 20 with the minute word.
            if ((data[128] & 2) == 0)
            {
                ushort h, m;
                h = CalAddress.mGetConverterAddrToUInt16(data, 283);
                m = CalAddress.mGetConverterAddrToUInt16(data, 281);
                value = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"), h, Res2Str("hours"), m, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime1, value);
            }
            else
            {
                // During defrost the line shows time left until defrost stops, as minutes from 287
                // and seconds from 285.
                ushort m, s;
                m = CalAddress.mGetConverterAddrToUInt16(data, 287);
                s = CalAddress.mGetConverterAddrToUInt16(data, 285);
                value = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), m, Res2Str("minute"), s, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime1, value);
            }
            

            // Unit 2 uses bit 4 of byte 128, with registers 284 and 282 before defrost and 288 and
            // 286 during it.
            if ((data[128] & 4) == 0)
            {
                ushort h, m;
                h = CalAddress.mGetConverterAddrToUInt16(data, 284);
                m = CalAddress.mGetConverterAddrToUInt16(data, 282);
                value = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"), h, Res2Str("hours"), m, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime2, value);
            }
            else
            {
                ushort m, s;
                m = CalAddress.mGetConverterAddrToUInt16(data, 288);
                s = CalAddress.mGetConverterAddrToUInt16(data, 286);
                value = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"), m, Res2Str("minute"), s, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime2, value);
            }

            // Heating deviations come from registers 290 and 291, the same addresses
            // btnSetupHeatingDev1_Click and btnSetupHeatingDev2_Click write.
            i1 = CalAddress.mGetConverterAddrToInt16(data, 290);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupHeatingDev1, value);

            i1 = CalAddress.mGetConverterAddrToInt16(data, 291);
            value = string.Format("{0:F1}℃", i1 * 0.1);
            UpdateTextBlock(txtSetupHeatingDev2, value);

            // Codes 0 and 1 are named; any other code leaves value holding the unit 2 heating
            // deviation text.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (i2 == 0)
            {
                value = Res2Str("seq_shift");
            }
            else if (i2 == 1)
            {
                value = Res2Str("integral_shift");
            }
            UpdateTextBlock(txtSetupHeatingSwitching, value);

            // Heater running hours, whole hours with no unused case.
            i2 = CalAddress.mGetConverterAddrToUInt16(data, 293);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtHeater1AccumTime, value);


            i2 = CalAddress.mGetConverterAddrToUInt16(data, 294);
            value = string.Format("{0}{1}", i2.ToString(), Res2Str("hours"));
            UpdateTextBlock(txtHeater2AccumTime, value);

            // Passes the four readings and byte 34 of the buffer as the chart mode. The chart work
            // is only queued here, so it can finish after UpdateUI has returned.
            UpdateRealtimeGraph(temp_value1, temp_value2, avg_value, humi_value, data[34]);
        }

        /// <summary>
        /// Delegate type matching UpdateRealtimeGraphCall, so it can be handed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, int bIndividual);

        /// <summary>
        /// Queues the real work on the plotter's dispatcher with the values as arguments, so the
        /// lists and the plotter change on the thread that owns the plotter, whichever thread calls
        /// UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, int bIndividual)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bIndividual);
        }
        /// <summary>
        /// Drops samples older than the chart window, appends one point per list with a shared
        /// time, then removes every LineGraph from the plotter and adds the set for the given mode.
        /// Any exception is logged and swallowed, so a failed update leaves the chart as far as it
        /// got.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, int bIndividual)
        {
            RealtimeGraphItem ri;
            // One time stamp for all four points keeps the series aligned on the X axis.
            DateTime cur = DateTime.Now;

            try
            {
                // Removes from the front while the oldest sample is older than RealtimeGraphWidth
                // minutes; with a width of 10, anything over 600 seconds old goes. The list is in
                // time order, so the loop stops at the first sample inside the window or when the
                // list is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        ri = rtgraph_col1[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // The other three lists are trimmed the same way. Each test reads DateTime.Now
                // afresh, so the cutoff moves on slightly while the loops run.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        ri = rtgraph_col2[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        ri = rtgraph_col3[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        ri = rtgraph_col4[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // A queued call whose time is not later than the newest stored point returns
                // without adding anything or rebuilding, which keeps X values increasing; all four
                // lists are appended together with one stamp, so the first list's last time stands
                // for all.
                if (rtgraph_col4.Count > 0)
                {
                    ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur <= ri.Date)
                        return;
                }

                // Every list gets a point in every mode, even one the current mode does not draw,
                // so switching modes brings back a full history for each line.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = cur, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = cur, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = cur, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = cur, Rate = value4 });

                if (bIndividual != 3 || bIndividual != 4)
                {
                    string value;
                    // Walks the children backwards so that removing one does not shift the indexes
                    // still to visit. Only children whose runtime type name is LineGraph go; every
                    // child of another type stays in place.
                    for (int i = realtimePlotter.Children.Count - 1; i >= 0; i--)
                    {
                        value = realtimePlotter.Children[i].GetType().Name;
                        if (value == "LineGraph")
                        {
                            realtimePlotter.Children.Remove(realtimePlotter.Children[i]);
                        }
                    }

                    // List 3 keeps filling in this mode but is not drawn.
                    if (bIndividual == 4)	// Unit 1 Temp, Unit 2 Temp, Humi
                    {
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    else if (bIndividual == 3)	// Unit 1 Temp, Unit 2 Temp, Avg, Humi
                    {
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("average_sensor_value"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    else			// TEMP, Humi
                    {
                        // Any other mode draws list 1 under the generic temperature title together
                        // with humidity; lists 2 and 3 are still recorded.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    bMode = bIndividual;
                }
            }
            catch (Exception ex)
            {
                // Writes the message and stack trace to the log; the exception does not reach the
                // dispatcher.
                Logging.PrintLog("DV_UCIndividualControlV11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        // 제상시작/ 제상정지
        protected void SetupChangeDefrostValue(ushort address, ushort value, byte mask, string name)
        {

            // Users with NORMAL authority get a message and nothing is asked or sent.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // bStop is true when the mask bit is already set in the current value, so the question
            // offered is to stop defrosting; when the bit is clear the question is to start it.
            bool bStop = (value & mask) > 0;

            MessageBoxResult result;
            if (bStop)
                result = MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_stop_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_start_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // The dialog has only Yes and No, so anything else carries on.
            if (result == MessageBoxResult.No)
                return;

            // After the flip, bStop means the bit is to be set. ~mask widens to an int with every
            // other bit set, so only the mask bit is cleared: value 0x0103 with mask 0x02 gives
            // 0x0101, and when the bit was clear, 0x0101 becomes 0x0103 through the OR below.
            bStop = !bStop;
            ushort send_data = (ushort)(value & (0xFF00 | ~mask));
            if (bStop)
                send_data |= mask;

            // The logged text says run when the bit is being set and stop when it is cleared; the
            // same choice goes to SetValueForController as 1 or 0 next to the constant 0x02.
            string str = string.Format("{0} - {1} : {2}", name, Res2Str("defrost"), bStop ? Res2Str("run") : Res2Str("stop"));
            // On success a confirmation is shown and the method returns; on failure the manager's
            // DisplayErrMsg is shown instead.
            if (SetValueForController(address, send_data, str, 0x02, (bStop ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        // 전원(Only UP)
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the mouse-up of the power image acts. Without a controller there is no cached
            // value to start from, so an error message is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Hands register 262, its cached value from recent_data[62] and mask 0x0001 to the
            // base helper, which works with the value as it stood at the last update.
            SetupChangePowerValue(262, (ushort)controller.recent_data[62], 0x0001);
        }

        // Unit1 설정온도
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The range follows unit 1's sensor type, register 242 cached at recent_data[42]: 0,
            // listed as NTC, allows -40.0 to 40.0℃, any other value -100.0 to 100.0℃. The factor
            // 10 matches the tenths UpdateUI divides out.
            if (controller.recent_data[42] == 0) //센서유형을 확인하여 설정범위 조정
                SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else
                SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        // Unit1 냉각설정온도
        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Cooling deviation allows 1.0 to 30.0℃ in tenths; unit 2 uses register 203 with the
            // same range.
            SetupControllerValue(sender, "℃", 202, 10, string.Format("{0}{1}", Res2Str("range"), ":1.0~30.0℃"), 1, 30);
        }
        

        // Unit2 설정온도
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as unit 1, using unit 2's sensor type, register 243 cached at
            // recent_data[43].
            if(controller.recent_data[43] == 0) //센서유형을 확인하여 설정범위 조정
                SetupControllerValue(sender, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), -40, 40);
            else
                SetupControllerValue(sender, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), -100, 100);
        }

        // Unit2 냉각설정온도
        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 203, 10, string.Format("{0}{1}", Res2Str("range"), ":1.0~30.0℃"), 1, 30);
        }

        // 습도설정값
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity set value allows 20.0 to 90.0%, stored in tenths like the display.
            SetupControllerValue(sender, "%", 204, 10, string.Format("{0}{1}", Res2Str("range"), ":20.0~90.0%"), 20, 90);
        }

        // 습도설정차
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            // Humidity deviation allows 0.1 to 9.9%, so 0 cannot be entered.
            SetupControllerValue(sender, "%", 205, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9%"), 0.1, 9.9);
        }

        // 정전복귀
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delays where 0 means unused pass 0 with the unused label as the one value allowed
            // outside 1 to 250, plus whether the cached value already equals 0; UpdateUI shows
            // that same 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        // 정지지연
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        // 냉각지연
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay has the longest range of these delays, 1 to 900 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~900", Res2Str("sec")), 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        // 압축기지연
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        // 펌프다운
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down labels its special 0 as LP, matching what UpdateUI shows for register 210.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[10] == 0);
        }
        
        // 에어블로우방식
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            // Offers codes 0 to 2 with the labels UpdateUI uses for register 211, passing the
            // cached code from recent_data[11].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("switching"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        // 순환팬 교대운전 가동
        private void btnSetupFanSwitchingRun_Click(object sender, RoutedEventArgs e)
        {
            // Fan switching run and stop take 1 to 60 minutes and have no unused value.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 212, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        // 순환팬 교대운전 정지
        private void btnSetupFanSwitchingStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 213, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        // 압축기제어
        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            // All five compressor modes are offered. The layout changes only when UpdateUI next
            // reads register 215, which then sets rows, buttons and titles.
            ListValueItems items = new ListValueItems();
            items.Add(0,  Res2Str("simultaneous_control"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
			items.Add(3, Res2Str("average_control"));
			items.Add(4, Res2Str("indivisual_control"));
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

		// 냉매교대운전
		private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
		{
			// Two switching methods, codes 0 and 1, for register 255.
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(sender, controller.recent_data[55], 255, true, items);
		}

		// 습도사용
		private void btnSetupHumiUsed_Click(object sender, RoutedEventArgs e)
		{
			// Humidity control is off with 0 and on with 1, the codes UpdateUI shows for register
			// 256.
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender, controller.recent_data[56], 256 , true, items);
		}

		// 원격경보
		private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote and humidity alarm delays both allow 1 to 250 seconds, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }
        
        // 습도경보
        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        // Unit1 팬경보
        private void btnSetupAlarmFan1_Click(object sender, RoutedEventArgs e)
        {
            // Unit 1 fan and compressor alarm delays follow the same 1 to 250 second rule.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        // Unit1 압축기경보
        private void btnSetupAlarmComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        // Unit1 저압경보
        private void btnSetupAlarmLP1_Click(object sender, RoutedEventArgs e)
        {
            // Unit 1 low-pressure alarm delay allows up to 600 seconds, while unit 2's, at
            // register 226, allows up to 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        // Unit1 제상경보
        private void btnSetupAlarmDefrost1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost alarm delays, 221 for unit 1 and 224 for unit 2, follow the 1 to 250 second
            // rule.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        // Unit2 팬경보
        private void btnSetupAlarmFan2_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 fan and compressor alarm delays use registers 222 and 223.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        // Unit2 압축기경보
        private void btnSetupAlarmComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        // Unit2 저압경보
        private void btnSetupAlarmLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        // Unit2 제상경보
        private void btnSetupAlarmDefrost2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        // 압력스위치 불안정 횟수
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Instability count allows 1 to 20 per hour, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"), 231, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~20", Res2Str("count_per_hour")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        // Unit1 저온경보
        private void btnSetupAlarmLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm limits use -1000 as the unused value, the marker UpdateUI shows as
            // unused. The range -99.9 to 100.0 keeps real limits clear of it.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 234, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100, true, -1000, Res2Str("unused"), controller.recent_data[34] == -1000);
            
        }

        // Unit1 고온경보
        private void btnSetupAlarmHighTemper1_Click(object sender, RoutedEventArgs e)
        {
             SetupControllerValue_SingleMatchedValue(sender, "℃", 232, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100, true, -1000, Res2Str("unused"), controller.recent_data[32] == -1000);
        }

        // Unit1 저온지연
        private void btnSetupAlarmLowTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm delays take 1 to 250 seconds and have no unused value, matching
            // how UpdateUI always shows them as seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 229, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        // Unit1 고온지연
        private void btnSetupAlarmHighTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 227, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        // Unit2 저온경보
        private void btnSetupAlarmLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 235, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100, true, -1000, Res2Str("unused"), controller.recent_data[35] == -1000);

        }

        // Unit2 고온경보
        private void btnSetupAlarmHighTemper2_Click(object sender, RoutedEventArgs e)
        {
           SetupControllerValue_SingleMatchedValue(sender, "℃", 233, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), -99.9, 100, true, -1000, Res2Str("unused"), controller.recent_data[33] == -1000);
        }

        // Unit2 저온지연
        private void btnSetupAlarmLowTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 230, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        // Unit2 고온지연
        private void btnSetupAlarmHighTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 228, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250);
        }

        // Unit1 제상방식
        private void btnSetupDefrostType1_Click(object sender, RoutedEventArgs e)
        {
            // Offers the four defrost types with the same codes UpdateUI maps for register 236.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[36], 236, true, items);
        }

        // Unit1 제상주기
        private void btnSetupDefrostCycle1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle allows 1 to 24 hours.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);
        }

        // Unit1 제상시간
        private void btnSetupDefrostTime1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time allows 1 to 60 minutes.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 240, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        // Unit2 제상방식
        private void btnSetupDefrostType2_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 defrost type uses register 237 and its cached value at recent_data[37].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[37], 237, true, items);
        }

        // Unit2 제상주기
        private void btnSetupDefrostCycle2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 239, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), 1, 24);
        }

        // Unit2 제상시간
        private void btnSetupDefrostTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 241, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), 1, 60);
        }

        // 제상종료순환팬지연
        private void btnSetupDefrostNFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Defrost end fan delay allows 1 to 250 seconds, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        // 제상종료냉각지연
        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Defrost end cooling delay follows the same rule at register 254.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        // Unit1 온도센서선택
        private void btnSetupSensorType1_Click(object sender, RoutedEventArgs e)
        {
            // Changing this register also changes the set-point range btnSetupTemper1_Click
            // offers, once recent_data[42] holds the new type.
            ListValueItems items = new ListValueItems();
            items.Add(0, "NTC");
            items.Add(1, "PT");
            SetupControllerListValue(sender, controller.recent_data[42], 242, true, items);
        }

        // Unit2 온도센서선택
        private void btnSetupSensorType2_Click(object sender, RoutedEventArgs e)
        {
            // Same for unit 2, affecting btnSetupTemper2_Click through recent_data[43].
            ListValueItems items = new ListValueItems();
            items.Add(0, "NTC");
            items.Add(1, "PT");
            SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
        }

        // Unit1 PT하한
        private void btnSetupPTLowerLimit1_Click(object sender, RoutedEventArgs e)
        {
            // PT limits allow -20.0 to 40.0℃ in tenths; lower and upper limits share the same
            // range.
            ParameterSetupControllerValue(sender, "℃", 244, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        // Unit1 PT상한
        private void btnSetupPTUpperLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 246, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        // Unit2 PT하한
        private void btnSetupPTLowerLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        // Unit2 PT상한
        private void btnSetupPTUpperLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 247, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), -20, 40);
        }

        // 온도 1 보정
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets allow -9.9 to 9.9 with factor 10, matching the tenths UpdateUI
            // displays, where -15 shows as -1.5℃.
            ParameterSetupControllerValue(sender, "℃", 257, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        // 온도 2 보정
        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        // 온도 3 보정
        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 259, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        // 온도 4 보정
        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 260, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), -9.9, 9.9);
        }

        // 습도 보정
        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // Humidity calibration uses the same ±9.9 range, in percent.
            ParameterSetupControllerValue(sender, "%", 261, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9%"), -9.9, 9.9);
        }

        /// <summary>
        /// Puts the view back to its blank state: both animations stopped, the power and defrost
        /// buttons and every LED drawn with zero value and zero mask, and the readings, counters
        /// and setup texts emptied. The chart, the layout rows and the mode-dependent titles are
        /// left as they were.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops both unit animations as a whole, whatever parts UpdateUI last switched on.
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // Image
            SetImagePowerButton(imgPower, 0, 0);
            // Both defrost buttons are reset with zero value and zero mask, like the power button.
            SetImageDefrostButton(imgDefrost1, 0, 0);
            SetImageDefrostButton(imgDefrost2, 0, 0);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgSystemHeating);

            // 출력
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputDefrost1);
            SetLEDForSystem(0, 0, imgOutputDefrost2);
            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);

            // 경보
            SetLEDForSystem(0, 0, imgWarnAI1);
            SetLEDForSystem(0, 0, imgWarnAI2);
            SetLEDForSystem(0, 0, imgWarnAI3);
            SetLEDForSystem(0, 0, imgWarnAI4);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnDefrost1);
            SetLEDForSystem(0, 0, imgWarnDefrost2);
            SetLEDForSystem(0, 0, imgWarnFan1);
            SetLEDForSystem(0, 0, imgWarnFan2);
            SetLEDForSystem(0, 0, imgWarnHighTemper1);
            SetLEDForSystem(0, 0, imgWarnHighTemper2);
            SetLEDForSystem(0, 0, imgWarnHumi);
            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper1);
            SetLEDForSystem(0, 0, imgWarnLowTemper2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);

            // TextBlock
            UpdateTextBlock(curTemper1, "");
            UpdateTextBlock(curTemper2, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");
            UpdateTextBlock(txtDefrostingTime1, "");
            UpdateTextBlock(txtDefrostingTime2, "");
            UpdateTextBlock(txtSetupAI1Cal, "");
            UpdateTextBlock(txtSetupAI2Cal, "");
            UpdateTextBlock(txtSetupAI3Cal, "");
            UpdateTextBlock(txtSetupAI4Cal, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmComp1, "");
            UpdateTextBlock(txtSetupAlarmComp2, "");
            UpdateTextBlock(txtSetupAlarmDefrost1, "");
            UpdateTextBlock(txtSetupAlarmDefrost2, "");
            UpdateTextBlock(txtSetupAlarmFan1, "");
            UpdateTextBlock(txtSetupAlarmFan2, "");
            UpdateTextBlock(txtSetupAlarmHighTemper1, "");
            UpdateTextBlock(txtSetupAlarmHighTemper2, "");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay1, "");
            UpdateTextBlock(txtSetupAlarmHighTemperDelay2, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper1, "");
            UpdateTextBlock(txtSetupAlarmLowTemper2, "");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay1, "");
            UpdateTextBlock(txtSetupAlarmLowTemperDelay2, "");
            UpdateTextBlock(txtSetupAlarmLP1, "");
            UpdateTextBlock(txtSetupAlarmLP2, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupComp, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompSwitching, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev1, "");
            UpdateTextBlock(txtSetupCoolingDev2, "");
            UpdateTextBlock(txtSetupDefrostCycle1, "");
            UpdateTextBlock(txtSetupDefrostCycle2, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNFanDelay, "");
            UpdateTextBlock(txtSetupDefrostTime1, "");
            UpdateTextBlock(txtSetupDefrostTime2, "");
            UpdateTextBlock(txtSetupDefrostType1, "");
            UpdateTextBlock(txtSetupDefrostType2, "");
            UpdateTextBlock(txtSetupFanSwitchingRun, "");
            UpdateTextBlock(txtSetupFanSwitchingStop, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumiUsed, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPTLowerLimit1, "");
            UpdateTextBlock(txtSetupPTLowerLimit2, "");
            UpdateTextBlock(txtSetupPTUpperLimit1, "");
            UpdateTextBlock(txtSetupPTUpperLimit2, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorType1, "");
            UpdateTextBlock(txtSetupSensorType2, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper1, "");
            UpdateTextBlock(txtSetupTemper2, "");
        }

        // Unit1 가열설정온도
        private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation allows 0.1 to 9.9℃ in tenths, written to register 290, which
            // UpdateUI reads back.
            SetupControllerValue(sender, "℃", 290, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

        // Unit2 가열설정온도
        private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 heating deviation uses register 291 with the same range.
            SetupControllerValue(sender, "℃", 291, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), 0.1, 9.9);
        }

		// 히터교대운전
		private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
		{
			// Offers the two heater switching methods for register 292, passing the cached code
			// from recent_data[92].
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(sender, controller.recent_data[92], 292, true, items);
		}
	}
}
