/*
 * Shows one controller's live state and settings on a detail page, and lets the user write new
 * settings back to it. UpdateUI takes the controller's raw data block and decodes settings at
 * addresses 200–261 and 290–298, status bit flags at offsets 127–150, and readings at 276–288. It
 * uses them to refresh text, LEDs, unit animations and the layout for the current control mode.
 * Each refresh ends with one sample for the realtime chart, which is queued onto the plotter's
 * dispatcher; that step trims old points and rebuilds the line series for the mode. The click
 * handlers open edit dialogs keyed by address, using the last values cached in
 * controller.recent_data, with that data indexed by address minus 200.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Media.Animation;
using System.Linq.Expressions;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using Util;
using Common;
using Facilities;
using XControls;
using XProtocol.SetupWindows;
using System.Windows.Threading;

#endregion

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC400RDUALControlV15.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC400RDUALControlV15 : BaseDetailView
    {
        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall so that method can be wrapped and queued
        /// through Dispatcher.BeginInvoke with a boxed argument array.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, int bIndividual);

        /// <summary>
        /// One point history per chart series: unit 1 temperature, unit 2 temperature, the third
        /// temperature value and humidity, in that order. All four get a point with the same
        /// timestamp on each refresh, and each is trimmed from the front as its points age out.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;
        /// <summary>
        /// Holds the mode argument from the most recent chart rebuild in UpdateRealtimeGraphCall;
        /// nothing else in this code reads or writes it.
        /// </summary>
        int bMode = 0;
        /// <summary>
        /// Fixed palette indexed like the series collections, so a series keeps its color when the
        /// chart is rebuilt for another mode; Init refills it.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = new System.Windows.Media.Color[4];

        /// <summary>
        /// Leaves controller and the controller title unset, so only the XAML and the chart and
        /// animation defaults from Init are in place.
        /// </summary>
        public DV_UC400RDUALControlV15() : base()
        {            
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The title must be written after InitializeComponent, because txtDetailController only
        /// exists once the XAML has been loaded.
        /// </summary>
        public DV_UC400RDUALControlV15(Controller ctrl, string controllerName) : base()
        {            
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            // Stored in the base-class field that the edit handlers read recent_data from and send
            // new values through.
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Sets up the default chart, with four line series, and puts both unit animations into
        /// their no-door state. Both constructors call it after InitializeComponent, because it
        /// touches realtimePlotter and the animation elements.
        /// </summary>
        void Init()
        {
            // Rebuilds the array that the field initializer already created, so the colors are
            // always set no matter which constructor ran.
            rt_colors = new System.Windows.Media.Color[4];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(255, 3, 199);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // These first series are replaced by UpdateRealtimeGraphCall on the first refresh,
            // which removes every LineGraph child and adds the set for the current mode.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[2], 2, Res2Str("average_sensor_value"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[3], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            
            // Sets the "ShowDoor" state to false on both the unit 1 and unit 2 animations before
            // any data arrives.
            UpdateAnimation(ani1, "ShowDoor", false);
	    UpdateAnimation(ani2, "ShowDoor", false);            
        }
		
		/// <summary>
		/// Wraps a point collection as a chart source, so the plotter reads each item's Date as X
		/// and its Rate as Y when it draws.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var customerNameSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis converts DateTime to the double that the chart plots, so the X values line
            // up with the date axis labels.
            customerNameSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            customerNameSource.SetYMapping(ci => ci.Rate);

            return customerNameSource;
        }

        /// <summary>
        /// Decodes one raw data block and refreshes the whole view. The steps run in this order:
        /// setup values, mode-dependent layout, status LEDs, animations, current readings, defrost
        /// timers, then the chart sample. An empty or null block returns before anything is
        /// touched, so the previous display stays as it was.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Both guards must come first, because every later read indexes into data at fixed
            // offsets up to 298.
            if (data == null) return;
            if (data.Length == 0) return;

            // Signed 16-bit readings are shown in tenths. For example, a raw 253 is shown as
            // "25.3℃" and a raw -45 as "-4.5℃".
            Int16 i16 = 0;
            UInt16 ui16 = 0;
            double curTemperValue1 = 0;
            double curTemperValue2 = 0;
            double curTemperValue3 = 0;
            double curHumiValue = 0;

            // Reused for every label. A value-to-text branch with no match for the raw value
            // leaves s unchanged from the previous line.
            string s = string.Empty;

            // Set PageSetup            
            i16 = CalAddress.mGetConverterAddrToInt16(data, 200); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupTemper1, s);
            // Same pattern as address 200 above: the signed raw value × 0.1 is formatted with one
            // decimal and a unit symbol.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 201); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupTemper2, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 202); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupCoolingDev1, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 203); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupCoolingDev2, s);
            // Humidity settings use the same tenths scaling but show a percent sign. For example,
            // a raw 555 is shown as "55.5%".
            i16 = CalAddress.mGetConverterAddrToInt16(data, 204); s = string.Format("{0:F1}%", i16 * 0.1); UpdateTextBlock(txtSetupHumi, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 205); s = string.Format("{0:F1}%", i16 * 0.1); UpdateTextBlock(txtSetupHumiDev, s);
            // For delay registers, a raw 0 means the feature is off and is shown as the "unused"
            // text; any other value is a count of seconds. For example, a raw 30 is shown as "30"
            // plus the seconds text.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 206); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupPowerReturn, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 207); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupStopDelay, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 208); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupCoolingDelay, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 209); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupCompDelay, s);
            // The pump-down register shows the literal "LP" for 0 instead of "unused"; other
            // values are seconds.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 210); if (ui16 == 0) s = "LP"; else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupPumpDown, s);
            // Maps 0, 1 and 2 to the manual, auto and switching labels, matching the list that
            // btnSetupAirblowType_Click offers.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 211); if (ui16 == 0) s = Res2Str("manual"); else if (ui16 == 1) s = Res2Str("auto"); else if (ui16 == 2) s = Res2Str("switching"); UpdateTextBlock(txtSetupAirblowType, s);
            // Fan switching run and stop times have no off value, so 0 is shown as "0" plus the
            // minutes text.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 212); s = ui16.ToString() + Res2Str("minute"); UpdateTextBlock(txtSetupFanSwitchingRun, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 213); s = ui16.ToString() + Res2Str("minute"); UpdateTextBlock(txtSetupFanSwitchingStop, s);

            // Address 215 selects the control mode, and this changes the layout as well as the
            // label. Value 4 is the individual mode, 3 is the average mode, and 0–2 are the
            // single-unit modes listed in btnSetupComp_Click.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Individual mode shows the second unit's setup buttons and renames the first set with
            // per-unit titles. It gives row rdTemper2 45 px and collapses row rdTemper3.
            if (ui16 == 4)
            {
                s = Res2Str("indivisual_control");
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

                // A height of 0 pixels hides a grid row without removing its content, so later
                // text updates to those controls still succeed.
                SetRowDefinitionHeight(rdTemper2, 45, System.Windows.GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 0, System.Windows.GridUnitType.Pixel);                
            }
            else if (ui16 == 3)
            {
                // Average mode shows the same second-unit buttons and per-unit titles as
                // individual mode.
                s = Res2Str("average_control");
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

                // The only difference from individual mode is that rdTemper3 is also opened to 45
                // px, which shows a third temperature row.
                SetRowDefinitionHeight(rdTemper2, 45, System.Windows.GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 45, System.Windows.GridUnitType.Pixel);      
            }
            else
            {
                // Any other mode value hides every second-unit button and uses generic titles,
                // since only one set of setpoints applies.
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

                // Both extra temperature rows collapse to zero height in the single-unit modes.
                SetRowDefinitionHeight(rdTemper2, 0, System.Windows.GridUnitType.Pixel);
                SetRowDefinitionHeight(rdTemper3, 0, System.Windows.GridUnitType.Pixel);                

                // The label for 0, 1 or 2 is chosen only on this path; the two branches above set
                // their labels when they are entered.
                if (ui16 == 0) s = Res2Str("simultaneous_control"); else if (ui16 == 1) s = Res2Str("step1"); else if (ui16 == 2) s = Res2Str("step2");
            }
            // s now holds the mode label from whichever branch ran.
            UpdateTextBlock(txtSetupComp, s);

            // Alarm delay registers 217–226 all follow the rule that 0 shows "unused" and any
            // other value shows seconds.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 217); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmRemote, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 218); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmHumi, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 219); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmFan1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 220); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmComp1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 221); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmDefrost1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 222); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmFan2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 223); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmComp2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 224); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmDefrost2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 225); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmLP1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 226); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmLP2, s);
            // High and low temperature alarm delays have no off value, so a raw 0 is shown as zero
            // seconds.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 227); s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmHighTemperDelay1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 228); s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmHighTemperDelay2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 229); s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmLowTemperDelay1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 230); s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupAlarmLowTemperDelay2, s);
            // The value counts events per hour, with 0 meaning unused. For example, a raw 5 is
            // shown as "5" plus the per-hour text.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 231); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("count_per_hour"); UpdateTextBlock(txtSetupAlarmLPUnstable, s);
            // Alarm temperature limits use a raw -1000 as the "unused" marker instead of 0,
            // because 0 is a valid temperature of 0.0℃. Any other raw value is scaled by 0.1.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 232); if (i16 == -1000) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAlarmHighTemper1, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 233); if (i16 == -1000) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAlarmHighTemper2, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 234); if (i16 == -1000) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAlarmLowTemper1, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 235); if (i16 == -1000) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAlarmLowTemper2, s);
            // Defrost type: 0 is unused, 1 is natural, 2 is heater and 3 is hotgas, in the same
            // order as the list in btnSetupDefrostType1_Click.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 236); if (ui16 == 0) s = Res2Str("unused"); else if (ui16 == 1) s = Res2Str("natural"); else if (ui16 == 2) s = Res2Str("heater"); else if (ui16 == 3) s = Res2Str("hotgas"); UpdateTextBlock(txtSetupDefrostType1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 237); if (ui16 == 0) s = Res2Str("unused"); else if (ui16 == 1) s = Res2Str("natural"); else if (ui16 == 2) s = Res2Str("heater"); else if (ui16 == 3) s = Res2Str("hotgas"); UpdateTextBlock(txtSetupDefrostType2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 238); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtSetupDefrostCycle1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 239); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtSetupDefrostCycle2, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 240); s = ui16.ToString() + Res2Str("minute"); UpdateTextBlock(txtSetupDefrostTime1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 241); s = ui16.ToString() + Res2Str("minute"); UpdateTextBlock(txtSetupDefrostTime2, s);
            // Sensor type: 0 is NTC and 1 is PT. The same cached value also chooses the allowed
            // setpoint range in btnSetupTemper1_Click and btnSetupTemper2_Click.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 242); if (ui16 == 0) s = "NTC"; else if (ui16 == 1) s = "PT"; UpdateTextBlock(txtSetupSensorType1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 243); if (ui16 == 0) s = "NTC"; else if (ui16 == 1) s = "PT"; UpdateTextBlock(txtSetupSensorType2, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 244); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupPTLowerLimit1, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 245); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupPTLowerLimit2, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 246); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupPTUpperLimit1, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 247); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupPTUpperLimit2, s);
            // Accumulated run times are whole hours with no off value. Fan, compressor and
            // humidifier use addresses 248–252; the heaters use 293–294 further down.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 248); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtFan1AccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 249); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtComp1AccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 250); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtFan2AccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 251); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtComp2AccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 252); s = ui16.ToString() + Res2Str("hours"); UpdateTextBlock(txtHumiAccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 253); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupDefrostNFanDelay, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 254); if (ui16 == 0) s = Res2Str("unused"); else s = ui16.ToString() + Res2Str("sec"); UpdateTextBlock(txtSetupDefrostNCoolingDelay, s);
            // 0 shows the sequential-shift label and 1 shows the integral-shift label.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 255); if (ui16 == 0) s = Res2Str("seq_shift"); else if (ui16 == 1) s = Res2Str("integral_shift"); UpdateTextBlock(txtSetupCompSwitching, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 256); if (ui16 == 0) s = Res2Str("unused"); else if (ui16 == 1) s = Res2Str("used"); UpdateTextBlock(txtSetupHumiUsed, s);
            // Sensor calibration offsets use signed tenths, so they can be negative. For example,
            // a raw -12 is shown as "-1.2℃".
            i16 = CalAddress.mGetConverterAddrToInt16(data, 257); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAI1Cal, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 258); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAI2Cal, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 259); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAI3Cal, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 260); s = string.Format("{0:F1}℃", i16 * 0.1); UpdateTextBlock(txtSetupAI4Cal, s);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 261); s = string.Format("{0:F1}%", i16 * 0.1); UpdateTextBlock(txtSetupHumiCal, s);
          
            // Byte 128 holds system state flags. Bit 0x01 drives the power button image, 0x02 and
            // 0x04 the two defrost LEDs, and 0x08, 0x10 and 0x20 the cooling, humidity and heating
            // LEDs.
            SetImagePowerButton(imgPower, data[128], 0x01);
            SetLEDForSystem(data[128], 0x02, imgDefrost1);
            SetLEDForSystem(data[128], 0x04, imgDefrost2);
            SetLEDForSystem(data[128], 0x08, imgSystemCooling);
            SetLEDForSystem(data[128], 0x10, imgSystemHumi);
            SetLEDForSystem(data[128], 0x20, imgSystemHeating);
            // The remote indicator is the one system flag read from byte 127 (bit 0x10).
            SetLEDForSystem(data[127], 0x10, imgSystemRemote);

            // Byte 130 holds unit 1 warnings, one bit per LED: 0x01 fan, 0x02 compressor, 0x04 LP,
            // 0x10 LP unstable, 0x20 defrost, 0x40 low temperature, 0x80 high temperature.
            SetLEDForWarning(data[130], 0x01, imgWarnFan1);
            SetLEDForWarning(data[130], 0x02, imgWarnComp1);
            SetLEDForWarning(data[130], 0x04, imgWarnLP1);
            SetLEDForWarning(data[130], 0x10, imgWarnLP1Unstable);
            SetLEDForWarning(data[130], 0x20, imgWarnDefrost1);
            SetLEDForWarning(data[130], 0x40, imgWarnLowTemper1);
            SetLEDForWarning(data[130], 0x80, imgWarnHighTemper1);

            // Byte 129 holds unit 2's warnings, using the same bit layout as byte 130.
            SetLEDForWarning(data[129], 0x01, imgWarnFan2);
            SetLEDForWarning(data[129], 0x02, imgWarnComp2);
            SetLEDForWarning(data[129], 0x04, imgWarnLP2);
            SetLEDForWarning(data[129], 0x10, imgWarnLP2Unstable);
            SetLEDForWarning(data[129], 0x20, imgWarnDefrost2);
            SetLEDForWarning(data[129], 0x40, imgWarnLowTemper2);
            SetLEDForWarning(data[129], 0x80, imgWarnHighTemper2);

            // Byte 132 holds sensor and humidity warnings: bits 0x01–0x08 for the four analog
            // inputs, 0x10 for humidity and 0x20 for the humidity sensor.
            SetLEDForWarning(data[132], 0x01, imgWarnAI1);
            SetLEDForWarning(data[132], 0x02, imgWarnAI2);
            SetLEDForWarning(data[132], 0x04, imgWarnAI3);
            SetLEDForWarning(data[132], 0x08, imgWarnAI4);
            SetLEDForWarning(data[132], 0x10, imgWarnHumi);
            SetLEDForWarning(data[132], 0x20, imgWarnHumiSensor);

            // Byte 148 holds the output flags. The low nibble belongs to unit 1 and the high
            // nibble to unit 2, each with the order fan, solenoid, compressor, defrost. The
            // animations below reuse these bits.
            SetLEDForSystem(data[148], 0x01, imgOutputFan1);            
            SetLEDForSystem(data[148], 0x02, imgOutputSol1);            
            SetLEDForSystem(data[148], 0x04, imgOutputComp1);            
            SetLEDForSystem(data[148], 0x08, imgOutputDefrost1);               
            SetLEDForSystem(data[148], 0x10, imgOutputFan2);
            SetLEDForSystem(data[148], 0x20, imgOutputSol2);            
            SetLEDForSystem(data[148], 0x40, imgOutputComp2);            
            SetLEDForSystem(data[148], 0x80, imgOutputDefrost2);

            // Byte 150 holds the humidifier (0x01) and heater (0x02, 0x04) outputs. Each heater
            // bit also switches on its unit's Defrost animation, together with the defrost output
            // bit. For example, unit 1 animates a defrost when bit 0x08 of byte 148 or bit 0x02 of
            // byte 150 is set.
            SetLEDForSystem(data[150], 0x01, imgOutputHumi);
            SetLEDForSystem(data[150], 0x02, imgOutputHeater1);
            SetLEDForSystem(data[150], 0x04, imgOutputHeater2);

            //Update Animations
            if (((data[148] & 0x08) > 0) || ((data[150] & 0x02) > 0)) UpdateAnimation(ani1, "Defrost", true);
            else UpdateAnimation(ani1, "Defrost", false);

            // Each animation part is switched on or off on every refresh, so a part stops as soon
            // as its output bit clears.
            if ((data[148] & 0x02) > 0) UpdateAnimation(ani1, "SolenoidValve", true);
            else UpdateAnimation(ani1, "SolenoidValve", false);
            
            // A single compressor output bit (0x04) drives three animation parts at once:
            // Compressor, Condensor and Pipe.
            if ((data[148] & 0x04) > 0)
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

            // The fan output bit (0x01) drives the Evaporator animation part.
            if ((data[148] & 0x01) > 0) UpdateAnimation(ani1, "Evaporator", true);
            else UpdateAnimation(ani1, "Evaporator", false);

            // Unit 2 follows the same rules using the high nibble of byte 148 and heater bit 0x04
            // of byte 150. For example, a byte 148 value of 0x40 runs only unit 2's compressor,
            // condenser and pipe.
            if (((data[148] & 0x80) > 0) || ((data[150] & 0x04) > 0)) UpdateAnimation(ani2, "Defrost", true);
            else UpdateAnimation(ani2, "Defrost", false);

            if ((data[148] & 0x20) > 0) UpdateAnimation(ani2, "SolenoidValve", true);
            else UpdateAnimation(ani2, "SolenoidValve", false);
            
            if ((data[148] & 0x40) > 0)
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

            if ((data[148] & 0x10) > 0) UpdateAnimation(ani2, "Evaporator", true);
            else UpdateAnimation(ani2, "Evaporator", false);
            
            //RealtimeGraph
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The average temperature at address 295 is read and shown only in average mode (3).
            // In the other modes curAvgTemp keeps its last text.
            if (ui16 == 3)
            {
                i16 = CalAddress.mGetConverterAddrToInt16(data, 295); curTemperValue3 = i16 * 0.1;
                s = string.Format("{0:F1}℃", curTemperValue3); UpdateTextBlock(curAvgTemp, s);
            }

            // Byte 88 chooses which address feeds unit 1's current temperature: 276 when it is
            // zero, and 278 otherwise.
            if (data[88] == 0)
            {
                i16 = CalAddress.mGetConverterAddrToInt16(data, 276); curTemperValue1 = i16 * 0.1;
                s = string.Format("{0:F1}℃", curTemperValue1); UpdateTextBlock(curTemper1, s);
            }
            else
            {
                i16 = CalAddress.mGetConverterAddrToInt16(data, 278); curTemperValue1 = i16 * 0.1;
                s = string.Format("{0:F1}℃", curTemperValue1); UpdateTextBlock(curTemper1, s);
            }

            // Byte 90 makes the same choice for unit 2, between addresses 277 and 279.
            if (data[90] == 0)
            {
                i16 = CalAddress.mGetConverterAddrToInt16(data, 277); curTemperValue2 = i16 * 0.1;
                s = string.Format("{0:F1}℃", curTemperValue2); UpdateTextBlock(curTemper2, s);
            }
            else
            {
                i16 = CalAddress.mGetConverterAddrToInt16(data, 279); curTemperValue2 = i16 * 0.1;
                s = string.Format("{0:F1}℃", curTemperValue2); UpdateTextBlock(curTemper2, s);
            }

            // Humidity is read as signed tenths and sent to the chart as the fourth series value.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 280); curHumiValue = i16 * 0.1;
            s = string.Format("{0:F1}%", curHumiValue); UpdateTextBlock(curHumi, s);      

            // When unit 1's defrost flag (bit 0x02 of byte 128) is clear, the label shows the time
            // until the next defrost as hours (283) and minutes (281). When the flag is set, it
            // shows the time remaining in the defrost as minutes (287) and seconds (285).
            if ((data[128] & 0x02) == 0) // Defrost Off
            {
                ui16 = CalAddress.mGetConverterAddrToUInt16(data, 283);
                ushort minute = CalAddress.mGetConverterAddrToUInt16(data, 281);
                
                s = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"),
                    ui16,Res2Str("hours"),minute,Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime1, s);
            }
            else
            {
                // Both parts are shown as raw numbers, so a 2-minute 5-second remainder is shown
                // as "2" plus the minutes text and "5" plus the seconds text, with no
                // zero-padding.
                ushort minute = CalAddress.mGetConverterAddrToUInt16(data, 287);
                ushort second = CalAddress.mGetConverterAddrToUInt16(data, 285);
                s = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),
                    minute, Res2Str("minute"), second, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime1, s);
            }

            // Unit 2 uses bit 0x04 of byte 128. Its registers are hours at 284 and minutes at 282
            // before defrost, and minutes at 288 and seconds at 286 during defrost.
            if ((data[128] & 0x04) == 0) // Defrost Off
            {
                ui16 = CalAddress.mGetConverterAddrToUInt16(data, 284);
                ushort minute = CalAddress.mGetConverterAddrToUInt16(data, 282);

                s = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_to_defrost"),
                    ui16, Res2Str("hours"), minute, Res2Str("minute"));
                UpdateTextBlock(txtDefrostingTime2, s);
            }
            else
            {
                ushort minute = CalAddress.mGetConverterAddrToUInt16(data, 288);
                ushort second = CalAddress.mGetConverterAddrToUInt16(data, 286);
                s = string.Format("{0} {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),
                    minute, Res2Str("minute"), second, Res2Str("sec"));
                UpdateTextBlock(txtDefrostingTime2, s);
            }
            
            // Heating deviation is read as unsigned, so 0 can mean unused. Any other value is in
            // tenths; for example, a raw 15 is shown as "1.5℃".
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 290); if (ui16 == 0) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", ui16 * 0.1); UpdateTextBlock(txtSetupHeatingDev1, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 291); if (ui16 == 0) s = Res2Str("unused"); else s = string.Format("{0:F1}℃", ui16 * 0.1); UpdateTextBlock(txtSetupHeatingDev2, s);
            // 0 shows the sequential-shift label and 1 shows the integral-shift label.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 292); if (ui16 == 0) s = Res2Str("seq_shift"); else if (ui16 == 1) s = Res2Str("integral_shift"); UpdateTextBlock(txtSetupHeatingSwitching, s);
            // Heater accumulated hours are shown without the "unused" case, the same way as the
            // other run-time counters.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 293); s = string.Format("{0}{1}", ui16.ToString(), Res2Str("hours")); UpdateTextBlock(txtHeater1AccumTime, s);
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 294); s = string.Format("{0}{1}", ui16.ToString(), Res2Str("hours")); UpdateTextBlock(txtHeater2AccumTime, s);

            
            // 0 shows the unit 1 label, 1 the unit 2 label and 2 the individual label, matching
            // the list in btnIndividualCtrl_Click.
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (ui16 == 0) s = Res2Str("unit1");
            else if (ui16 == 1) s = Res2Str("unit2");
            else if (ui16 == 2) s = Res2Str("indivisual");            
            UpdateTextBlock(txtindivisualctrl, s);

            // Temperature Control Value
            i16 = CalAddress.mGetConverterAddrToInt16(data, 297); curTemperValue3 = i16 * 0.1; s= string.Format("{0:F1}℃", curTemperValue3);
            // The two control temperatures are shown in tenths; the first comes from address 297.
            UpdateTextBlock(ctrltemp1, s);

            // After this line curTemperValue3 holds the reading from address 298, and the realtime
            // graph call that follows receives it as value3. Byte 34 supplies that call's mode
            // argument.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 298); curTemperValue3 = i16 * 0.1; s= string.Format("{0:F1}℃", curTemperValue3);
            UpdateTextBlock(ctrltemp2, s);

            // Realtime graph
            UpdateRealtimeGraph(curTemperValue1, curTemperValue2, curTemperValue3, curHumiValue, data[34]);
        }

        /// <summary>
        /// UpdateUI can be called off the UI thread, while the plotter and its bound collections
        /// belong to the dispatcher thread. BeginInvoke queues the work there and returns without
        /// waiting for it to run.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, int bIndividual)
        {
            // The argument array must match the delegate's five parameters in order and type, or
            // the dispatcher call fails when it runs.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, bIndividual });
        }

        /// <summary>
        /// Runs on the UI thread. It drops points older than the configured window, adds one point
        /// to each series, then rebuilds the plotted lines for the mode value it was given. Any
        /// exception is logged and swallowed, so a chart failure does not stop later refreshes.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, int bIndividual)
        {
            // One timestamp is shared by all four new points, which keeps the series aligned on
            // the X axis.
            DateTime now = DateTime.Now;
            
            // The try covers the trimming, the adding and the rebuild, since any of them could
            // throw on the live plotter collections.
            try
            {
                //Delete End of Item
                while (true)
                {
                    // Points are always added at the end, so the oldest point is at index 0.
                    // Trimming from the front can stop at the first point that is still inside the
                    // window.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // RealtimeGraphWidth is in minutes, hence × 60. For example, with a width
                        // of 10, any point more than 600 seconds old is removed.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Same trimming for the second series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Same trimming for the third series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Same trimming for the fourth series.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                //Add Item
                if (rtgraph_col4.Count() > 0)
                {
                    // If the previous point's time is not earlier than now, the method returns
                    // without adding points. This keeps X values strictly increasing for the line
                    // graph.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                // Each series gets its own new item with the shared timestamp and its own value.
                RealtimeGraphItem newItem1 = new RealtimeGraphItem();
                newItem1.Date = now;
                newItem1.Rate = value1;
                rtgraph_col1.Add(newItem1);

                RealtimeGraphItem newItem2 = new RealtimeGraphItem();
                newItem2.Date = now;
                newItem2.Rate = value2;
                rtgraph_col2.Add(newItem2);

                RealtimeGraphItem newItem3 = new RealtimeGraphItem();
                newItem3.Date = now;
                newItem3.Rate = value3;
                rtgraph_col3.Add(newItem3);

                RealtimeGraphItem newItem4 = new RealtimeGraphItem();
                newItem4.Date = now;
                newItem4.Rate = value4;
                rtgraph_col4.Add(newItem4);

                //Update Graph
                if (bIndividual != 3 || bIndividual != 4)
                {
                    // Goes backwards so that removing a child does not shift the indexes still to
                    // be visited. Only LineGraph children are removed; axes, legend and other
                    // plotter children stay.
                    for (int i = (int)realtimePlotter.Children.Count - 1; i >= 0; i--)
                    {
                        // The type is matched by its simple name, so any child whose type is named
                        // LineGraph is removed.
                        string typeName = realtimePlotter.Children[i].GetType().Name;
                        if (typeName == "LineGraph")
                        {
                            realtimePlotter.Children.Remove(realtimePlotter.Children[i]);
                        }
                    }    

                    // Individual mode plots both unit temperatures and humidity. The third series
                    // is kept up to date but not drawn in this mode.
                    if (bIndividual == 4)
                    {
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    else if (bIndividual == 3)
                    {
                        // Average mode plots all four series, with the third one labelled as the
                        // average sensor value.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("unit1_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("unit2_temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("average_sensor_value"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    else
                    {
                        // Any other mode plots only the first series, as a single temperature,
                        // plus humidity.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                    }
                    // Keeps the mode this rebuild used; see the field note on bMode.
                    bMode = bIndividual;
                }                
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace through Util.Logging under a fixed method-name
                // prefix.
                Util.Logging.PrintLog("DV_UCIndividualControlV11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }     

        /// <summary>
        /// Toggles one defrost bit in a 16-bit control word and sends the result to the given
        /// address. The direction depends on the current bit: if it is set, the user is asked about
        /// stopping the defrost; if it is clear, about starting it. Normal users are refused before
        /// any dialog opens.
        /// </summary>
        protected void SetupChangeDefrostValue(UInt16 address, UInt16 value, byte mask, string name)
        {
            // Users with UserAuthority.NORMAL are turned away with a message, and nothing is sent.
            if(this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
            {
                MessageBoxResult mb;
                // The current state is taken from the cached value passed in, not read fresh from
                // the controller.
                bool bOn = (value & mask) > 0;
                if (bOn) mb = MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_stop_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else mb = MessageBox.Show(string.Format("{0} - {1}", name, Res2Str("defrost_start_q")), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                
                // Anything other than No, for example Yes, goes on to send the change.
                if (mb == MessageBoxResult.No) return;
                // The requested state is the opposite of the current one.
                bOn = !bOn;

                // ~mask becomes an int in which every bit except the mask bits is 1. ORing it with
                // 0xFF00 and ANDing with value clears only the mask bits. For example, value
                // 0x0107 with mask 0x02 gives 0x0105.
                UInt16 setvalue = (UInt16)(value & (0xFF00 | (~mask)));
                // Sets the mask bit back only when starting a defrost. In the example above,
                // starting from 0x0105 gives 0x0107 again.
                if (bOn) setvalue = (UInt16)((setvalue) | mask);

                string msg = string.Format("{0} - {1} : {2}", name, Res2Str("defrost"), bOn ? Res2Str("run") : Res2Str("stop"));
                // The message text names the action for whatever SetValueForController does with
                // it. On failure, the manager's DisplayErrMsg is shown to the user.
                if (SetValueForController(address, setvalue, msg, 2, bOn ? 1 : 0))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Toggles power through the base class. This handler checks for a missing controller
        /// first, because it dereferences recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Address 262 holds the run flag. Its cached value recent_data[62] and mask 0x01 let
            // SetupChangePowerValue work out the current on/off state.
            this.SetupChangePowerValue(262, (ushort)controller.recent_data[62], (ushort)0x01);
        }

        /// <summary>
        /// The allowed setpoint range depends on the cached sensor type for address 242. With 0
        /// (NTC) the range is -40.0 to 40.0℃; with any other value (PT) it is -100.0 to 100.0℃.
        /// </summary>
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The scale factor of 10 pairs with the × 0.1 display scaling that UpdateUI applies to
            // address 200.
            if (controller.recent_data[42] == 0)
                SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), (double)-40, (double)40);
            else
                SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), (double)-100, (double)100);
        }

        /// <summary>
        /// The cooling deviation limits of 1.0 to 30.0℃ are given both as text in the prompt and as
        /// numeric bounds. The two must be kept in step by hand.
        /// </summary>
        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, 10, string.Format("{0}{1}", Res2Str("range"), ":1.0~30.0℃"), (double)1, (double)30);
        }

        /// <summary>
        /// Unit 2's setpoint uses the cached sensor type for address 243 (recent_data[43]), so each
        /// unit's range follows its own sensor.
        /// </summary>
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[43] == 0)
                SetupControllerValue(sender, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-40.0~40.0℃"), (double)-40, (double)40);
            else
                SetupControllerValue(sender, "℃", 201, 10, string.Format("{0}{1}", Res2Str("range"), ":-100.0~100.0℃"), (double)-100, (double)100);
        }

        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 203, 10, string.Format("{0}{1}", Res2Str("range"), ":1.0~30.0℃"), (double)1, (double)30); 
        }

        /// <summary>
        /// Humidity values use the same factor of 10 as the tenths display, and their bounds are in
        /// percent.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 204, 10, string.Format("{0}{1}", Res2Str("range"), ":20.0~90.0%"), (double)20, (double)90);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is 0.1 rather than 0, so a zero deviation cannot be entered here.
            SetupControllerValue(sender, "%", 205, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9%"), (double)0.1, (double)9.9);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments pair the raw value 0 with the "unused" label, the same way
            // UpdateUI displays address 206. The last argument says whether the cached value is
            // currently that special value.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay allows up to 900 seconds, while the neighbouring delays stop at
            // 250.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~900", Res2Str("sec")), (double)1, (double)900, true, (double)0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down uses "LP" as the label for raw value 0, matching its display in UpdateUI.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, "LP", controller.recent_data[10] == 0);
        }

        /// <summary>
        /// Offers the three air-blow types with the raw values that are written to address 211,
        /// selected from the cached value recent_data[11].
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("switching"));

            this.SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// Fan switching times have no special value, in line with UpdateUI showing them without an
        /// "unused" case.
        /// </summary>
        private void btnSetupFanSwitchingRun_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 212, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), (double)1, (double)60);
        }

        private void btnSetupFanSwitchingStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 213, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), (double)1, (double)60);
        }

        /// <summary>
        /// Writing this list to address 215 switches the control mode. The next UpdateUI then
        /// changes the visible rows and button sets, and the next chart rebuild follows the mode
        /// argument it receives.
        /// </summary>
        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("simultaneous_control"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("average_control"));
            items.Add(4, Res2Str("indivisual_control"));

            this.SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

        /// <summary>
        /// Offers two choices for address 255, with the raw values that UpdateUI maps to its
        /// switching labels.
        /// </summary>
        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            this.SetupControllerListValue(sender, controller.recent_data[55], 255, true, items);
        }

        /// <summary>
        /// 0 and 1 for address 256 match the unused and used labels shown in UpdateUI.
        /// </summary>
        private void btnSetupHumiUsed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[56], 256, true, items);
        }

        /// <summary>
        /// Alarm delay handlers for addresses 217–226 share the 1–250 second range with 0 as
        /// unused; only LP1 differs.
        /// </summary>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupAlarmFan1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupAlarmComp1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupAlarmLP1_Click(object sender, RoutedEventArgs e)
        {
            // The LP1 alarm delay allows up to 600 seconds, unlike LP2 at address 226, which stops
            // at 250.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~600", Res2Str("sec")), (double)1, (double)600, true, (double)0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmDefrost1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupAlarmFan2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupAlarmComp2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmLP2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmDefrost2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The unit shown is events per hour, from 1 to 20, with 0 as unused.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"), 231, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~20", Res2Str("count_per_hour")), (double)1, (double)20, true, (double)0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupAlarmLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -1000 as the special "unused" raw value, matching the -1000
            // test in UpdateUI for addresses 232–235. The range text and the numeric bounds are
            // -99.9 to 100.0℃.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 234, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), (double)-99.9, (double)100, true, (double)-1000, Res2Str("unused"), controller.recent_data[34] == -1000);
        }

        private void btnSetupAlarmHighTemper1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 232, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), (double)-99.9, (double)100, true, (double)-1000, Res2Str("unused"), controller.recent_data[32] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            // Alarm temperature delays have no special value, so 0 cannot be chosen as unused
            // here.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 229, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250);
        }

        private void btnSetupAlarmHighTemperDelay1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 227, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250);
        }

        private void btnSetupAlarmLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 235, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), (double)-99.9, (double)100, true, (double)-1000, Res2Str("unused"), controller.recent_data[35] == -1000);
        }

        private void btnSetupAlarmHighTemper2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 233, 10, string.Format("{0}{1}", Res2Str("range"), ":-99.9~100.0℃"), (double)-99.9, (double)100, true, (double)-1000, Res2Str("unused"), controller.recent_data[33] == -1000);
        }

        private void btnSetupAlarmLowTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 230, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250);
        }

        private void btnSetupAlarmHighTemperDelay2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 228, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250);
        }

        private void btnSetupDefrostType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));

            // The choice list for address 236 is in the same order as UpdateUI's defrost type
            // labels, so a list index is also the raw value.
            this.SetupControllerListValue(sender, controller.recent_data[36], 236, true, items);
        }

        private void btnSetupDefrostCycle1_Click(object sender, RoutedEventArgs e)
        {
            // The defrost cycle is 1 to 24 hours, which is the same unit that UpdateUI shows for
            // address 238.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 238, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), (double)1, (double)24);
        }

        private void btnSetupDefrostTime1_Click(object sender, RoutedEventArgs e)
        {
            // The defrost duration is 1 to 60 minutes, the unit shown for address 240.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 240, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), (double)1, (double)60);
        }

        private void btnSetupDefrostType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));

            this.SetupControllerListValue(sender, controller.recent_data[37], 237, true, items);
        }

        private void btnSetupDefrostCycle2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 239, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~24", Res2Str("hours")), (double)1, (double)24);
        }

        private void btnSetupDefrostTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 241, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~60", Res2Str("minute")), (double)1, (double)60);
        }

        private void btnSetupDefrostNFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Defrost follow-up delays at addresses 253–254 use 0 as unused and allow 1 to 250
            // seconds otherwise.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, string.Format("{0}{1}{2}", Res2Str("range"), ":1~250", Res2Str("sec")), (double)1, (double)250, true, (double)0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// Changing this value also changes which setpoint range btnSetupTemper1_Click offers,
        /// because that handler reads the same recent_data[42].
        /// </summary>
        private void btnSetupSensorType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "NTC");
            items.Add(1, "PT");

            this.SetupControllerListValue(sender, controller.recent_data[42], 242, true, items);
        }

        private void btnSetupSensorType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "NTC");
            items.Add(1, "PT");

            // Unit 2's sensor type goes to address 243 and controls btnSetupTemper2_Click's range
            // the same way.
            this.SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
        }

        /// <summary>
        /// PT limits at addresses 244–247 are signed tenths, limited to -20.0 to 40.0℃.
        /// </summary>
        private void btnSetupPTLowerLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 244, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), (double)-20, (double)40);
        }

        private void btnSetupPTUpperLimit1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 246, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), (double)-20, (double)40);
        }

        private void btnSetupPTLowerLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), (double)-20, (double)40);
        }

        private void btnSetupPTUpperLimit2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 247, 10, string.Format("{0}{1}", Res2Str("range"), ":-20.0~40.0℃"), (double)-20, (double)40);
        }

        /// <summary>
        /// Calibration offsets at addresses 257–260 allow -9.9 to 9.9℃, so a sensor can be
        /// corrected in either direction.
        /// </summary>
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 257, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), (double)-9.9, (double)9.9);
        }

        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), (double)-9.9, (double)9.9);
        }

        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 259, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), (double)-9.9, (double)9.9);
        }

        private void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 260, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9℃"), (double)-9.9, (double)9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // Humidity calibration uses the same bounds as the temperature offsets, but in
            // percent.
            ParameterSetupControllerValue(sender, "%", 261, 10, string.Format("{0}{1}", Res2Str("range"), ":-9.9~9.9%"), (double)-9.9, (double)9.9);
        }

        /// <summary>
        /// Puts the view into its blank state: animations stopped, power and defrost buttons set to
        /// state 0, every LED off, and the text fields UpdateUI fills cleared. Calling it before
        /// the first data block avoids stale readings from the last controller.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops both unit animations as a whole, not part by part as UpdateUI does.
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // A state and mask of 0 make the bit test false, so each image is shown in its off
            // state.
            SetImagePowerButton(imgPower, 0, 0);            
            SetImageDefrostButton(imgDefrost1, 0, 0);
            SetImageDefrostButton(imgDefrost2, 0, 0);

            // Every LED, including the warning ones, is passed a state and mask of 0 through
            // SetLEDForSystem here.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgSystemHeating);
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

            // Current readings and timers are blanked with empty strings rather than zero values,
            // so a missing reading does not look like a real 0.0.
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

            // Setup value labels are cleared as well.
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
        
        /// <summary>
        /// Heating deviation uses address 290 with 0 as unused, matching the unsigned 0 check in
        /// UpdateUI. The cached flag comes from recent_data[90].
        /// </summary>
        private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 290, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), (double)0.1, (double)9.9, true, (double)0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 291, 10, string.Format("{0}{1}", Res2Str("range"), ":0.1~9.9℃"), (double)0.1, (double)9.9, true, (double)0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        /// <summary>
        /// The list for address 292 uses the same two choices and order as the compressor switching
        /// list for address 255.
        /// </summary>
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            this.SetupControllerListValue(sender, controller.recent_data[92], 292, true, items);
        }

        /// <summary>
        /// Writes address 296. UpdateUI shows 0 with the unit 1 label, 1 with the unit 2 label and
        /// 2 with the individual label.
        /// </summary>
        private void btnIndividualCtrl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit1"));
            items.Add(1, Res2Str("unit2"));
            items.Add(2, Res2Str("indivisual"));

            this.SetupControllerListValue(sender, controller.recent_data[96], 296, true, items);
        }        
    }
}
