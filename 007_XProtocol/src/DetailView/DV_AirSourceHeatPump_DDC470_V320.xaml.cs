/*
 * Shows one controller's live status and settings from a raw byte frame, plots eight sensor
 * readings over time, and turns button clicks into setup requests. UpdateUI decodes the frame at
 * fixed byte offsets. Bit flags drive indicator images and animations, and two-byte words stored
 * high byte first become scaled readings or setting texts. The eight sensor values then go to
 * UpdateRealtimeGraph, which queues UpdateRealtimeGraphCall on the plotter's dispatcher to trim
 * old points and append new ones. The click handlers read the controller's recent_data and pass a
 * setting id, scale and range to the inherited setup helpers, and InitializeUI blanks every field
 * and indicator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Threading;

using static System.BitConverter;
using XProtocol.SetupWindows;
using XProtocol;
using Facilities;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirSourceHeatPump_DDC470_V320.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirSourceHeatPump_DDC470_V320 : BaseDetailView
    {
        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall through Dispatcher.BeginInvoke, which
        /// needs a Delegate instance. Its eight doubles must stay in the same order as
        /// UpdateRealtimeGraphCall's parameters and as the series added in Init, or values would be
        /// plotted under the wrong legend entry.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);

        /// <summary>
        /// One point list per plotted series, in legend order: LP1, HP1, the defrost, water_outlet
        /// and oa resource labels, LP2, HP2, then water_inlet. UpdateRealtimeGraphCall appends to
        /// all eight with one shared timestamp per call, so they stay equal in length and aligned
        /// in time. That is why only rtgraph_col1 is checked for a repeated timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        /// <summary>
        /// Line colors filled in Init, where entry i is given to the series of rtgraph_col(i+1)
        /// through the matching AddLineGraph call.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Used when no controller is supplied: controller is not assigned in this constructor, so
        /// imgPower_MouseUp would show its error box instead of sending a request.
        /// </summary>
        public DV_AirSourceHeatPump_DDC470_V320()
        {
            // InitializeComponent has to run before Init, because Init uses the named XAML
            // elements realtimePlotter and dateAxis and the ani animation target, and these do not
            // exist until it runs.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor. It shows the given name in the header text and keeps the controller
        /// whose recent_data the click handlers read as current values.
        /// </summary>
        public DV_AirSourceHeatPump_DDC470_V320(Common.Controller ctrl, string controllerName)
        {
            // Must come first here as well, since UpdateTextBlock writes into txtDetailController,
            // a named element created by InitializeComponent.
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Builds the real-time chart. It creates the eight point collections, wraps each in a data
        /// source and adds it to realtimePlotter as a line of thickness 2 with its color and legend
        /// label. It then aligns the legend to the right and sets the "Init" animation to false.
        /// The order of the AddLineGraph calls fixes the legend order and must match the argument
        /// order of UpdateRealtimeGraph.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);
            rt_colors[2] = Color.FromRgb(0x2a, 0x00, 0xff);
            rt_colors[3] = Color.FromRgb(0xa7, 0x96, 0xff);
            rt_colors[4] = Color.FromRgb(0xfb, 0x5f, 0xff);
            rt_colors[5] = Color.FromRgb(0x5a, 0xaa, 0x6b);
            rt_colors[6] = Color.FromRgb(0xff, 0xba, 0x00);
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // LP1, HP1, LP2 and HP2 are literal legend text, while the other four labels come from
            // Res2Str resource keys.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "LP1");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "HP1");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("defrost"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("water_outlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "LP2");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "HP2");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("water_inlet"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            UpdateAnimation(ani, "Init", false);
        }

        /// <summary>
        /// Wraps one point list for the plotter. X is the item's Date converted to a double by
        /// dateAxis, so points fall on the chart's time axis, and Y is its Rate unchanged. The
        /// collection object given here is the same one held by the field, so the Add and RemoveAt
        /// calls in UpdateRealtimeGraphCall change what this source enumerates.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> datasource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            datasource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            datasource.SetYMapping(ci => ci.Rate);

            return datasource;
        }

        /// <summary>
        /// Decodes one status frame by absolute byte offsets and pushes the results to the UI. A
        /// 16-bit field has its high byte at offset n-1 and its low byte at the even offset n that
        /// dataCount points to. The highest offset read is 216, so a non-empty frame needs at least
        /// 217 bytes. A shorter one throws IndexOutOfRangeException partway through, after earlier
        /// fields have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, and every field keeps showing its last value.
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer reused for every word, signed or unsigned. The frame's byte
            // order is reversed into it because BitConverter reads in machine order, which is
            // little-endian on x86 and x64, so the low byte must come first.
            byte[] signed_array = new byte[2];
            short temp_signed;
            ushort temp_unsigned;
            string temp_str;

            // The eight scaled sensor readings, kept in legend order for the single
            // UpdateRealtimeGraph call made after all text fields are set.
            double lp1_value = 0.0, hp1_value = 0, defrost_value = 0, output_temper_value = 0, outdoor_temper_value = 0, lp2_value = 0, hp2_value = 0, input_temper_value = 0;
            int dataCount = 0;

            // Raised when the operation-mode byte is 1. It moves the set-temperature read forward
            // by one word so the heating value is shown instead of the cooling one.
            bool noCoolingModeSetupValue = false;

            // Byte 18 is a bit field of output states. Bits 0x01 through 0x40 each drive one
            // output indicator, and bit 0x80 is not read.
            dataCount = 18;
            SetLEDForSystem(data[dataCount], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[dataCount], 0x02, imgOutputCirculationPump);
            SetLEDForSystem(data[dataCount], 0x04, imgOutputHeatingWaterPump);
            SetLEDForSystem(data[dataCount], 0x08, imgOutputCoolingSV);
            SetLEDForSystem(data[dataCount], 0x10, imgOutputHeatingSV);
            SetLEDForSystem(data[dataCount], 0x20, imgOutputComp);
            SetLEDForSystem(data[dataCount], 0x40, imgOutputHeater);

            // Bit 0x01 drives both the airblow indicator above and the evaporator animation.
            if ((data[dataCount] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Bit 0x20, the same bit as imgOutputComp, switches the compressor and its pipe
            // animation on or off together.
            if ((data[dataCount] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Comp1", true);
                UpdateAnimation(ani, "Comp1Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp1", false);
                UpdateAnimation(ani, "Comp1Pipe", false);
            }

            // Byte 20 is a second output bit field. Bits 0x01, 0x02, 0x08 and 0x10 are read here;
            // 0x04 and the top three bits are not.
            dataCount = 20;
            SetLEDForSystem(data[dataCount], 0x01, imgOutputComp2);
            SetLEDForSystem(data[dataCount], 0x02, imgOutputCoolingLSV);

            // Bit 0x01 of this byte does for the second compressor what bit 0x20 of byte 18 does
            // for the first: it runs both Comp2 animations.
            if ((data[dataCount] & 0x01) > 0)
            {
                UpdateAnimation(ani, "Comp2", true);
                UpdateAnimation(ani, "Comp2Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp2", false);
                UpdateAnimation(ani, "Comp2Pipe", false);
            }

            SetLEDForSystem(data[dataCount], 0x08, imgOutputLPReward);
            SetLEDForSystem(data[dataCount], 0x10, imgOutputHeatingLSV);


            // Eight consecutive signed words ending at bytes 30 to 44 hold the live sensor
            // readings in tenths. Example: data[29]=0x00 and data[30]=0x7B form 123, shown as
            // 12.3bar. data[29]=0xFF and data[30]=0xF6 form 0xFFF6 = -10, shown as -1.0bar.
            dataCount = 30;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            // The scaled value feeds both the text, rounded to one decimal by F1, and the graph,
            // which gets it unrounded.
            lp1_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}bar", lp1_value);
            UpdateTextBlock(curLP1Sensor, temp_str);

            // Each step of 2 moves to the next word. These blocks must stay in frame order,
            // because each one continues from the dataCount left by the previous block.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            hp1_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}bar", hp1_value);
            UpdateTextBlock(curHP1Sensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            defrost_value = temp_signed * 0.1;
            // Temperature words use the same tenths scaling as the pressures; only the unit suffix
            // differs.
            temp_str = string.Format("{0:F1}℃", defrost_value);
            UpdateTextBlock(curDefrostSensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            output_temper_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}℃", output_temper_value);
            UpdateTextBlock(curOutWaterSensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            outdoor_temper_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}℃", outdoor_temper_value);
            UpdateTextBlock(curOutdoorSensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            lp2_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}bar", lp2_value);
            UpdateTextBlock(curLP2Sensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            hp2_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}bar", hp2_value);
            UpdateTextBlock(curHP2Sensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            input_temper_value = temp_signed * 0.1;
            temp_str = string.Format("{0:F1}℃", input_temper_value);
            UpdateTextBlock(curInWaterSensor, temp_str);

            // Byte 74 holds system state. Bit 0x01 is the power state passed to imgPower, and bits
            // 0x02, 0x04 and 0x08 light the defrost, cooling and heating indicators.
            dataCount = 74;
            SetImagePowerButton(imgPower, data[dataCount], 0x01);
            SetLEDForSystem(data[dataCount], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[dataCount], 0x04, imgSystemCooling);
            SetLEDForSystem(data[dataCount], 0x08, imgSystemHeating);

            // The four-way valve animation follows bit 0x02, the same bit as the defrost
            // indicator.
            UpdateAnimation(ani, "4WayValue", (data[dataCount] & 0x02) > 0);

            // Warnings use the word at bytes 75 and 76. Low byte 76 carries eight sensor faults in
            // the same order as the sensor words above. High byte 75 carries device alarms, with
            // bit 0x40 not read.
            dataCount += 2;
            SetLEDForWarning(data[dataCount], 0x01, imgWarnLP1Sensor);
            SetLEDForWarning(data[dataCount], 0x02, imgWarnHP1Sensor);
            SetLEDForWarning(data[dataCount], 0x04, imgWarnDefrostSensor);
            SetLEDForWarning(data[dataCount], 0x08, imgWarnOutWaterSensor);
            SetLEDForWarning(data[dataCount], 0x10, imgWarnOutdoorSensor);
            SetLEDForWarning(data[dataCount], 0x20, imgWarnLP2Sensor);
            SetLEDForWarning(data[dataCount], 0x40, imgWarnHP2Sensor);
            SetLEDForWarning(data[dataCount], 0x80, imgWarnInWaterSensor);
            SetLEDForWarning(data[dataCount - 1], 0x01, imgWarnFan);
            SetLEDForWarning(data[dataCount - 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[dataCount - 1], 0x04, imgWarnCirculationPump);
            SetLEDForWarning(data[dataCount - 1], 0x08, imgWarnHeatWaterPump);
            SetLEDForWarning(data[dataCount - 1], 0x10, imgWarnDischarge);
            SetLEDForWarning(data[dataCount - 1], 0x20, imgWarnWaterFlow);
            SetLEDForWarning(data[dataCount - 1], 0x80, imgWarnLP1);

            // The next warning word is at bytes 77 and 78. Byte 78 has eight pressure and
            // compressor alarms, and byte 77 contributes only bit 0x01, the outlet-water overheat
            // warning.
            dataCount += 2;
            SetLEDForWarning(data[dataCount], 0x01, imgWarnLP2);
            SetLEDForWarning(data[dataCount], 0x02, imgWarnHP1);
            SetLEDForWarning(data[dataCount], 0x04, imgWarnHP2);
            SetLEDForWarning(data[dataCount], 0x08, imgWarnLP1Unstable);
            SetLEDForWarning(data[dataCount], 0x10, imgWarnLP2Unstable);
            SetLEDForWarning(data[dataCount], 0x20, imgWarnHP1Unstable);
            SetLEDForWarning(data[dataCount], 0x40, imgWarnHP2Unstable);
            SetLEDForWarning(data[dataCount], 0x80, imgWarnComp2);
            SetLEDForWarning(data[dataCount - 1], 0x01, imgWarnOutWaterOverHeat);

            // Settings block. Each word ending at byte 2n+4 is the setting whose click handler
            // reads controller.recent_data[n] and sends setup id 200+n. Example: bytes 81 and 82
            // hold the power-return delay, handled with recent_data[39] and id 239. Bytes 109 and
            // 110 hold the defrost end pressure, handled with recent_data[53] and id 253.
            dataCount = 82;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            // For these unsigned second counts, 0 is shown as the unused label rather than as a
            // number, and the matching setup handlers pass 0 as their unused value.
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, temp_str);

            // Single-byte settings compare only the low byte at the even offset, so the high byte
            // at 85 is ignored.
            dataCount += 2;
            if (data[dataCount] == 0)
                temp_str = Res2Str("water_outlet_sensor");
            else if (data[dataCount] == 1)
                temp_str = Res2Str("water_inlet_sensor");
            UpdateTextBlock(txtSetupSensor, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDownTime, temp_str);

            // Pump-down pressure uses -11 as its unused marker. Read as tenths it would be
            // -1.1bar, one step below the -1.0bar lower bound that btnSetupPumpDownPressure_Click
            // passes.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupPumpDownPressure, temp_str);

            // The operation-mode byte at 92 matches recent_data[44]. 0 shows the cooling label; 1
            // shows the heating label and raises noCoolingModeSetupValue.
            dataCount += 2;
            if (data[dataCount] == 0)
                temp_str = Res2Str("cooling_mode");
            else if (data[dataCount] == 1)
            {
                temp_str = Res2Str("heating_mode");
                noCoolingModeSetupValue = true;
            }
            UpdateTextBlock(txtSetupOperationMode, temp_str);

            // In heating mode the cooling set-temperature word at 94 is skipped and the heating
            // one at 96 is read. btnSetupTemper_Click uses the same mode value to choose between
            // ids 245 and 246.
            dataCount += 2;
            if (noCoolingModeSetupValue)
                dataCount += 2;

            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupTemper, temp_str);

            // The layout is cooling set 94, heating set 96, cooling deviation 98, heating
            // deviation 100. Adding 4 therefore lands on the deviation for the mode chosen above:
            // 94 goes to 98 and 96 goes to 100, matching ids 247 and 248 in btnSetupDev_Click.
            dataCount += 4;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupDev, temp_str);

            // The absolute offset 102 realigns after the mode-dependent skip, so whether dataCount
            // ended at 98 or 100, every later setting is read from a fixed position.
            dataCount = 102;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHeatWaterTemper, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHeatWaterDev, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupDefrostDev, temp_str);

            // Defrost check time is shown in minutes with no unused marker, so 0 appears as a
            // number followed by the minute label.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            temp_str = temp_unsigned.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupRunCheckTime, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupEndPressure, temp_str);

            // Defrost end temperature uses 9 as its unused marker, the same value
            // btnSetupEndTemper_Click passes as its unused value.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == 9)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupEndTemper, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopWait, temp_str);

            // Byte 116 is an on/off choice, 0 for unused and 1 for used, matching the two-item
            // list in btnSetupLPReward_Click.
            dataCount += 2;
            if (data[dataCount] == 0)
                temp_str = Res2Str("unused");
            else if (data[dataCount] == 1)
                temp_str = Res2Str("used");
            UpdateTextBlock(txtSetupLPReward, temp_str);

            // The LP correction on and off pressures are signed tenths but treat 0 as unused,
            // unlike the -11 marker used for pump-down pressure and the pressure limits.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLPRewardON, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLPRewardOFF, temp_str);

            // Eight calibration offsets follow, ending at bytes 122 to 136. They are signed tenths
            // with no unused marker, in the same sensor order as the live readings, and their
            // handlers accept -9.9 to 9.9.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLP1Cal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHP1Cal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupDefrostCal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupOutWaterCal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupOutdoorCal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLP2Cal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHP2Cal, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            temp_str = string.Format("{0:F1}℃", temp_signed * 0.1);
            UpdateTextBlock(txtSetupInWaterCal, temp_str);

            // Eight alarm delays in seconds, ending at bytes 138 to 152, with 0 shown as unused.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Alarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCirculationPumpAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingPumpAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDischargeAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterFlowAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingAlarm, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Alarm, temp_str);

            // The offset jumps to 162, so the words ending at 154 to 160 are not read. The four
            // unstable counts here are unsigned, 0 is shown as unused, and other values get the
            // times label.
            dataCount = 162;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("times");
            UpdateTextBlock(txtSetupLP1UnstableCount, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("times");
            UpdateTextBlock(txtSetupLP2UnstableCount, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("times");
            UpdateTextBlock(txtSetupHP1UnstableCount, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("times");
            UpdateTextBlock(txtSetupHP2UnstableCount, temp_str);

            // The four pressure limits ending at 170 to 176 use -11 as unused, like pump-down
            // pressure.
            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLP1LowerLimit, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupLP2LowerLimit, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHP1UpperLimit, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_signed = ToInt16(signed_array, 0);
            if (temp_signed == -11)
                temp_str = Res2Str("unused");
            else
                temp_str = string.Format("{0:F1}bar", temp_signed * 0.1);
            UpdateTextBlock(txtSetupHP2UpperLimit, temp_str);

            // The delays at 192 to 196 display 0 as unused. Their handlers call
            // ParameterSetupControllerValue with a 0 to 600 range and pass no unused marker.
            dataCount = 192;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSVDelay, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanDelay, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, temp_str);

            // Byte 210 selects manual (0) or auto (1) pump handling at stop. Two minute counts
            // follow, then the circulation-pump flag at byte 216, the last byte read.
            dataCount = 210;
            if (data[dataCount] == 0)
                temp_str = Res2Str("manual");
            else if (data[dataCount] == 1)
                temp_str = Res2Str("auto");
            UpdateTextBlock(txtSetupStopPump, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupManualPumpCycle, temp_str);

            dataCount += 2;
            signed_array[0] = data[dataCount];
            signed_array[1] = data[dataCount - 1];
            temp_unsigned = ToUInt16(signed_array, 0);
            if (temp_unsigned == 0)
                temp_str = Res2Str("unused");
            else
                temp_str = temp_unsigned.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupManualPumpRunTime, temp_str);

            dataCount += 2;
            if (data[dataCount] == 0)
                temp_str = Res2Str("unused");
            else if (data[dataCount] == 1)
                temp_str = Res2Str("used");
            UpdateTextBlock(txtSetupCirculationPump, temp_str);

            // The graph update comes last, after every text field, and uses the eight sensor
            // values decoded above in legend order.
            UpdateRealtimeGraph(lp1_value, hp1_value, defrost_value, output_temper_value, outdoor_temper_value, lp2_value, hp2_value, input_temper_value);
        }

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher and returns at once, so UpdateUI
        /// does not wait for drawing. Apart from their creation in Init, the point collections are
        /// changed only inside UpdateRealtimeGraphCall, which runs on that dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Keeps each series inside a sliding time window and appends one point per series. Points
        /// are added in time order, so the oldest sit at index 0. Points older than
        /// RealtimeGraphWidth minutes are removed from the front until the first one still inside
        /// the window is reached.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // One timestamp shared by all eight new points keeps the series aligned.
            DateTime current = DateTime.Now;
            RealtimeGraphItem graphItem;
            try
            {
                // Example: with RealtimeGraphWidth 10 the limit is 600 seconds. A point 601
                // seconds old is removed and the next one is checked; the loop stops at the first
                // point within 600 seconds. The same loop follows for each of the other seven
                // series.
                while (rtgraph_col1.Count > 0)
                {
                    graphItem = rtgraph_col1[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    graphItem = rtgraph_col2[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    graphItem = rtgraph_col3[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    graphItem = rtgraph_col4[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    graphItem = rtgraph_col5[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    graphItem = rtgraph_col6[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    graphItem = rtgraph_col7[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    graphItem = rtgraph_col8[0];
                    TimeSpan compare = DateTime.Now - graphItem.Date;
                    if (compare.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                // If the newest point is not older than current, as when two updates fall in the
                // same clock tick or the clock moved back, no point is added to any series.
                // Checking rtgraph_col1 alone is enough because all eight series receive the same
                // timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    graphItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (current <= graphItem.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = current, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = current, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = current, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = current, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = current, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = current, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = current, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = current, Rate = value8 });
            }
            catch (Exception ex)
            {
                // Any exception during trimming or adding is logged with its stack trace and not
                // rethrown, so the dispatcher keeps running later updates.
                Logging.PrintLog("DV_AirSourceHeatPump_DDC470_V320::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The set temperature has a separate id per mode, chosen by recent_data[44]: 245 for
        /// cooling (0) and 246 for heating (1). For any other mode value no setup call is made. The
        /// scale 10.0 matches the tenths UpdateUI decodes, and -20.0 to 80.0 bounds the entry.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));

            if (controller.recent_data[44] == 0)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 245, 10.0, strRange, -20.0, 80.0);
            else if (controller.recent_data[44] == 1)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 246, 10.0, strRange, -20.0, 80.0);
        }

        /// <summary>
        /// Offers the two modes as a list with recent_data[44] as the current choice. The values 0
        /// and 1 are the ones UpdateUI tests at byte 92, and the id is 244.
        /// </summary>
        private void btnSetupOperationMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("cooling_mode"));
            lists.Add(1, Res2Str("heating_mode"));

            SetupControllerListValue(Res2Str("op_mode"), (int)(controller.recent_data[44]), 244, false, lists);
        }

        /// <summary>
        /// Deviation follows the same mode split as the set temperature: 247 for cooling and 248
        /// for heating, with nothing sent for other mode values.
        /// </summary>
        private void btnSetupDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));

            if (controller.recent_data[44] == 0)
                SetupControllerValue(Res2Str("temper_dev"), txtSetupDev.Text, "℃", 247, 10.0, strRange, 0.1, 9.9);
            else if (controller.recent_data[44] == 1)
                SetupControllerValue(Res2Str("temper_dev"), txtSetupDev.Text, "℃", 248, 10.0, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// A single id, 249, used regardless of mode, for the word UpdateUI reads at byte 102.
        /// </summary>
        private void btnSetupHeatWaterTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("boiler_working_fluid_pump"), txtSetupHeatWaterTemper.Text, "℃", 249, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));

            SetupControllerValue(Res2Str("boiler_working_fluid_pump_dev"), txtSetupHeatWaterDev.Text, "℃", 250, 10.0, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// Defrost deviation accepts up to 20.0, wider than the 9.9 limit of the other two
        /// deviations.
        /// </summary>
        private void btnSetupDefrostDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("defrost_dev"), txtSetupDefrostDev.Text, "℃", 251, 10.0, strRange, 0.1, 20.0);
        }

        /// <summary>
        /// Scale 1.0 because this value is a whole number of minutes, unlike the tenths-based
        /// temperatures.
        /// </summary>
        private void btnSetupRunCheckTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~99{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(Res2Str("defrosting_check_time"), txtSetupRunCheckTime.Text, Res2Str("minute"), 252, 1.0, strRange, 1.0, 99.0);
        }

        /// <summary>
        /// Uses the sentinel form. -11.0 is passed as the unused value together with its label, and
        /// the last argument tells whether recent_data[53] currently holds -11, the marker UpdateUI
        /// shows as unused at byte 110.
        /// </summary>
        private void btnSetupEndPressure_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0~35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_end_pressure"), txtSetupEndPressure.Text, "bar", 253, 10.0, strRange, -1.0, 35.0, false, -11.0, Res2Str("unused"), controller.recent_data[53] == -11);
        }

        /// <summary>
        /// 9.0 is passed as the unused value here, matching UpdateUI's check on the defrost end
        /// temperature at byte 112.
        /// </summary>
        private void btnSetupEndTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1.0~20.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_end_temper"), txtSetupEndTemper.Text, "℃", 254, 10.0, strRange, -1.0, 20.0, false, 9.0, Res2Str("unused"), controller.recent_data[54] == 9);
        }

        /// <summary>
        /// Whole seconds at scale 1.0, with 0 as the unused value and recent_data[55] compared
        /// against it.
        /// </summary>
        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_standby_in_defrosting"), txtSetupStopWait.Text, Res2Str("sec"), 255, 1.0, strRange, 1.0, 60.0, false, 0.0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// List choice for the byte UpdateUI reads at 116, with recent_data[56] as the current
        /// value and id 256.
        /// </summary>
        private void btnSetupLPReward_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("unused"));
            lists.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lp_correction_in_defrosting"), (int)(controller.recent_data[56]), 256, false, lists);
        }

        /// <summary>
        /// The on and off thresholds share a 0.1 to 5.0bar range and 0 as the unused value. Ids 257
        /// and 258 go with recent_data[57] and [58].
        /// </summary>
        private void btnSetupLPRewardON_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~5.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp_correction_in_defrosting_on"), txtSetupLPRewardON.Text, "bar", 257, 10.0, strRange, 0.1, 5.0, false, 0.0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupLPRewardOFF_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~5.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp_correction_in_defrosting_off"), txtSetupLPRewardOFF.Text, "bar", 258, 10.0, strRange, 0.1, 5.0, false, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Flag read by UpdateUI at byte 216, the last setting in the frame, sent with id 306 and
        /// recent_data[106] as the current value.
        /// </summary>
        private void btnSetupCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("unused"));
            lists.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("circul_pump_using_in_defrosting"), (int)(controller.recent_data[106]), 306, false, lists);
        }

        /// <summary>
        /// Power return, stop delay, pump-down time and the alarm delays further down share one
        /// pattern: whole seconds at scale 1.0, 1 to 250 accepted, and 0 passed as the unused
        /// value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 239, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 240, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[40] == 0);
        }

        /// <summary>
        /// The sensor choice byte at 86 is sent as a list value with id 241. 0 selects the outlet
        /// sensor label and 1 the inlet one, as in UpdateUI.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("water_outlet_sensor"));
            lists.Add(1, Res2Str("water_inlet_sensor"));

            SetupControllerListValue(Res2Str("sensor"), (int)(controller.recent_data[41]), 241, true, lists);
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 242, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        /// <summary>
        /// Pressure in tenths: scale 10.0, -1.0 to 35.0bar, and -11 as the unused value, as
        /// UpdateUI shows it.
        /// </summary>
        private void btnSetupPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0 ~ 35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down_pressure"), txtSetupPumpDownPressure.Text, "bar", 243, 10.0, strRange, -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[43] == -11);
        }

        /// <summary>
        /// Manual (0) or auto (1) choice that UpdateUI reads at byte 210, sent with id 303 and
        /// recent_data[103] as the current value.
        /// </summary>
        private void btnSetupStopPump_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("pump_at_stop"), (int)(controller.recent_data[103]), 303, true, lists);
        }

        /// <summary>
        /// Minutes from 1 to 360 with 0 as the unused value and id 304.
        /// </summary>
        private void btnSetupManualPumpCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("circulation_pump_cycle"), txtSetupManualPumpCycle.Text, Res2Str("minute"), 304, 1.0, strRange, 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// Sent through ParameterSetupControllerValue, which takes no unused value. The bounds
        /// passed are 0.0 to 360.0 and the id is 305.
        /// </summary>
        private void btnSetupManualPumpRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute"));

            ParameterSetupControllerValue(Res2Str("circulation_pump_running_time"), txtSetupManualPumpRunTime.Text, Res2Str("minute"), 305, 1.0, strRange, 0.0, 360.0);
        }
        
        /// <summary>
        /// The three delays, ids 294 to 296, take whole seconds from 0 to 600, and the call carries
        /// no unused value.
        /// </summary>
        private void btnSetupSVDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~600{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("sv_delay"), txtSetupSVDelay.Text, Res2Str("sec"), 294, 1.0, strRange, 0.0, 600.0);
        }

        private void btnSetupFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~600{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("fan_delay"), txtSetupFanDelay.Text, Res2Str("sec"), 295, 1.0, strRange, 0.0, 600.0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~600{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 296, 1.0, strRange, 0.0, 600.0);
        }

        /// <summary>
        /// The lower and upper pressure limits, ids 283 to 286, share the -1.0 to 35.0bar range and
        /// -11 as the unused value.
        /// </summary>
        private void btnSetupLP1LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0 ~ 35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp1_min"), txtSetupLP1LowerLimit.Text, "bar", 283, 10.0, strRange, -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[83] == -11);
        }

        private void btnSetupLP2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0 ~ 35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp2_min"), txtSetupLP2LowerLimit.Text, "bar", 284, 10.0, strRange, -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[84] == -11);
        }

        private void btnSetupHP1UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0 ~ 35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("hp1_max"), txtSetupHP1UpperLimit.Text, "bar", 285, 10.0, strRange, -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[85] == -11);
        }

        private void btnSetupHP2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-1.0 ~ 35.0bar", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("hp2_max"), txtSetupHP2UpperLimit.Text, "bar", 286, 10.0, strRange, -1.0, 35.0, true, -11.0, Res2Str("unused"), controller.recent_data[86] == -11);
        }

        /// <summary>
        /// Unstable counts, ids 279 to 282, accept 1 to 50 with 0 as the unused value.
        /// </summary>
        private void btnSetupLP1UnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~50{1}", Res2Str("range"), Res2Str("times"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp1_unstable_count"), txtSetupLP1UnstableCount.Text, Res2Str("times"), 279, 1.0, strRange, 1.0, 50.0, true, 0.0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnSetupLP2UnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~50{1}", Res2Str("range"), Res2Str("times"));

            SetupControllerValue_SingleMatchedValue(Res2Str("lp2_unstable_count"), txtSetupLP2UnstableCount.Text, Res2Str("times"), 280, 1.0, strRange, 1.0, 50.0, true, 0.0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnSetupHP1UnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~50{1}", Res2Str("range"), Res2Str("times"));

            SetupControllerValue_SingleMatchedValue(Res2Str("hp1_unstable_count"), txtSetupHP1UnstableCount.Text, Res2Str("times"), 281, 1.0, strRange, 1.0, 50.0, true, 0.0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        private void btnSetupHP2UnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~50{1}", Res2Str("range"), Res2Str("times"));

            SetupControllerValue_SingleMatchedValue(Res2Str("hp2_unstable_count"), txtSetupHP2UnstableCount.Text, Res2Str("times"), 282, 1.0, strRange, 1.0, 50.0, true, 0.0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        /// <summary>
        /// Alarm delays, ids 267 to 274, have one handler each, each paired with recent_data at the
        /// id minus 200.
        /// </summary>
        private void btnSetupFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("fan_alarm"), txtSetupFanAlarm.Text, Res2Str("sec"), 267, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm"), txtSetupComp1Alarm.Text, Res2Str("sec"), 268, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupCirculationPumpAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("circulation_pump_alarm"), txtSetupCirculationPumpAlarm.Text, Res2Str("sec"), 269, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeatingPumpAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("boiler_working_fluid_pump_alarm"), txtSetupHeatingPumpAlarm.Text, Res2Str("sec"), 270, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupDischargeAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_alarm"), txtSetupDischargeAlarm.Text, Res2Str("sec"), 271, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupWaterFlowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWaterFlowAlarm.Text, Res2Str("sec"), 272, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnSetupOverCoolingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupOverCoolingAlarm.Text, Res2Str("sec"), 273, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm"), txtSetupComp2Alarm.Text, Res2Str("sec"), 274, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        /// <summary>
        /// Calibration offsets, ids 259 to 266, are signed tenths from -9.9 to 9.9 sent without an
        /// unused value. Scale 10.0 matches UpdateUI's decoding, where -5 in the frame shows as
        /// -0.5.
        /// </summary>
        private void btnSetupLP1Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9bar", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("lp1_cal"), txtSetupLP1Cal.Text, "bar", 259, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupHP1Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9bar", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("hp1_cal"), txtSetupHP1Cal.Text, "bar", 260, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("defrost_cal"), txtSetupDefrostCal.Text, "℃", 261, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupOutWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("water_outlet_cal"), txtSetupOutWaterCal.Text, "℃", 262, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupOutdoorCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("oa_cal"), txtSetupOutdoorCal.Text, "℃", 263, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupLP2Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9bar", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("lp2_cal"), txtSetupLP2Cal.Text, "bar", 264, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupHP2Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9bar", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("hp2_cal"), txtSetupHP2Cal.Text, "bar", 265, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupInWaterCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("water_inlet_cal"), txtSetupInWaterCal.Text, "℃", 266, 10.0, strRange, -9.9, 9.9);
        }

        /// <summary>
        /// Toggles power through SetupChangePowerValue with id 235, the current recent_data[35] and
        /// the value 1. That value matches bit 0x01 of byte 74, which UpdateUI uses for the power
        /// image and which ends the word at 2*35+4. Without a controller an error box is shown and
        /// nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(235, (ushort)(controller.recent_data[35]), 1);
        }

        /// <summary>
        /// Blanks every text field and resets every indicator by passing it a zero status byte, so
        /// nothing from an earlier frame stays visible. The graph collections and animations are
        /// left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // A zero value and zero mask for the power image.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            UpdateTextBlock(txtSetupCirculationPump, "");
            UpdateTextBlock(txtSetupCirculationPumpAlarm, "");
            UpdateTextBlock(txtSetupComp1Alarm, "");
            UpdateTextBlock(txtSetupComp2Alarm, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupDefrostCal, "");
            UpdateTextBlock(txtSetupDefrostDev, "");
            UpdateTextBlock(txtSetupDev, "");
            UpdateTextBlock(txtSetupDischargeAlarm, "");
            UpdateTextBlock(txtSetupEndPressure, "");
            UpdateTextBlock(txtSetupEndTemper, "");
            UpdateTextBlock(txtSetupFanAlarm, "");
            UpdateTextBlock(txtSetupFanDelay, "");
            UpdateTextBlock(txtSetupHeatingPumpAlarm, "");
            UpdateTextBlock(txtSetupHeatWaterDev, "");
            UpdateTextBlock(txtSetupHeatWaterTemper, "");
            UpdateTextBlock(txtSetupHP1Cal, "");
            UpdateTextBlock(txtSetupHP1UnstableCount, "");
            UpdateTextBlock(txtSetupHP1UpperLimit, "");
            UpdateTextBlock(txtSetupHP2Cal, "");
            UpdateTextBlock(txtSetupHP2UnstableCount, "");
            UpdateTextBlock(txtSetupHP2UpperLimit, "");
            UpdateTextBlock(txtSetupInWaterCal, "");
            UpdateTextBlock(txtSetupLP1Cal, "");
            UpdateTextBlock(txtSetupLP1LowerLimit, "");
            UpdateTextBlock(txtSetupLP1UnstableCount, "");
            UpdateTextBlock(txtSetupLP2Cal, "");
            UpdateTextBlock(txtSetupLP2LowerLimit, "");
            UpdateTextBlock(txtSetupLP2UnstableCount, "");
            UpdateTextBlock(txtSetupLPReward, "");
            UpdateTextBlock(txtSetupLPRewardOFF, "");
            UpdateTextBlock(txtSetupLPRewardON, "");
            UpdateTextBlock(txtSetupManualPumpCycle, "");
            UpdateTextBlock(txtSetupManualPumpRunTime, "");
            UpdateTextBlock(txtSetupOperationMode, "");
            UpdateTextBlock(txtSetupOutdoorCal, "");
            UpdateTextBlock(txtSetupOutWaterCal, "");
            UpdateTextBlock(txtSetupOverCoolingAlarm, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDownPressure, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupRunCheckTime, "");
            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupStopPump, "");
            UpdateTextBlock(txtSetupStopWait, "");
            UpdateTextBlock(txtSetupSVDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupWaterFlowAlarm, "");
            UpdateTextBlock(curDefrostSensor, "");
            UpdateTextBlock(curHP1Sensor, "");
            UpdateTextBlock(curHP2Sensor, "");
            UpdateTextBlock(curInWaterSensor, "");
            UpdateTextBlock(curLP1Sensor, "");
            UpdateTextBlock(curLP2Sensor, "");
            UpdateTextBlock(curOutdoorSensor, "");
            UpdateTextBlock(curOutWaterSensor, "");

            // The masks here differ from those in UpdateUI, but with a zero byte every bit test is
            // clear whatever the mask.
            SetLEDForSystem(0x00, 0x01, imgOutputAirblow);
            SetLEDForSystem(0x00, 0x01, imgOutputCirculationPump);
            SetLEDForSystem(0x00, 0x01, imgOutputComp);
            SetLEDForSystem(0x00, 0x01, imgOutputComp2);
            SetLEDForSystem(0x00, 0x01, imgOutputCoolingLSV);
            SetLEDForSystem(0x00, 0x01, imgOutputCoolingSV);
            SetLEDForSystem(0x00, 0x01, imgOutputHeater);
            SetLEDForSystem(0x00, 0x01, imgOutputHeatingLSV);
            SetLEDForSystem(0x00, 0x01, imgOutputHeatingSV);
            SetLEDForSystem(0x00, 0x01, imgOutputHeatingWaterPump);
            SetLEDForSystem(0x00, 0x01, imgOutputLPReward);
            SetLEDForWarning(0x00, 0x01, imgWarnCirculationPump);
            SetLEDForWarning(0x00, 0x01, imgWarnComp1);
            SetLEDForWarning(0x00, 0x01, imgWarnComp2);
            SetLEDForWarning(0x00, 0x01, imgWarnDefrostSensor);
            SetLEDForWarning(0x00, 0x01, imgWarnDischarge);
            SetLEDForWarning(0x00, 0x01, imgWarnFan);
            SetLEDForWarning(0x00, 0x01, imgWarnHeatWaterPump);
            SetLEDForWarning(0x00, 0x01, imgWarnHP1);
            SetLEDForWarning(0x00, 0x01, imgWarnHP1Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnHP1Unstable);
            SetLEDForWarning(0x00, 0x01, imgWarnHP2);
            SetLEDForWarning(0x00, 0x01, imgWarnHP2Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnHP2Unstable);
            SetLEDForWarning(0x00, 0x01, imgWarnInWaterSensor);
            SetLEDForWarning(0x00, 0x01, imgWarnLP1);
            SetLEDForWarning(0x00, 0x01, imgWarnLP1Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnLP1Unstable);
            SetLEDForWarning(0x00, 0x01, imgWarnLP2);
            SetLEDForWarning(0x00, 0x01, imgWarnLP2Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnLP2Unstable);
            SetLEDForWarning(0x00, 0x01, imgWarnOutdoorSensor);
            SetLEDForWarning(0x00, 0x01, imgWarnOutWaterOverHeat);
            SetLEDForWarning(0x00, 0x01, imgWarnOutWaterSensor);
            SetLEDForWarning(0x00, 0x01, imgWarnWaterFlow);
            // The system indicators are reset the same way; mask 0x04 tests a bit that is clear in
            // the zero byte.
            SetLEDForSystem(0x00, 0x04, imgSystemCooling);
            SetLEDForSystem(0x00, 0x04, imgSystemDefrost);
            SetLEDForSystem(0x00, 0x04, imgSystemHeating);
        }
    }
}
