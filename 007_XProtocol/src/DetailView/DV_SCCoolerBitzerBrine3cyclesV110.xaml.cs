/*
 * Drives a WPF detail view for a three-unit brine cooler controller. UpdateUI turns one raw status
 * frame into labels, LED images, row heights and five realtime temperature series, and the button
 * handlers send changed settings back through base-class helpers. Two-byte fields are rebuilt by
 * swapping their bytes into a buffer for BitConverter, so the lower index is the high byte, and
 * most are then scaled by 0.1. Chart points are added and trimmed on the plotter's dispatcher. A
 * one-second timer blinks the remote-stop label while the frame's remote flag is set, and the
 * setting handlers read controller.recent_data for current values and bit masks.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.Charts.Axes;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using System.Windows.Threading;

using Common;


using System.Windows.Markup;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Filters;
using XProtocol.SetupWindows;
using Util;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerBrine3cyclesV110.xaml에 대한 상호 작용 논리
    /// 냉각기 (3중)V1.1.0
    /// </summary>
    public partial class DV_SCCoolerBitzerBrine3cyclesV110 : BaseDetailView
    {
        /// <summary>
        /// One point list per plotted temperature. They are in the same order as the five line
        /// graphs added in Init and the bUseGraph bits 0x01 to 0x10. UpdateRealtimeGraphCall
        /// appends to and trims these lists, always on the plotter's dispatcher thread.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// Blinks txtRemoteStop while enabled. UpdateUI switches it on and off from the remote flag
        /// in each frame, and the Unloaded handler stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Leaves controller unassigned. The null checks in imgPower_MouseUp and in the bit-toggle
        /// handlers are what catch a view built this way.
        /// </summary>
        public DV_SCCoolerBitzerBrine3cyclesV110()
            : base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent runs first so the named controls exist before the header label is
        /// filled. ctrl is kept so that later setting handlers can read its recent_data for current
        /// values and running state.
        /// </summary>
        public DV_SCCoolerBitzerBrine3cyclesV110(Common.Controller ctrl, String controllerName)
            : base()
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the blink timer and the chart series. The timer is stopped on Unloaded so its
        /// ticks no longer toggle a label in a view that has left the visual tree.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // With a one-second interval, the label flips every second, which gives a two-second
            // on/off blink cycle.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // The colours are used by index, one per series, in the same order as the graphs added
            // below. The legend shows the same colours next to the Korean series names.
            Color[] colorScheme = new Color[]{
                Color.FromRgb(255, 161, 0),
                Color.FromRgb(75, 250, 6),
                Color.FromRgb(255, 3, 199),
                Color.FromRgb(167, 150, 255),
                Color.FromRgb(75, 95, 95)
            };

            // Each collection is handed to its own data source and must stay the same instance
            // afterwards. The chart reads its points from it, so later code adds and removes items
            // and never replaces the list.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            // 냉각수입구온도
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colorScheme[0], 2, "냉각수입구온도");
            // 냉각수출구온도
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colorScheme[1], 2, "냉각수출구온도");
            // 브라인입구온도
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colorScheme[2], 2, "브라인입구온도");
            // 브라인출구온도
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), colorScheme[3], 2, "브라인출구온도");
            // 브라인탱크온도
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), colorScheme[4], 2, "브라인탱크온도");

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// The X value is the point's Date converted by dateAxis, so points line up with the time
        /// axis. The Y value is Rate, unchanged. The collection passed in stays the live source for
        /// that graph.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> wspds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            wspds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            wspds.SetYMapping(ci => ci.Rate);
            return wspds;
        }

        /// <summary>
        /// Inverts the label's current visibility on each tick. The blink therefore starts from
        /// whatever state the label was in when the timer was enabled.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Null and empty frames return at once and leave every control as it was. Otherwise the
        /// method indexes up to data[262], so a frame shorter than 263 bytes raises
        /// IndexOutOfRangeException partway through, after some labels are already updated. Graph
        /// values and their bUseGraph bits are gathered first and sent to the chart only at the
        /// very end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) { return; }
            if (data.Length == 0) { return; }

            // A two-byte scratch buffer reused by every 16-bit field. The field's second byte goes
            // into buffer[0] and its first byte into buffer[1], so on a little-endian host
            // BitConverter reads the first byte as the high byte.
            byte[] buffer = new byte[2];
            Int16 value_i16;
            UInt16 value_ui16;
            double value;

            // Each graph value starts at 0 and stays 0 when its sensor-use bit is clear. Those
            // zeros are never plotted, because the matching bUseGraph bit is left clear as well.
            double value1_1 = 0;
            double value1_2 = 0;
            double value1_3 = 0;
            double value1_4 = 0;
            double value1_5 = 0;

            // Collects one bit for each temperature actually read in this frame: 0x01 for coolant
            // inlet through 0x10 for the brine tank, in the same order as the series in Init.
            Byte bUseGraph = 0;
            // Bits 0x01 to 0x10 of data[18] drive the pump and unit output LEDs. The same byte is
            // tested once for each LED.
            SetLEDForSystem(data[18], 0x01, imgOutputCoolantPump);
            SetLEDForSystem(data[18], 0x02, imgOutputBrinePump);
            SetLEDForSystem(data[18], 0x04, imgOutputSC1Run);
            SetLEDForSystem(data[18], 0x08, imgOutputSC2Run);
            SetLEDForSystem(data[18], 0x10, imgOutputSC3Run);

            // 냉각수입구온도 : 29,30
            if ((data[118] & 0x01) > 0)
            {
                // Example: data[29]=0x00 and data[30]=0xFB give the buffer {0xFB,0x00}, which is
                // Int16 251 and shows as 25.1℃. data[29]=0xFF and data[30]=0x9C give -100, which
                // shows as -10.0℃.
                buffer[0] = data[30];
                buffer[1] = data[29];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value1_1 = (double)value_i16 * 0.1;
                UpdateTextBlock(txtCoolantInTemper, String.Format("{0:F1}℃", value1_1));
                bUseGraph |= 0x01;
                // A row height of 40 makes this reading's key/value row visible. The change may be
                // posted to the row's dispatcher and not applied at once.
                ShowKeyValue(rdefKey1, true);
            }
            else
            {
                // With the use bit clear, the row collapses to height 0. The label keeps whatever
                // text it had from the last frame in which the sensor was used.
                ShowKeyValue(rdefKey1, false);
            }

            // 냉각수출구온도 : 31,32
            if ((data[118] & 0x02) > 0)
            {
                buffer[0] = data[32];
                buffer[1] = data[31];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value1_2 = (double)value_i16 * 0.1;
                UpdateTextBlock(txtCoolantOutTemper, String.Format("{0:F1}℃", value1_2));
                // Bit 0x02 of bUseGraph matches bit 0x02 of data[118]. A series therefore gets a
                // point exactly when its sensor is marked as used.
                bUseGraph |= 0x02;
                ShowKeyValue(rdefKey2, true);
            }
            else
            {
                ShowKeyValue(rdefKey2, false);
            }

            // 브라인입구온도 : 33,34
            if ((data[118] & 0x04) > 0)
            {
                buffer[0] = data[34];
                buffer[1] = data[33];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value1_3 = (double)value_i16 * 0.1;
                UpdateTextBlock(txtBrineInTemper, String.Format("{0:F1}℃", value1_3));
                // Same decoding for the brine inlet reading at bytes 33-34. Its series is the
                // third one added in Init.
                bUseGraph |= 0x04;
                ShowKeyValue(rdefKey3, true);
            }
            else
            {
                ShowKeyValue(rdefKey3, false);
            }

            // 브라인출구온도 : 35,36
            if ((data[118] & 0x08) > 0)
            {
                buffer[0] = data[36];
                buffer[1] = data[35];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value1_4 = (double)value_i16 * 0.1;
                UpdateTextBlock(txtBrineOutTemper, String.Format("{0:F1}℃", value1_4));
                // The brine outlet reading at bytes 35-36 uses the fourth series and bit 0x08.
                bUseGraph |= 0x08;
                ShowKeyValue(rdefKey4, true);
            }
            else
            {
                ShowKeyValue(rdefKey4, false);
            }

            // 브라인탱크온도 : 37,38
            if ((data[118] & 0x10) > 0)
            {
                buffer[0] = data[38];
                buffer[1] = data[37];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value1_5 = (double)value_i16 * 0.1;
                UpdateTextBlock(txtBrineTankTemper, String.Format("{0:F1}℃", value1_5));
                // The brine tank reading at bytes 37-38 uses the fifth series and bit 0x10, the
                // highest bit that has a chart line.
                bUseGraph |= 0x10;
                ShowKeyValue(rdefKey5, true);
            }
            else
            {
                ShowKeyValue(rdefKey5, false);
            }


            // 레코드 냉각수온도 (냉각수입구온도) : 47
            UpdateTextBlock(txtRecordOutCoolantIn, String.Format("{0}%", data[46]));
            // 레코드 냉각수온도 (냉각수출구온도) : 49
            UpdateTextBlock(txtRecordOutCoolantOut, String.Format("{0}%", data[48]));
            // 레코드 브라인온도 (브라인입구온도) : 51
            UpdateTextBlock(txtRecordOutBrineIn, String.Format("{0}%", data[50]));
            // 레코드 브라인온도 (브라인출구온도) : 53
            UpdateTextBlock(txtRecordOutBrineOut, String.Format("{0}%", data[52]));
            // 레코드 브라인온도 (브라인탱크온도) : 55
            UpdateTextBlock(txtRecordOutBrineTank, String.Format("{0}%", data[54]));
            // 전동밸브 AO디지털 출력값 (전동밸브1) : 59
            UpdateTextBlock(txtMotorDriveValveAO1, String.Format("{0}%", data[58]));
            // 전동밸브 AO디지털 출력값 (전동밸브2) : 61
            UpdateTextBlock(txtMotorDriveValveAO2, String.Format("{0}%", data[60]));

            // 단계운전중일때, 현재 Screw 단계: 0 : 비사용, 1~3 : 스크류단계
            UpdateTextBlock(txtETCScrewStep, String.Format("{0}step", data[64]));

            // Remote 켜져있으면 깜빡임
            if (data[66] > 0)
            {
                // The timer is only enabled when it is off. Further frames with the remote flag
                // set then leave an active blink alone.
                if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // With the flag clear, the timer stops and the label is forced hidden. This keeps
                // the blink from stopping in its visible phase.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // RO 현재 단계: 0 : 단계운전 안됨, 1~3 : 단계운전 단계
            if (data[68] == 0) UpdateTextBlock(txtETCCurrentStep, "단계운전 안함");
            else UpdateTextBlock(txtETCCurrentStep, String.Format("{0}단계", data[68]));



            // The power image follows bit 0x01 of data[92]. imgPower_MouseUp sends changes based
            // on recent_data[44], which fits the byte pattern data index = 2 × recent_data index +
            // 4 (92 = 2×44+4).
            SetImagePowerButton(imgPower, data[92], 0x01);

            // The sensor alarm LEDs in data[94] use the same bit order as the sensor-use bits in
            // data[118]: 0x01 for coolant inlet through 0x10 for the brine tank.
            SetLEDForWarning(data[94], 0x01, imgWarnCoolantInTemperSensor);
            SetLEDForWarning(data[94], 0x02, imgWarnCoolantOutTemperSensor);
            SetLEDForWarning(data[94], 0x04, imgWarnBrineInTemperSensor);
            SetLEDForWarning(data[94], 0x08, imgWarnBrineOutTemperSensor);
            SetLEDForWarning(data[94], 0x10, imgWarnBrineTankTemperSensor);
            // data[93] carries the pump, water-flow and per-unit communication alarms. Each LED
            // tests a single bit of it.
            SetLEDForWarning(data[93], 0x01, imgWarnCoolantPump);
            SetLEDForWarning(data[93], 0x02, imgWarnBrinePump);

            SetLEDForWarning(data[93], 0x04, imgWarnWaterFlow);

            SetLEDForWarning(data[93], 0x10, imgWarnSC1Comm);
            SetLEDForWarning(data[93], 0x20, imgWarnSC2Comm);
            SetLEDForWarning(data[93], 0x40, imgWarnSC3Comm);

            // In data[96], the low three bits belong to units 1-3, and bits 0x08 to 0x40 are the
            // low and high temperature and humidity alarms. The calls do not follow bit order.
            SetLEDForWarning(data[96], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[96], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[96], 0x01, imgWarnSC1);
            SetLEDForWarning(data[96], 0x02, imgWarnSC2);
            SetLEDForWarning(data[96], 0x04, imgWarnSC3);

            // For each delay, a zero byte shows the Res2Str("unused") text and any other value
            // shows as whole seconds. For example, 30 shows 30초. One byte limits the value to 255.
            if (data[100] == 0) UpdateTextBlock(txtSetupPowerCutReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerCutReturn, String.Format("{0}초", data[100]));			// 정전 복귀지연
            if (data[102] == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, String.Format("{0}초", data[102]));					// 정지지연
            if (data[104] == 0) UpdateTextBlock(txtSetupStepDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStepDelay, String.Format("{0}초", data[104]));					// 단계지연

            // data[262] chooses where the displayed set temperature comes from. 0 shows the value
            // in bytes 105-106. Otherwise the current step in data[68] picks bytes 249-250 when it
            // is 1, and bytes 251-252 for every other value, including 0 and 3.
            if (data[262] == 0)
            {
                // RO 설정온도
                buffer[0] = data[106];
                buffer[1] = data[105];
                value_i16 = BitConverter.ToInt16(buffer, 0);
                value = (double)value_i16 * 0.1;
                UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", value));			// 단계운전 설정 or 외부입력 설정
            }
            else
            {
                if (data[68] == 1)
                {
                    // Screw 1단계 설정온도
                    buffer[0] = data[250];
                    buffer[1] = data[249];
                    value_i16 = BitConverter.ToInt16(buffer, 0);
                    value = (double)value_i16 * 0.1;
                    UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", value));			// 단계운전 설정 or 외부입력 설정
                }
                else
                {
                    // Screw 2단계 설정온도
                    buffer[0] = data[252];
                    buffer[1] = data[251];
                    value_i16 = BitConverter.ToInt16(buffer, 0);
                    value = (double)value_i16 * 0.1;
                    UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", value));			// 단계운전 설정 or 외부입력 설정
                }
            }


            // RO 설정편차
            value = data[108] * 0.1;
            // The deviation is one unsigned byte times 0.1, so it spans 0.0 to 25.5℃. For example,
            // a raw 15 shows as 1.5℃.
            UpdateTextBlock(txtSetupTemperDeviation, String.Format("{0:F1}℃", value));					// 설정편차

            // 전동밸브 제어온도
            buffer[0] = data[110];
            buffer[1] = data[109];
            // Uses the same signed decoding as the live temperatures, so the valve control
            // temperature can be below zero.
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = (double)value_i16 * 0.1;
            UpdateTextBlock(txtSetupMotorDriveValueControlTemper, String.Format("{0:F1}℃", value));                   // 전동밸브 제어온도

            // 전동밸브 제어편차
            value = (double)(data[112] * 0.1);
            // Like the set deviation, this is one unsigned byte scaled by 0.1 and never negative.
            UpdateTextBlock(txtSetupMotorDriveValueControlDeviation, String.Format("{0:F1}℃", value));                   // 전동밸브 제어편차

            // (OS) 스텝수
            UpdateTextBlock(txtSetupOSStep, String.Format("{0:D}스텝", data[114]));                 // (OS) 스텝수

            // (OS) 스텝진행 방식
            if (data[116] == 0) UpdateTextBlock(txtSetupOSStepSwitchingType, Res2Str("sequencial_switching"));
            else UpdateTextBlock(txtSetupOSStepSwitchingType, Res2Str("integral_shift"));               // (OS) 스텝진행 방식

            // 사용유무 D1: 냉각수 입구온도센서
            if ((data[118] & 0x01) > 0) UpdateTextBlock(txtSetupSensorUseCoolingWaterInTemper, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseCoolingWaterInTemper, Res2Str("unused"));

            // 사용유무 D2: 냉각수 출구온도센서
            if ((data[118] & 0x02) > 0) UpdateTextBlock(txtSetupSensorUseCoolingWaterOutTemper, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseCoolingWaterOutTemper, Res2Str("unused"));

            // 사용유무 D3: 브라인 입구온도센서
            if ((data[118] & 0x04) > 0) UpdateTextBlock(txtSetupSensorUseBrineInTemper, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseBrineInTemper, Res2Str("unused"));

            // 사용유무 D4: 브라인 출구온도센서
            if ((data[118] & 0x08) > 0) UpdateTextBlock(txtSetupSensorUseBrineOutTemper, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseBrineOutTemper, Res2Str("unused"));

            // 사용유무 D5: 브라인 탱크온도센서
            if ((data[118] & 0x10) > 0) UpdateTextBlock(txtSetupSensorUseBrineTankTemper, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseBrineTankTemper, Res2Str("unused"));

            // 사용유무 D6: 스크류1호기 전류센서
            if ((data[118] & 0x20) > 0) UpdateTextBlock(txtSetupSensorUseSC1Current, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseSC1Current, Res2Str("unused"));

            // 사용유무 D7: 스크류2호기 전류센서
            if ((data[118] & 0x40) > 0) UpdateTextBlock(txtSetupSensorUseSC2Current, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseSC2Current, Res2Str("unused"));

            // 사용유무 D8: 스크류3호기 전류센서
            if ((data[118] & 0x80) > 0) UpdateTextBlock(txtSetupSensorUseSC3Current, Res2Str("used"));
            else UpdateTextBlock(txtSetupSensorUseSC3Current, Res2Str("unused"));

            // 냉각수입구 온도지시 (121~120)
            buffer[0] = data[120];
            buffer[1] = data[119];
            // The five temperature offsets are signed 16-bit values times 0.1. For example, bytes
            // 0xFF,0xFB give -5, shown as -0.5℃.
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperCalCoolantIn, String.Format("{0:F1}℃", value));              // 냉각수입구 온도지시

            // 냉각수출구 온도지시 (123~122)
            buffer[0] = data[122];
            buffer[1] = data[121];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperCalCoolantOut, String.Format("{0:F1}℃", value));             // 냉각수출구 온도지시

            // 브라인입구 온도지시 (125~124)
            buffer[0] = data[124];
            buffer[1] = data[123];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperCalBrineIn, String.Format("{0:F1}℃", value));              // 브라인입구 온도지시

            // 브라인출구 온도지시 (127~126)
            buffer[0] = data[126];
            buffer[1] = data[125];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperCalBrineOut, String.Format("{0:F1}℃", value));             // 브라인출구 온도지시

            // 브라인탱크측 온도지시 (129~128)
            buffer[0] = data[128];
            buffer[1] = data[127];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperCalBrineTank, String.Format("{0:F1}℃", value));         // 브라인탱크 온도지시

            // 스크류1호기 전류보정
            value = ((sbyte)data[130]) * 0.1;
            // Current offsets are single bytes cast to sbyte, so 0x80-0xFF read as negative
            // numbers. For example, 0xF6 is -10 and shows as -1.0A. The range that can be shown is
            // -12.8 to 12.7A.
            UpdateTextBlock(txtSetupTemperCalSC1Current, String.Format("{0:F1}A", value));        // 스크류1호기 전류보정

            // 스크류2호기 전류보정
            value = ((sbyte)data[132]) * 0.1;
            UpdateTextBlock(txtSetupTemperCalSC2Current, String.Format("{0:F1}A", value));        // 스크류2호기 전류보정

            // 스크류3호기 전류보정
            value = ((sbyte)data[134]) * 0.1;
            UpdateTextBlock(txtSetupTemperCalSC3Current, String.Format("{0:F1}A", value));        // 스크류3호기 전류보정

            // 냉각수 펌프 입력감지 시간
            if (data[140] == 0) UpdateTextBlock(txtSetupInputSensingCoolantPump, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingCoolantPump, String.Format("{0}초", data[140]));        // 냉각수펌프 입력감지시간

            // 브라인 펌프 입력감지 시간
            if (data[142] == 0) UpdateTextBlock(txtSetupInputSensingBrinePump, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingBrinePump, String.Format("{0}초", data[142]));        // 브라인펌프 입력감지시간

            // 스크류1 운전상태 감지 시간 
            if (data[144] == 0) UpdateTextBlock(txtSetupInputSensingSC1RunState, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC1RunState, String.Format("{0}초", data[144]));      // 스크류1 운전상태 감지시간 

            // 스크류2 운전상태 감지 시간 
            if (data[146] == 0) UpdateTextBlock(txtSetupInputSensingSC2RunState, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC2RunState, String.Format("{0}초", data[146]));      // 스크류2 운전상태 감지시간 

            // 스크류3 운전상태 감지 시간 
            if (data[148] == 0) UpdateTextBlock(txtSetupInputSensingSC3RunState, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC3RunState, String.Format("{0}초", data[148]));      // 스크류3 운전상태 감지시간 

            // 스크류1 경보입력 감지 시간
            if (data[150] == 0) UpdateTextBlock(txtSetupInputSensingSC1WarningIn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC1WarningIn, String.Format("{0}초", data[150]));     // 스크류1 경보입력 감지시간

            // 스크류2 경보입력 감지 시간
            if (data[152] == 0) UpdateTextBlock(txtSetupInputSensingSC2WarningIn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC2WarningIn, String.Format("{0}초", data[152]));     // 스크류2 경보입력 감지시간

            // 스크류3 경보입력 감지 시간
            if (data[154] == 0) UpdateTextBlock(txtSetupInputSensingSC3WarningIn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingSC3WarningIn, String.Format("{0}초", data[154]));     // 스크류3 경보입력 감지시간

            // 물흐름 경보입력 감지 시간
            if (data[156] == 0) UpdateTextBlock(txtSetupInputSensingWaterFlow, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingWaterFlow, String.Format("{0}초", data[156]));        // 물흐름 경보입력 감지시간

            // 리모트 입력감지시간
            if (data[162] == 0) UpdateTextBlock(txtSetupInputSensingRemoteIn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInputSensingRemoteIn, String.Format("{0}초", data[162]));         // 리모트 입력감지시간 

            // AccumTime : 운전 적산시간 : 냉각수펌프 (163,164)
            buffer[0] = data[164];
            buffer[1] = data[163];
            // Running-hour counters are read unsigned, 0 to 65535, with no scaling. For example,
            // bytes 0x01,0x2C give 300 followed by the Res2Str("hours") text.
            value_ui16 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtCoolantPumpAccumTime, String.Format("{0}{1}", value_ui16, Res2Str("hours")));                 // 냉각수펌프 운전 적산시간

            // AccumTime : 운전 적산시간 : 브라인펌프 (165,166)
            buffer[0] = data[166];
            buffer[1] = data[165];
            value_ui16 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtBrinePumpAccumTime, String.Format("{0}{1}", value_ui16, Res2Str("hours")));                 // 브라인펌프 운전 적산시간

            // AccumTime : 운전 적산시간 :1호기 (167,168)
            buffer[0] = data[168];
            buffer[1] = data[167];
            value_ui16 = BitConverter.ToUInt16(buffer, 0);
            // The three unit counters follow the two pump counters in consecutive byte pairs, from
            // 167 to 172.
            UpdateTextBlock(txtSC1AccumTime, String.Format("{0}{1}", value_ui16, Res2Str("hours")));                       // 1호기 운전 적산시간

            // AccumTime : 운전 적산시간 :2호기 (169,170)
            buffer[0] = data[170];
            buffer[1] = data[169];
            value_ui16 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSC2AccumTime, String.Format("{0}{1}", value_ui16, Res2Str("hours")));                       // 2호기 운전 적산시간

            // AccumTime : 운전 적산시간 :3호기 (171,172)
            buffer[0] = data[172];
            buffer[1] = data[171];
            value_ui16 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSC3AccumTime, String.Format("{0}{1}", value_ui16, Res2Str("hours")));                       // 3호기 운전 적산시간

            // D0 (184) : 냉각수 펌프점검 경보복귀방식 : 1:자동, 0:수동
            if ((data[184] & 0x01) > 0) UpdateTextBlock(txtSetupReturnUrgentCoolingWaterPump, Res2Str("auto"));
            else UpdateTextBlock(txtSetupReturnUrgentCoolingWaterPump, Res2Str("manual"));

            // D1 (184) : 브라인 펌프점검 경보복귀방식 : 1:자동, 0:수동
            if ((data[184] & 0x02) > 0) UpdateTextBlock(txtSetupReturnUrgentBrinePump, Res2Str("auto"));
            else UpdateTextBlock(txtSetupReturnUrgentBrinePump, Res2Str("manual"));

            // D2 (184) : 브라인 탱크센서점검 경보복귀방식 : 1:자동, 0:수동
            if ((data[184] & 0x04) > 0) UpdateTextBlock(txtSetupReturnUrgentBrineTank, Res2Str("auto"));
            else UpdateTextBlock(txtSetupReturnUrgentBrineTank, Res2Str("manual"));

            // 냉각수입구 온도레코드 AO보정 (186~185) : 1%
            buffer[0] = data[186];
            buffer[1] = data[185];
            // Record AO corrections are signed 16-bit values shown unscaled as percentages. For
            // example, bytes 0xFF,0xF6 show as -10%.
            value_i16 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupTemperRecordAOCalCoolingWaterIn, String.Format("{0}%", value_i16));

            // 냉각수출구 온도레코드 AO보정 (188~187) : 1%
            buffer[0] = data[188];
            buffer[1] = data[187];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupTemperRecordAOCalCoolingWaterOut, String.Format("{0}%", value_i16));

            // 브라인입구 온도레코드 AO보정 (190~189) : 1%
            buffer[0] = data[190];
            buffer[1] = data[189];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineIn, String.Format("{0}%", value_i16));

            // 브라인출구 온도레코드 AO보정 (192~191) : 1%
            buffer[0] = data[192];
            buffer[1] = data[191];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineOut, String.Format("{0}%", value_i16));

            // 브라인탱크 온도레코드 AO보정 (194~193) : 1%
            buffer[0] = data[194];
            buffer[1] = data[193];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineTank, String.Format("{0}%", value_i16));

            // 온도레코드 하한
            buffer[0] = data[202];
            buffer[1] = data[201];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            // The record lower limit at bytes 201-202 uses the signed 0.1℃ scaling, the same as
            // the upper limit at bytes 217-218.
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperRecordAOLower, String.Format("{0:F1}℃", value));

            // 온도레코드 상한
            buffer[0] = data[218];
            buffer[1] = data[217];
            value_i16 = BitConverter.ToInt16(buffer, 0);
            value = value_i16 * 0.1;
            UpdateTextBlock(txtSetupTemperRecordAOUpper, String.Format("{0:F1}℃", value));

            // (OS) 제어온도
            if (data[232] == 0) UpdateTextBlock(txtSetupOSControlTemper, "브라인출구");
            else if (data[232] == 1) UpdateTextBlock(txtSetupOSControlTemper, "브라인입구");
            else if (data[232] == 2) UpdateTextBlock(txtSetupOSControlTemper, "브라인탱크");
            else UpdateTextBlock(txtSetupOSControlTemper, "Unknown");

            // Called once per frame, after every label has been set. The values go onto the
            // dispatcher queue rather than straight into the collections.
            UpdateRealtimeGraph(value1_1, value1_2, value1_3, value1_4, value1_5, bUseGraph);
        }

        /// <summary>
        /// Posts the graph update to the plotter's dispatcher with BeginInvoke. UpdateUI therefore
        /// does not wait for the chart, and the point collections are only changed on that
        /// dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, Byte bUseGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, bUseGraph);
        }
        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall, so BeginInvoke can pass the five values
        /// and the bit mask straight through.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, Byte bUseGraph);
        /// <summary>
        /// Trims every series first, then adds at most one point to each enabled series. A failure
        /// in either step is logged with its stack trace instead of escaping to the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, Byte bUseGraph)
        {
            // One timestamp for all five series keeps the points from one frame aligned on the
            // time axis.
            DateTime now = DateTime.Now;
            try
            {
                // Drops points older than RealtimeGraphWidth minutes, judged separately for each
                // series by the age of its own oldest point. For example, with a width of 10,
                // every point older than 600 seconds is removed.
                TrimRealtimeGraphSeries(rtgraph_col1);
                TrimRealtimeGraphSeries(rtgraph_col2);
                TrimRealtimeGraphSeries(rtgraph_col3);
                TrimRealtimeGraphSeries(rtgraph_col4);
                TrimRealtimeGraphSeries(rtgraph_col5);
                // Only the first series guards against a clock that has not advanced since the
                // last frame or has gone backwards. If its last point is not older than now,
                // nothing is added to any series. While the coolant inlet sensor is unused, this
                // series empties through trimming and the guard no longer applies.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }
                // Each series only gets a point when its bit in bUseGraph was set by UpdateUI.
                // Disabled series therefore show gaps in time rather than zero values.
                if ((bUseGraph & 0x01) > 0) rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                if ((bUseGraph & 0x02) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                if ((bUseGraph & 0x04) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                if ((bUseGraph & 0x08) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if ((bUseGraph & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
            }
            catch (Exception ex) { Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace); }
        }
        /// <summary>
        /// Removes points from the front only and stops at the first one still inside the window,
        /// so it relies on each series being in time order. A null or empty collection is left
        /// alone. DateTime.Now and RealtimeGraphWidth are read again on every loop check.
        /// </summary>
        private void TrimRealtimeGraphSeries(ObservableCollection<RealtimeGraphItem> col)
        {
            while (col != null && col.Count > 0 && (DateTime.Now - col[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                col.RemoveAt(0);
        }
        /// <summary>
        /// Applies the height directly when called on the row's own thread, and otherwise posts
        /// ShowKeyValueCall to its dispatcher. A posted change takes effect after UpdateUI has
        /// returned.
        /// </summary>
        private void ShowKeyValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowKeyValueCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke((ShowTHCurrentInCurValuesPanelDelegate)ShowKeyValueCall, rdef, bShow);
        }
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Height 40 shows the key/value row and 0 collapses it. Nothing else about the row
        /// changes.
        /// </summary>
        private void ShowKeyValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(40);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Needs a controller, because the current state comes from recent_data[44]. That value,
        /// the mask 0x01 and the number 244 are passed on. As in the other handlers here, the
        /// number sent is 200 above the recent_data index that is read.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x01); // state
        }

        #region Setup button event handler

        /// <summary>
        /// recent_data[129] decides which set temperature is edited. 0 edits number 251, the value
        /// UpdateUI shows from bytes 105-106. Otherwise recent_data[32] equal to 1 or 2 edits 323
        /// or 324, and any other value opens nothing. The factor 10.0 is the reciprocal of the 0.1
        /// used for display, so 12.5℃ pairs with a raw 125.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[129] == 0)	// 외부입력설정 미사용 상태일 때:: 단계운전 설정
            {
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 251, 10.0, "범위:-20.0~80.0℃", -20.0, 80.0);
            }
            else
            {
                if (controller.recent_data[32] == 1)    // 단계운전중일때
                {
                    SetupControllerValue("Step 1 설정온도", txtSetupTemper.Text, "℃", 323, 10.0, "범위:-20.0~80.0℃", -20.0, 80.0);
                }
                else if (controller.recent_data[32] == 2)
                {
                    SetupControllerValue("Step 2 설정온도", txtSetupTemper.Text, "℃", 324, 10.0, "범위:-20.0~80.0℃", -20.0, 80.0);
                }
            }
        }
        /// <summary>
        /// The allowed range of 0.1-10.0℃ fits within the 0.0-25.5℃ that UpdateUI can show from a
        /// single byte scaled by 0.1.
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("온도편차", txtSetupTemperDeviation.Text, "℃", 252, 10.0, "범위:0.1~10.0℃", 0.1, 10.0);
        }
        /// <summary>
        /// The valve settings go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. The argument layout is the same: title, current text, unit,
        /// number, factor, range text, minimum and maximum.
        /// </summary>
        private void btnSetupMotorDriveValueControlTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("전동밸브 제어온도", txtSetupMotorDriveValueControlTemper.Text, "℃", 253, 10.0, "범위:-20.0~80.0℃", -20.0, 80.0);
        }
        private void btnSetupMotorDriveValueControlDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("전동밸브 제어편차", txtSetupMotorDriveValueControlDeviation.Text, "℃", 254, 10.0, "범위:0.1~10.0℃", 0.1, 10.0);
        }

        /// <summary>
        /// The trailing arguments pair the value 0 with the Res2Str("unused") text, which is how
        /// UpdateUI shows a zero delay. The last argument is true when recent_data[48] is currently
        /// zero.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 248, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, with number 249 checking recent_data[49]. 0 is still offered through
            // the unused pairing even though the range text starts at 1.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }
        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {
            // Step delay uses number 250 and recent_data[50]. UpdateUI shows its current value
            // from data[104].
            SetupControllerValue_SingleMatchedValue("스텝지연", txtSetupStepDelay.Text, Res2Str("sec"), 250, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // The step count is limited to 1-3 with factor 1.0, unlike the 10.0 used for the
            // temperature settings.
            ParameterSetupControllerValue("스텝", txtSetupOSStep.Text, "스텝", 255, 1.0, "범위:1~3스텝", 1.0, 3.0);
        }
        /// <summary>
        /// List values 0 and 1 match the two texts UpdateUI shows for data[116]. The current choice
        /// is read from recent_data[56] and the change goes to number 256.
        /// </summary>
        private void btnSetupStepSwitchingType_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue("스텝교번방식", controller.recent_data[56], 256, true, items);
        }

        /// <summary>
        /// Flips one bit of the sensor-use byte. It reads recent_data[57], asks with wording based
        /// on the current state, clears only bit 0x01, sets it again if the sensor is being turned
        /// on, and sends the whole byte to number 257. Example: 0x1F with this sensor turned off
        /// becomes 0x1F &amp; 0xFE = 0x1E.
        /// </summary>
        private void btnSetupSensorUseCoolantInTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Changes are refused while the controller reports that it is running, before any
            // question is asked.
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x01) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("냉각수 입구온도센서를 사용안함으로 변경하시겠습니까?", "냉각수 입구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("냉각수 입구온도센서를 사용하시겠습니까?", "냉각수 입구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Only No stops here. Closing the Yes/No box also returns No, so nothing is sent in
            // that case.
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfe;
            if (isUse) sendValue |= 0x01;
            String msg = String.Format("냉각수 입구온도센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            // On success an "applied" box confirms the change. On failure the DisplayErrMsg from
            // XProtocolManager is shown. The message passed in names the new state.
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Same flow as the coolant inlet toggle, on bit 0x02. The mask 0xFD keeps every other bit
        /// exactly as it was read.
        /// </summary>
        private void btnSetupSensorUseCoolantOutTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x02) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("냉각수 출구온도센서를 사용안함으로 변경하시겠습니까?", "냉각수 출구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("냉각수 출구온도센서를 사용하시겠습니까?", "냉각수 출구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfd;
            if (isUse) sendValue |= 0x02;
            String msg = String.Format("냉각수 출구온도센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x04 with mask 0xFB. The whole byte is rebuilt from recent_data[57], so the other
        /// seven sensors are sent with whatever values that copy currently holds.
        /// </summary>
        private void btnSetupSensorUseBrineInTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x04) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("브라인 입구온도센서를 사용안함으로 변경하시겠습니까?", "브라인 입구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("브라인 입구온도센서를 사용하시겠습니까?", "브라인 입구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfb;
            if (isUse) sendValue |= 0x04;
            String msg = String.Format("브라인 입구온도센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x08 with mask 0xF7. For example, 0x0F with the brine outlet sensor turned off sends
        /// 0x07.
        /// </summary>
        private void btnSetupSensorUseBrineOutTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x08) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("브라인 출구온도센서를 사용안함으로 변경하시겠습니까?", "브라인 출구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("브라인 출구온도센서를 사용하시겠습니까?", "브라인 출구온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xf7;
            if (isUse) sendValue |= 0x08;
            String msg = String.Format("브라인 출구온도센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x10 with mask 0xEF. This matches the fifth chart series and the brine tank bit
        /// UpdateUI tests in data[118].
        /// </summary>
        private void btnSetupSensorUseBrineTankTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x10) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("브라인 탱크온도센서를 사용안함으로 변경하시겠습니까?", "브라인 탱크온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("브라인 탱크온도센서를 사용하시겠습니까?", "브라인 탱크온도 센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xef;
            if (isUse) sendValue |= 0x10;
            String msg = String.Format("브라인 탱크온도센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bits 0x20 to 0x80 are the three current sensors. They have no chart series, and only
        /// their used/unused text in UpdateUI follows them.
        /// </summary>
        private void btnSetupSensorUseSC1Current_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x20) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("스크류1호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류1호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("스크류1호기 전류센서를 사용하시겠습니까?", "스크류1호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xdf;
            if (isUse) sendValue |= 0x20;
            String msg = String.Format("스크류1호기 전류센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x40 is cleared with 0xBF. Turning it on when the byte is 0x00 sends 0x40.
        /// </summary>
        private void btnSetupSensorUseSC2Current_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x40) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("스크류2호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류2호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("스크류2호기 전류센서를 사용하시겠습니까?", "스크류2호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xbf;
            if (isUse) sendValue |= 0x40;
            String msg = String.Format("스크류2호기 전류센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// The mask 0x7F clears the top bit. Because bitflag comes from a single byte, sendValue
        /// stays within 0-255.
        /// </summary>
        private void btnSetupSensorUseSC3Current_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            int bitflag = controller.recent_data[57];
            bool isUse = (bitflag & 0x80) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("스크류3호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류3호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("스크류3호기 전류센서를 사용하시겠습니까?", "스크류3호기 전류센서 사용", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0x7f;
            if (isUse) sendValue |= 0x80;
            String msg = String.Format("스크류3호기 전류센서 사용유무 변경 : {0}", isUse ? "사용함" : Res2Str("unused"));
            if (SetValueForController(257, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void btnSetupTemperCalCoolantIn_Click(object sender, RoutedEventArgs e)
        {
            // The temperature offsets use numbers 258-262 in sensor order and share the range -9.9
            // to 9.9℃ with factor 10.0. UpdateUI shows them from bytes 119-128.
            ParameterSetupControllerValue("냉각수입구온도보정", txtSetupTemperCalCoolantIn.Text, "℃", 258, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupTemperCalCoolantOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉각수출구온도보정", txtSetupTemperCalCoolantOut.Text, "℃", 259, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupTemperCalBrineIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인입구온도보정", txtSetupTemperCalBrineIn.Text, "℃", 260, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupTemperCalBrineOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인출구온도보정", txtSetupTemperCalBrineOut.Text, "℃", 261, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupTemperCalBrineTank_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인탱크온도보정", txtSetupTemperCalBrineTank.Text, "℃", 262, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupTemperCalSC1Current_Click(object sender, RoutedEventArgs e)
        {
            // The current offsets use numbers 263-265, also with factor 10.0. Their ±9.9A range
            // fits inside the -12.8 to 12.7A that the signed byte in UpdateUI can show.
            ParameterSetupControllerValue("스크류1호기 전류보정", txtSetupTemperCalSC1Current.Text, "A", 263, 10.0, "범위:-9.9~9.9A", -9.9, 9.9);
        }
        private void btnSetupTemperCalSC2Current_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스크류2호기 전류보정", txtSetupTemperCalSC2Current.Text, "A", 264, 10.0, "범위:-9.9~9.9A", -9.9, 9.9);
        }
        private void btnSetupTemperCalSC3Current_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스크류3호기 전류보정", txtSetupTemperCalSC3Current.Text, "A", 265, 10.0, "범위:-9.9~9.9A", -9.9, 9.9);
        }

        private void btnSetupInputSensingCoolantPump_Click(object sender, RoutedEventArgs e)
        {
            // The input-sensing times follow the same pattern as the delays: 0 is offered as
            // unused, and the last argument checks recent_data at the number minus 200, here 68
            // for 268.
            SetupControllerValue_SingleMatchedValue("냉각수펌프 입력감지시간", txtSetupInputSensingCoolantPump.Text, Res2Str("sec"), 268, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }
        private void btnSetupInputSensingBrinePump_Click(object sender, RoutedEventArgs e)
        {
            // Brine pump sensing uses number 269, the next byte pair after the coolant pump in
            // UpdateUI (data[142]).
            SetupControllerValue_SingleMatchedValue("브라인펌프 입력감지시간", txtSetupInputSensingBrinePump.Text, Res2Str("sec"), 269, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }
        private void btnSetupInputSensingSC1RunState_Click(object sender, RoutedEventArgs e)
        {
            // The unit run-state times use numbers 270-272, in unit order.
            SetupControllerValue_SingleMatchedValue("스크류1 운전상태 감지시간", txtSetupInputSensingSC1RunState.Text, Res2Str("sec"), 270, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }
        private void btnSetupInputSensingSC2RunState_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스크류2 운전상태 감지시간", txtSetupInputSensingSC2RunState.Text, Res2Str("sec"), 271, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }
        private void btnSetupInputSensingSC3RunState_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스크류3 운전상태 감지시간", txtSetupInputSensingSC3RunState.Text, Res2Str("sec"), 272, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }
        private void btnSetupInputSensingSC1WarningIn_Click(object sender, RoutedEventArgs e)
        {
            // The unit alarm-input times use numbers 273-275 and are shown from data[150] to
            // data[154].
            SetupControllerValue_SingleMatchedValue("스크류1 경보입력 감지시간", txtSetupInputSensingSC1WarningIn.Text, Res2Str("sec"), 273, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }
        private void btnSetupInputSensingSC2WarningIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스크류2 경보입력 감지시간", txtSetupInputSensingSC2WarningIn.Text, Res2Str("sec"), 274, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }
        private void btnSetupInputSensingSC3WarningIn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스크류3 경보입력 감지시간", txtSetupInputSensingSC3WarningIn.Text, Res2Str("sec"), 275, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }
        private void btnSetupInputSensingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Water-flow sensing uses number 276. A zero in recent_data[76] marks it as currently
            // unused.
            SetupControllerValue_SingleMatchedValue("물흐름 경보입력 감지시간", txtSetupInputSensingWaterFlow.Text, Res2Str("sec"), 276, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }
        private void btnSetupInputSensingRemoteIn_Click(object sender, RoutedEventArgs e)
        {
            // Remote-input sensing uses number 279 and recent_data[79]. UpdateUI shows it from
            // data[162], which fits 2×79+4.
            SetupControllerValue_SingleMatchedValue("리모트 입력감지시간", txtSetupInputSensingRemoteIn.Text, Res2Str("sec"), 279, 1.0, "범위:1~250초", 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        /// <summary>
        /// The alarm-return toggles work on recent_data[90], the byte UpdateUI reads as data[184].
        /// A set bit means auto, so flipping 0x01 from clear to set switches to auto. The whole
        /// byte is sent to number 290.
        /// </summary>
        private void btnSetupReturnUrgentCoolingWaterPump_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[90];
            bool isUse = (bitflag & 0x01) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("냉각수 펌프점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "냉각수 펌프점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("냉각수 펌프점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "냉각수 펌프점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfe;
            if (isUse) sendValue |= 0x01;
            String msg = String.Format("냉각수 펌프점검 경보복귀방식 변경 : {0}", isUse ? Res2Str("auto") : Res2Str("manual"));
            if (SetValueForController(290, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x02 of the same byte, with mask 0xFD. The question asks for manual when the bit is
        /// currently set.
        /// </summary>
        private void btnSetupReturnUrgentBrinePump_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[90];
            bool isUse = (bitflag & 0x02) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("브라인 펌프점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "브라인 펌프점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("브라인 펌프점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "브라인 펌프점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfd;
            if (isUse) sendValue |= 0x02;
            String msg = String.Format("브라인 펌프점검 경보복귀방식 변경 : {0}", isUse ? Res2Str("auto") : Res2Str("manual"));
            if (SetValueForController(290, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Bit 0x04, for the brine tank sensor check. The other two return-mode bits are sent
        /// unchanged from recent_data[90].
        /// </summary>
        private void btnSetupReturnUrgentBrineTank_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller.IsRunning)
            {
                MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int bitflag = controller.recent_data[90];
            bool isUse = (bitflag & 0x04) > 0;
            MessageBoxResult result = MessageBoxResult.No;
            if (isUse) result = MessageBox.Show("브라인 탱크센서점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "브라인 탱크센서점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show("브라인 탱크센서점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "브라인 탱크센서점검 경보복귀 방식", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;
            isUse = !isUse;
            int sendValue = bitflag & 0xfb;
            if (isUse) sendValue |= 0x04;
            String msg = String.Format("브라인 탱크센서점검 경보복귀방식 변경 : {0}", isUse ? Res2Str("auto") : Res2Str("manual"));
            if (SetValueForController(290, sendValue, msg)) MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
            else MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void btnSetupTemperRecordAOCalCoolingWaterIn_Click(object sender, RoutedEventArgs e)
        {
            // The AO corrections use factor 1.0 and a range of -20 to 20%. UpdateUI shows them as
            // raw signed 16-bit percentages.
            ParameterSetupControllerValue("냉각수입구 온도레코드 AO보정", txtSetupTemperRecordAOCalCoolingWaterIn.Text, "%", 291, 1.0, "범위:-20~20%", -20.0, 20.0);
        }
        private void btnSetupTemperRecordAOCalCoolingWaterOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉각수출구 온도레코드 AO보정", txtSetupTemperRecordAOCalCoolingWaterOut.Text, "%", 292, 1.0, "범위:-20~20%", -20.0, 20.0);
        }
        private void btnSetupTemperRecordAOCalBrineIn_Click(object sender, RoutedEventArgs e)
        {
            // The brine AO corrections continue the numbering, 293-295, in the same sensor order
            // as the temperature offsets.
            ParameterSetupControllerValue("브라인입구 온도레코드 AO보정", txtSetupTemperRecordAOCalBrineIn.Text, "%", 293, 1.0, "범위:-20~20%", -20.0, 20.0);
        }
        private void btnSetupTemperRecordAOCalBrineOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인출구 온도레코드 AO보정", txtSetupTemperRecordAOCalBrineOut.Text, "%", 294, 1.0, "범위:-20~20%", -20.0, 20.0);
        }
        private void btnSetupTemperRecordAOCalBrineTank_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인탱크 온도레코드 AO보정", txtSetupTemperRecordAOCalBrineTank.Text, "%", 295, 1.0, "범위:-20~20%", -20.0, 20.0);
        }

        private void btnSetupTemperRecordAOLower_Click(object sender, RoutedEventArgs e)
        {
            // The record limits share the range -20.0 to 100.0℃ with factor 10.0. The lower limit
            // is number 299 and the upper limit is 307.
            ParameterSetupControllerValue("온도레코드 하한", txtSetupTemperRecordAOLower.Text, "℃", 299, 10.0, "범위:-20.0~100.0℃", -20.0, 100.0);
        }
        private void btnSetupTemperRecordAOUpper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("온도레코드 상한", txtSetupTemperRecordAOUpper.Text, "℃", 307, 10.0, "범위:-20.0~100.0℃", -20.0, 100.0);
        }

        private void btnSetupOSControlTemper_Click(object sender, RoutedEventArgs e)
        {
            // Choice order 0, 1, 2 matches UpdateUI's text for data[232]. The current value is
            // read from recent_data[114] and sent to number 314.
            ListValueItems items = new ListValueItems();
            items.Add(0, "브라인출구");
            items.Add(1, "브라인입구");
            items.Add(2, "브라인탱크");
            SetupControllerListValue(Res2Str("control_temper"), controller.recent_data[114], 314, true, items);
        }


        /// <summary>
        /// Fills the schedule dialog from recent_data[32] and recent_data[123] to [129]. If the
        /// user confirms, all seven values are written in one framed command rather than as
        /// separate settings.
        /// </summary>
        private void btnSetupScheduleTemper_Click(object sender, RoutedEventArgs e)
        {
            TemperScheduleWnd wnd = new TemperScheduleWnd();
            if (controller.recent_data[32] == 0) wnd.ScheduleStep = Res2Str("unused");
            else wnd.ScheduleStep = String.Format("{0}스텝", controller.recent_data[32]);

            // The set temperatures are scaled by 0.1 here as well, so a raw 125 opens as 12.5.
            wnd.Step1Temper = controller.recent_data[123] * 0.1;
            wnd.Step2Temper = controller.recent_data[124] * 0.1;
            wnd.Step1Hour = controller.recent_data[125];
            wnd.Step1Min = controller.recent_data[126];
            wnd.Step2Hour = controller.recent_data[127];
            wnd.Step2Min = controller.recent_data[128];
            wnd.UseSchedule = controller.recent_data[129] > 0;

            // A false result, which means cancel, leaves the controller untouched.
            if ((bool)wnd.ShowDialog())
            {
                // 23 bytes: 7 header bytes, seven two-byte fields (14 bytes) and a 2-byte CRC. pos
                // ends at 21, the offset where the CRC is written.
                byte[] buffer = new byte[23];
                byte[] buffer2 = null;

                // After the ID and function 0x10, bytes 2-3 form 323 (1×256+67), the same number
                // passed to SetCommandForController. Bytes 4-5 form 7, the count of fields, and
                // byte 6 is 14, their total number of bytes.
                buffer[0] = controller.ID;
                buffer[1] = (byte)0x10; //CMD_PROTOCOL_WRITE;
                buffer[2] = 1;
                buffer[3] = 67; // Len;
                buffer[4] = 0;
                buffer[5] = 7;
                buffer[6] = 14;


                int pos = 7;
                int value = 0;

                // Step 1 설정온도
                buffer2 = DoubleToArrayConverter.DoubleTo2BytesArray(Math.Round(wnd.Step1Temper * 10, 1));					// 2(251,252), 설정온도 설정
                // Each temperature is multiplied by 10 and rounded to one decimal, so 12.3 becomes
                // 123.0. Its two converter bytes are then stored in reverse order.
                buffer[pos] = buffer2[1]; buffer[pos + 1] = buffer2[0];
                pos += 2;

                // Step 2 설정온도
                buffer2 = DoubleToArrayConverter.DoubleTo2BytesArray(Math.Round(wnd.Step2Temper * 10, 1));					// 2(323,324), 설정온도 설정
                buffer[pos] = buffer2[1]; buffer[pos + 1] = buffer2[0];
                pos += 2;

                // 스케줄관련
                value = wnd.Step1Hour;
                // Hours and minutes each use a zero high byte and one low byte. Values above 255
                // wrap, so 300 would be sent as 44.
                buffer[pos] = 0; buffer[pos + 1] = (byte)(value & 0xff);				// 2(325,326), Step1 시간설정 (시)
                pos += 2;

                value = wnd.Step1Min;
                buffer[pos] = 0; buffer[pos + 1] = (byte)(value & 0xff);				// 2(327,328), Step1 시간설정 (분)
                pos += 2;

                value = wnd.Step2Hour;
                buffer[pos] = 0; buffer[pos + 1] = (byte)(value & 0xff);				// 2(329,330), Step2 시간설정 (시)
                pos += 2;

                value = wnd.Step2Min;
                buffer[pos] = 0; buffer[pos + 1] = (byte)(value & 0xff);				// 2(331,332), Step2 시간설정 (분)
                pos += 2;


                // 0: 미사용, 1: 사용
                value = (wnd.UseSchedule == true) ? 1 : 0;
                // The flag is 1 when UseSchedule is true. It is read back from recent_data[129],
                // the value btnSetupTemper_Click uses to choose which set temperature to edit.
                buffer[pos] = 0; buffer[pos + 1] = (byte)(value & 0xff);				// 2(333,334), 외부입력설정 (내부/스케줄설정)
                pos += 2;

                // The CRC covers every byte before the last two, so it must be computed after all
                // fields are written. GetBytes' second byte, the high byte on a little-endian
                // host, is stored first.
                ushort crc = Util.CRC.GetCRC16(buffer, buffer.Length - 2);
                buffer2 = BitConverter.GetBytes(crc);
                buffer[buffer.Length - 2] = buffer2[1];
                buffer[buffer.Length - 1] = buffer2[0];
                // Sends the complete frame with its full length. 323 is the start number already
                // written in the header.
                SetCommandForController(buffer, buffer.Length, 323, "온도 스케줄을 변경하였습니다.");

            }
        }
        #endregion


        #region ETC event handler

        /// <summary>
        /// Refuses while the controller is running. After Yes it writes 0 to number 280 and only
        /// shows a box if the write fails.
        /// </summary>
        private void btnInitCoolantPumpAccumTime_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) { MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            MessageBoxResult result = MessageBox.Show("냉각수펌프 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) 
            {
                if (!SetValueForController(280, 0, "냉각수펌프 적산시간을 초기화했습니다.")) MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Brine pump counter reset, number 281, following the order of the hour counters UpdateUI
        /// reads from bytes 163-172.
        /// </summary>
        private void btnInitBrinePumpAccumTime_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) { MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            MessageBoxResult result = MessageBox.Show("브라인펌프 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) 
            {
                if (!SetValueForController(281, 0, "브라인펌프 적산시간을 초기화했습니다.")) MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// The unit counters are reset through numbers 282-284, one per unit.
        /// </summary>
        private void btnInitSC1AccumTime_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) { MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            MessageBoxResult result = MessageBox.Show("1호기 운전 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) 
            {
                if (!SetValueForController(282, 0, "1호기 운전 적산시간을 초기화했습니다.")) MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void btnInitSC2AccumTime_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) { MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            MessageBoxResult result = MessageBox.Show("2호기 운전 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) 
            {
                if (!SetValueForController(283, 0, "2호기 운전 적산시간을 초기화했습니다.")) MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void btnInitSC3AccumTime_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning) { MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }

            MessageBoxResult result = MessageBox.Show("3호기 운전 적산시간을 초기화하시겠습니까?", "적산시간 초기화", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) 
            {
                if (!SetValueForController(284, 0, "3호기 운전 적산시간을 초기화했습니다.")) MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion



        /// <summary>
        /// Blanks the view: texts are set to empty, and each LED is driven with value 0 and mask 0,
        /// the alarm LEDs included. Chart series, row heights and the blink timer are not changed
        /// here.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);		// 전원 LED

            UpdateTextBlock(txtCoolantInTemper, "");								// 냉각수입구온도
            UpdateTextBlock(txtCoolantOutTemper, "");								// 냉각수출구온도
            UpdateTextBlock(txtBrineInTemper, "");								// 브라인입구온도
            UpdateTextBlock(txtBrineOutTemper, "");								// 브라인출구온도
            UpdateTextBlock(txtBrineTankTemper, "");								// 브라인탱크
            UpdateTextBlock(txtMotorDriveValveAO1, "");						// 전동밸브출력
            SetLEDForSystem(0, 0, imgOutputCoolantPump);									// 냉각수펌프출력      (inverter)
            SetLEDForSystem(0, 0, imgOutputBrinePump);									// 브라인펌프출력
            SetLEDForSystem(0, 0, imgOutputSC1Run);										// S/C#1 운전
            SetLEDForSystem(0, 0, imgOutputSC2Run);										// S/C#2 운전
            SetLEDForSystem(0, 0, imgOutputSC3Run);										// S/C#3 운전

            SetLEDForSystem(0, 0, imgWarnCoolantInTemperSensor);							// 냉각수입구 온도센서 경보
            SetLEDForSystem(0, 0, imgWarnCoolantOutTemperSensor);							// 냉각수출구 온도센서 경보
            SetLEDForSystem(0, 0, imgWarnBrineInTemperSensor);								// 브라인입구 온도센서 경보
            SetLEDForSystem(0, 0, imgWarnBrineOutTemperSensor);							// 브라인출구 온도센서 경보
            SetLEDForSystem(0, 0, imgWarnBrineTankTemperSensor);							// 브라인탱크 온도센서 경보
            SetLEDForSystem(0, 0, imgWarnCoolantPump);										// 냉각수펌프  (inverter) 경보
            SetLEDForSystem(0, 0, imgWarnBrinePump);										// 브라인펌프(inverter) 경보
            SetLEDForSystem(0, 0, imgWarnSC1Comm);											// S/C#1 통신경보
            SetLEDForSystem(0, 0, imgWarnSC2Comm);											// S/C#2 통신경보
            SetLEDForSystem(0, 0, imgWarnSC3Comm);											// S/C#3 통신경보

            SetLEDForSystem(0, 0, imgWarnSC1);												// #1 공급되지 않음
            SetLEDForSystem(0, 0, imgWarnSC2);												// #2 공급되지 않음
            SetLEDForSystem(0, 0, imgWarnSC3);												// #3 공급되지 않음

            SetLEDForSystem(0, 0, imgWarnLowTemper);										// 실내온도하한
            SetLEDForSystem(0, 0, imgWarnHighTemper);										// 실내온도상한
            SetLEDForSystem(0, 0, imgWarnLowHumi);											// 실내습도하한
            SetLEDForSystem(0, 0, imgWarnHighHumi);										// 실내습도상한


            UpdateTextBlock(txtCoolantPumpAccumTime, "");									// 냉각수펌프
            UpdateTextBlock(txtBrinePumpAccumTime, "");									// 브라인펌프
            UpdateTextBlock(txtSC1AccumTime, "");											// 스크류 1호기
            UpdateTextBlock(txtSC2AccumTime, "");											// 스크류 2호기
            UpdateTextBlock(txtSC3AccumTime, "");											// 스크류 3호기

            // The setup labels are cleared in the same order as they appear on the setup panel,
            // from set temperature down to the record limits.
            UpdateTextBlock(txtSetupTemper, "");											// 설정온도
            UpdateTextBlock(txtSetupTemperDeviation, "");									// 온도편차
            UpdateTextBlock(txtSetupMotorDriveValueControlTemper, "");						// 전동밸브 제어온도
            UpdateTextBlock(txtSetupMotorDriveValueControlDeviation, "");					// 전동밸브 제어편차
            UpdateTextBlock(txtSetupPowerCutReturn, "");									// 복귀지연
            UpdateTextBlock(txtSetupStopDelay, "");											// 정지지연
            UpdateTextBlock(txtSetupStepDelay, "");											// 스텝지연
            UpdateTextBlock(txtSetupOSStep, "");											// (OS) 스텝수
            UpdateTextBlock(txtSetupOSStepSwitchingType, "");								// (OS) 스텝진행방식
            UpdateTextBlock(txtSetupOSControlTemper, "");									// (OS) 제어온도
            UpdateTextBlock(txtSetupSensorUseCoolingWaterInTemper, "");				// 사용유무 냉각수 입구온도센서
            UpdateTextBlock(txtSetupSensorUseCoolingWaterOutTemper, "");				// 사용유무 냉각수 출구온도센서
            UpdateTextBlock(txtSetupSensorUseBrineInTemper, "");				// 사용유무 브라인 입구온도센서
            UpdateTextBlock(txtSetupSensorUseBrineOutTemper, "");				// 사용유무 브라인 출구온도센서
            UpdateTextBlock(txtSetupSensorUseBrineTankTemper, "");				// 사용유무 브라인 탱크온도센서
            UpdateTextBlock(txtSetupSensorUseSC1Current, "");				// 사용유무 스크류1호기 전류센서
            UpdateTextBlock(txtSetupSensorUseSC2Current, "");				// 사용유무 스크류2호기 전류센서
            UpdateTextBlock(txtSetupSensorUseSC3Current, "");				// 사용유무 스크류3호기 전류센서
            UpdateTextBlock(txtSetupTemperCalCoolantIn, "");				// 냉각수입구 온도지시
            UpdateTextBlock(txtSetupTemperCalCoolantOut, "");				// 냉각수출구 온도지시
            UpdateTextBlock(txtSetupTemperCalBrineIn, "");				// 브라인입구 온도지시
            UpdateTextBlock(txtSetupTemperCalBrineOut, "");				// 브라인출구 온도지시
            UpdateTextBlock(txtSetupTemperCalBrineTank, "");				// 브라인탱크측 온도지시
            UpdateTextBlock(txtSetupTemperCalSC1Current, "");				// 스크류1호기 전류보정
            UpdateTextBlock(txtSetupTemperCalSC2Current, "");				// 스크류2호기 전류보정
            UpdateTextBlock(txtSetupTemperCalSC3Current, "");				// 스크류3호기 전류보정
            UpdateTextBlock(txtSetupInputSensingCoolantPump, "");				// 냉각수펌프 입력감지시간
            UpdateTextBlock(txtSetupInputSensingBrinePump, "");					//  브라인 펌프 입력감지시간
            UpdateTextBlock(txtSetupInputSensingSC1RunState, "");				// 스크류1 운전상태 감지시간
            UpdateTextBlock(txtSetupInputSensingSC2RunState, "");				// 스크류2 운전상태 감지시간
            UpdateTextBlock(txtSetupInputSensingSC3RunState, "");				// 스크류3 운전상태 감지시간
            UpdateTextBlock(txtSetupInputSensingSC1WarningIn, "");				// 스크류1 경보입력 감지시간
            UpdateTextBlock(txtSetupInputSensingSC2WarningIn, "");				// 스크류2 경보입력 감지시간
            UpdateTextBlock(txtSetupInputSensingSC3WarningIn, "");				// 스크류3 경보입력 감지시간
            UpdateTextBlock(txtSetupInputSensingWaterFlow, "");				// 물흐름 경보입력 감지시간
            UpdateTextBlock(txtSetupInputSensingRemoteIn, "");					// 리모트 입력감지시간
            UpdateTextBlock(txtSetupReturnUrgentCoolingWaterPump, "");				// 냉각수 펌프 점검 경보복귀 방식 : 1: 자동, 0: 수동
            UpdateTextBlock(txtSetupReturnUrgentBrinePump, "");					// 브라인 펌프 점검 경보복귀 방식 : 1: 자동, 0: 수동
            UpdateTextBlock(txtSetupReturnUrgentBrineTank, "");					// 브라인 탱크센서 점검 경보복귀 방식 : 1: 자동, 0: 수동
            UpdateTextBlock(txtSetupTemperRecordAOCalCoolingWaterIn, "");	// 냉각수입구 온도레코드 AO보정
            UpdateTextBlock(txtSetupTemperRecordAOCalCoolingWaterOut, "");	// 냉각수출구 온도레코드 AO보정
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineIn, "");	// 브라인입구 온도레코드 AO보정
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineOut, "");	// 브라인출구 온도레코드 AO보정
            UpdateTextBlock(txtSetupTemperRecordAOCalBrineTank, "");	// 브라인탱크 온도레코드 AO보정
            UpdateTextBlock(txtSetupTemperRecordAOLower, "");	// 온도레코드 하한
            UpdateTextBlock(txtSetupTemperRecordAOUpper, "");	// 온도레코드 상한
        }
    }
}
