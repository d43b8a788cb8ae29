/*
 * Shows the live state of an eight-channel sensor board and edits its settings. UpdateUI decodes a
 * raw byte frame. It reads each channel's sensor type first, because that type picks the unit ("℃"
 * or "%") appended to every later value. It then fills the current readings, alarm and error
 * borders, delay settings and limits, and finally queues one chart point per shown channel. The
 * units array and the eight rtgraph_col collections are the state shared by the update path and
 * the click handlers. Each handler sends a register address, scale and range to a setup call,
 * using the same addresses UpdateUI reads back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using System.Windows.Media;
using System.ComponentModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_THObserveBoardV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_THObserveBoardV100 : BaseDetailView
    {
        /// <summary>
        /// One line color per channel: index 0 draws rtgraph_col1, index 7 draws rtgraph_col8. Init
        /// fills it before any line is added to the plotter.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Background for a border whose flag bit is clear; SetWarningBorderColorCall picks between
        /// this brush and redBGColor.
        /// </summary>
        Brush grayBGColor = null;
        /// <summary>
        /// Background for a border whose upper-warning, lower-warning or error bit is set in the
        /// latest frame.
        /// </summary>
        Brush redBGColor = null;

        /// <summary>
        /// Signature used to queue SetWarningBorderColorCall onto a border's dispatcher when the
        /// caller is on another thread.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);
        /// <summary>
        /// Points for channel 1's chart line, oldest at index 0. Points are only appended with a
        /// later timestamp, so the trimming loop can stop at the first point still inside the time
        /// window.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;        //FAB1,1
        /// <summary>
        /// Channel 2's points, kept in the same time order as rtgraph_col1 and trimmed
        /// independently of it.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;        //FAB1,2
        /// <summary>
        /// Channel 3's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;        //FAB1,3
        /// <summary>
        /// Channel 4's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;        //FAB1,4
        /// <summary>
        /// Channel 5's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;        //FAB1,5
        /// <summary>
        /// Channel 6's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;        //FAB1,6
        /// <summary>
        /// Channel 7's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;        //FAB1,7
        /// <summary>
        /// Channel 8's points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;        //FAB1,8

        /// <summary>
        /// Parameters match UpdateRealtimeGraphCall: eight readings plus a mask whose bit n decides
        /// whether channel n+1 gets a new point.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues);

        /// <summary>
        /// Channel display names keyed "S1" to "S8". Init, InitializeUI and the click handlers
        /// index it directly, so a dictionary without one of these keys throws KeyNotFoundException
        /// at the first lookup.
        /// </summary>
        private Dictionary<string, string> names = null;  // 빌드

        /// <summary>
        /// Unit suffix per channel, rewritten on every UpdateUI from the sensor type: 0 or 1 gives
        /// "℃", 2 gives "%". Click handlers read it to label ranges. Until the first UpdateUI each
        /// entry is null, which string concatenation and string.Format render as an empty string.
        /// </summary>
        string[] units = new string[8];
        

        /// <summary>
        /// Builds the view with no controller set in this constructor. UpdateUI returns at once
        /// while controller is null.
        /// </summary>
        public DV_THObserveBoardV100()
        {
            // Creates the XAML-named elements (realtimePlotter, dateAxis, text blocks, borders)
            // that Init touches, so it has to run before Init.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Builds the view for one controller. It stores the controller, loads the channel names,
        /// shows the controller's name and then runs Init.
        /// </summary>
        public DV_THObserveBoardV100(Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;
            controller = ctrl;

            // The "MC8PT" entry must be a Dictionary<string, string>; any other type throws
            // InvalidCastException here. It is loaded before Init because Init reads names for the
            // legend and titles.
            names = (Dictionary<string, string>)(controller.additional_List)["MC8PT"];  // 빌드

            // Writes the controller's Name into the header text block once; nothing else in this
            // view changes it later.
            base.UpdateTextBlock(txtDetailController, controller.Name);

            // Runs last so that names is already set when the chart lines and name labels are
            // created.
            Init();
        }

        /// <summary>
        /// Prepares the chart and static labels. It sets the colors, creates eight empty
        /// collections and binds each to a plotter line. It then creates the two border brushes and
        /// writes every channel name into its title and name text blocks.
        /// </summary>
        private void Init()
        {
            // Eight entries, matched by index to the eight AddLineGraph calls below; a different
            // count would make rt_colors[7] throw.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);
            rt_colors[6] = Color.FromRgb(51, 51, 0);
            rt_colors[7] = Color.FromRgb(153, 102, 255);


            //initialize realtime data set
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Each collection starts empty, so a channel's line draws nothing until an update sets
            // its bit in bShowValues.
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            //add realtime data set
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, names["S1"]);// 빌드
            // Channels 2 to 8 follow the same pattern as channel 1 above. The collection becomes a
            // data source through CreateRealtimeGraphDataSource and is drawn with the matching
            // rt_colors entry and thickness 2, with the channel's name as legend text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, names["S2"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, names["S3"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, names["S4"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, names["S5"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, names["S6"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, names["S7"]);// 빌드
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, names["S8"]);// 빌드
            // Moves the plotter's legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Brushes are created once and shared by all 24 indicator borders, so every gray
            // border uses the same instance.
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            // Red brush assigned by SetWarningBorderColorCall when a flag bit is on.
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));

            // Channel names appear in two sets of text blocks, the titles and the names. Both get
            // the same string from names, and InitializeUI writes them again.
            UpdateTextBlock(txtSensor1NameTitle, names["S1"]);  // 빌드
            UpdateTextBlock(txtSensor2NameTitle, names["S2"]);  // 빌드
            UpdateTextBlock(txtSensor3NameTitle, names["S3"]);  // 빌드
            UpdateTextBlock(txtSensor4NameTitle, names["S4"]);  // 빌드
            UpdateTextBlock(txtSensor5NameTitle, names["S5"]);  // 빌드
            UpdateTextBlock(txtSensor6NameTitle, names["S6"]);  // 빌드
            UpdateTextBlock(txtSensor7NameTitle, names["S7"]);  // 빌드
            UpdateTextBlock(txtSensor8NameTitle, names["S8"]);  // 빌드

            // Second set of channel-name text blocks, filled with the same names["S1"] to
            // names["S8"] values as the titles.
            UpdateTextBlock(txtSensor1Name, names["S1"]);  // 빌드
            UpdateTextBlock(txtSensor2Name, names["S2"]);  // 빌드
            UpdateTextBlock(txtSensor3Name, names["S3"]);  // 빌드
            UpdateTextBlock(txtSensor4Name, names["S4"]);  // 빌드
            UpdateTextBlock(txtSensor5Name, names["S5"]);  // 빌드
            UpdateTextBlock(txtSensor6Name, names["S6"]);  // 빌드
            UpdateTextBlock(txtSensor7Name, names["S7"]);  // 빌드
            UpdateTextBlock(txtSensor8Name, names["S8"]);  // 빌드
        }

        /// <summary>
        /// Wraps one channel's collection in an EnumerableDataSource. X is taken from each item's
        /// Date, converted through dateAxis, and Y from its Rate, so the plotter reads points
        /// straight from the collection that UpdateRealtimeGraphCall edits.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Uses dateAxis's own conversion, so each point's X value is on the same scale as the
            // chart's date axis labels.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Rate already holds the scaled reading (raw value times 0.1), so no further
            // conversion is done here.
            source.SetYMapping(ci => ci.Rate);

            return source;
        }

        /// <summary>
        /// Decodes one frame and refreshes every display element. The order matters: the
        /// sensor-type loop fills units and sensing_kind, which every later loop relies on. The
        /// reading loop then fills values and bShowValues, and the chart call at the end consumes
        /// both.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            byte[] tmp = new byte[2];
            short val16;
            ushort uval16;
            double real_val;
            // Carries the display text for the element being updated; each branch below assigns it
            // before the matching UpdateTextBlock call.
            string s = String.Empty;
            
            //실시간 온도
            double[] values = new double[8];
            //센서 사용구분
            ushort[] sensing_kind = new ushort[8];

            // datselectorpos is the register address and datapos is the offset into data returned
            // for it; each 16-bit value is read at that offset.
            int datapos, datselectorpos;
            

            //센서사용 구분
            byte bShowValues = 0b0;

            //센서 유형 설정
            for (int bit = 0; bit < 8; bit++)
            {
                // Sensor type registers start at 0x0110, one per channel. Channel 3 (bit 2) reads
                // 0x0112, the register btnSensor3Used_Click writes.
                datselectorpos = 0x0110 + bit;
                // The position returned for the register address is used as the start index of the
                // 16-bit word read from data.
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                uval16 = CalAddress.mGetConverterByteToUInt16(data, datapos);
                // Kept for the reading loop, where type 0 makes a channel show "-" and stay off
                // the chart.
                sensing_kind[bit] = uval16;
                // Types 0, 1 and 2 match the list entries offered by the btnSensorNUsed handlers.
                // Type 0 still gets "℃", so later loops never append a null unit after the first
                // frame. Any other type leaves s holding the previous channel's text and
                // units[bit] unchanged from the last frame.
                if (uval16 == 0)
                {
                    s = Res2Str("unused");  // 빌드
                    units[bit] = "℃";
                }
                else if (uval16 == 1)
                {
                    s = Res2Str("temper");  // 빌드
                    units[bit] = "℃";
                }
                else if (uval16 == 2)
                {
                    s = Res2Str("humi");  // 빌드
                    units[bit] = "%";
                }

                // Chooses the text block for this channel index; each per-channel loop below
                // repeats the same eight-way chain with its own set of text blocks.
                if (bit == 0) UpdateTextBlock(txtSensor1Used, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2Used, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3Used, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4Used, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5Used, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6Used, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7Used, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8Used, s);
            }

            //현재 온도 
            for (int bit = 0; bit < 8; bit++)
            {
                // Bit n becomes a one-bit mask; channel 4 (bit 3) gives 0x08. The same mask tests
                // data[96] and sets the channel's bit in bShowValues.
                byte mask = (byte)(1 << bit);

                // Current readings sit at 0x00DE + bit and are read signed, so values below zero
                // survive.
                datselectorpos = 0x00DE + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);

                // Readings are signed tenths: raw 253 becomes 25.3 and raw -105 becomes -10.5. The
                // value is stored even when it is not shown, so the chart call always receives
                // eight numbers.
                values[bit] = val16 * 0.1;
                // A channel shows "-" and is left off the chart when its type is 0 or its bit in
                // data[96] is set. Example: type 1 on bit 2 with data[96] = 0x04 gives 0x04 & 0x04
                // > 0, so the text is "-".
                if (sensing_kind[bit] == 0 || ((data[96] & mask) > 0))
                    s = "-";
                else
                {
                    // The reading plus its unit, for example "25.3℃" or "48.5%". double.ToString
                    // follows the current culture, so the decimal separator can differ by locale.
                    s = values[bit].ToString() + units[bit];
                    // Setting this bit is the only way a channel gets a new chart point in
                    // UpdateRealtimeGraphCall.
                    bShowValues = (byte)(bShowValues | mask);
                }

                // Writes the reading or "-" to the current-value text block of the channel.
                if (bit == 0) UpdateTextBlock(curTemperForSensor1, s);
                else if (bit == 1) UpdateTextBlock(curTemperForSensor2, s);
                else if (bit == 2) UpdateTextBlock(curTemperForSensor3, s);
                else if (bit == 3) UpdateTextBlock(curTemperForSensor4, s);
                else if (bit == 4) UpdateTextBlock(curTemperForSensor5, s);
                else if (bit == 5) UpdateTextBlock(curTemperForSensor6, s);
                else if (bit == 6) UpdateTextBlock(curTemperForSensor7, s);
                else if (bit == 7) UpdateTextBlock(curTemperForSensor8, s);
            }
            
            //전원 버튼
            SetImagePowerButton(imgPower, data[0x5C], 0x01);

            //상한/하한 경보 및 센서 오류
            SetWarningBorderColor(data[0x5E], 0x01, bdSensor1UpperWarning);
            // Upper-warning flags come from byte 0x5E, with bit n for channel n+1; channel 1 above
            // uses 0x01. A set bit turns the border red, a clear one gray.
            SetWarningBorderColor(data[0x5E], 0x02, bdSensor2UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x04, bdSensor3UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x08, bdSensor4UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x10, bdSensor5UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x20, bdSensor6UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x40, bdSensor7UpperWarning);
            SetWarningBorderColor(data[0x5E], 0x80, bdSensor8UpperWarning);

            // Lower-warning flags use byte 0x5D with the same bit order as the upper flags.
            SetWarningBorderColor(data[0x5D], 0x01, bdSensor1LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x02, bdSensor2LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x04, bdSensor3LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x08, bdSensor4LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x10, bdSensor5LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x20, bdSensor6LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x40, bdSensor7LowerWarning);
            SetWarningBorderColor(data[0x5D], 0x80, bdSensor8LowerWarning);

            // Sensor error flags use byte 0x60 with the same bit order. These flags are read from
            // fixed byte indexes, while the 16-bit settings go through CalAddress.
            SetWarningBorderColor(data[0x60], 0x01, bdSensor1Error);
            SetWarningBorderColor(data[0x60], 0x02, bdSensor2Error);
            SetWarningBorderColor(data[0x60], 0x04, bdSensor3Error);
            SetWarningBorderColor(data[0x60], 0x08, bdSensor4Error);
            SetWarningBorderColor(data[0x60], 0x10, bdSensor5Error);
            SetWarningBorderColor(data[0x60], 0x20, bdSensor6Error);
            SetWarningBorderColor(data[0x60], 0x40, bdSensor7Error);
            SetWarningBorderColor(data[0x60], 0x80, bdSensor8Error);
            

            //정전복귀지연시간
            datapos = Util.CalAddress.mGetConverterAddressPos(0x00F8);
            // Register 0x00F8 is read unsigned. 0 shows the "unused" text; any other value shows
            // the number plus the seconds text, so 30 shows "30" followed by that text.
            // btnSetupPowerRecovery_Click writes this register and treats 0 as its "unused" value.
            uval16 = CalAddress.mGetConverterByteToUInt16(data, datapos);
            if (uval16 == 0)
                s = Res2Str("unused");  // 빌드
            else
                s = uval16.ToString()+Res2Str("sec");  // 빌드

            // Refreshed on every frame, so an edit made through the setup dialog appears once a
            // frame carries the new register value.
            UpdateTextBlock(txtSetupPowerRecovery, s);

            //정지지연시간
            datapos = Util.CalAddress.mGetConverterAddressPos(0x00F9);
            // Register 0x00F9 uses the same 0-means-unused and seconds rule;
            // btnSetupStopDelay_Click writes it.
            uval16 = CalAddress.mGetConverterByteToUInt16(data, datapos);
            if (uval16 == 0)
                s = Res2Str("unused");  // 빌드
            else
                s = uval16.ToString()+Res2Str("sec");  // 빌드

            // Shows the stop delay text chosen above.
            UpdateTextBlock(txtSetupStopDelay, s);

            //각 채널별 경보 지연 시간 (FAB1,1 ~ FAB1,8)
            for (int bit=0; bit<8; bit++)
            {
                // Warning delays sit at 0x00FA + bit; channel 7 reads 0x0100, the register
                // btnSensor7WarningDelay_Click writes. 0 shows the no-delay text, any other value
                // is shown in minutes.
                datselectorpos = 0x00FA + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                uval16 = CalAddress.mGetConverterByteToUInt16(data, datapos);
                if (uval16 == 0)
                    s = Res2Str("nonedelay");  // 빌드
                else
                    s = uval16.ToString()+Res2Str("minute");  // 빌드

                // Writes the delay text to the channel's warning-delay text block.
                if (bit == 0) UpdateTextBlock(txtSensor1WarningDelay, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2WarningDelay, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3WarningDelay, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4WarningDelay, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5WarningDelay, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6WarningDelay, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7WarningDelay, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8WarningDelay, s);
            }

            //각 채널별 변동치 (FAB1,1 ~ FAB1,8)
            for (int bit = 0; bit < 8; bit++)
            {
                // Values at 0x0118 + bit are signed tenths with the channel's unit: raw -15 shows
                // "-1.5℃". The btnSensorNCal handlers write these registers with a scale of 10.0.
                datselectorpos = 0x0118 + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);
                real_val = val16 * 0.1;
                s = real_val.ToString() + units[bit];

                // Writes the formatted value to txtSensorNCal for this channel.
                if (bit == 0) UpdateTextBlock(txtSensor1Cal, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2Cal, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3Cal, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4Cal, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5Cal, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6Cal, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7Cal, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8Cal, s);
            }

            //각각 채널별 온도 상한 (FAB1,1 ~ FAB1,8)
            for (int bit = 0; bit < 8; bit++)
            {
                // Upper record limits at 0x0120 + bit, in signed tenths with the unit taken from
                // the channel's sensor type.
                datselectorpos = 0x0120 + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);
                real_val = val16 * 0.1;
                s = real_val.ToString() + units[bit];

                // Writes the value to the channel's RecordUpper text block.
                if (bit == 0) UpdateTextBlock(txtSensor1RecordUpper, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2RecordUpper, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3RecordUpper, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4RecordUpper, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5RecordUpper, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6RecordUpper, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7RecordUpper, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8RecordUpper, s);
            }

            //각각 채널별 온도 하한 (FAB1,1 ~ FAB1,8)
            for (int bit = 0; bit < 8; bit++)
            {
                // Lower record limits at 0x0128 + bit, decoded the same way as the upper limits.
                datselectorpos = 0x0128 + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);
                real_val = val16 * 0.1;
                s = real_val.ToString() + units[bit];

                // Writes the value to the channel's RecordLower text block.
                if (bit == 0) UpdateTextBlock(txtSensor1RecordLower, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2RecordLower, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3RecordLower, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4RecordLower, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5RecordLower, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6RecordLower, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7RecordLower, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8RecordLower, s);
            }

            //각각 채널별 상한 경보 온도 (FAB1,1 ~ FAB1,8)
            for (int bit = 0; bit < 8; bit++)
            {
                // Upper warning settings at 0x0130 + bit, signed tenths unless the raw value is
                // the "unused" sentinel.
                datselectorpos = 0x0130 + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);
                // Raw -501 shows the "unused" text instead of -50.1. The btnSensorNUpperWarning
                // handlers pass -501.0 together with that same label to their setup call.
                if (val16 == -501)
                {
                    s = Res2Str("unused");  // 빌드
                }
                else
                {
                    // Any other raw value is scaled like the other limits: raw 350 shows "35℃" for
                    // a temperature channel.
                    real_val = val16 * 0.1;
                    s = real_val.ToString() + units[bit];
                }

                // Writes the value to the channel's UpperWarning text block.
                if (bit == 0) UpdateTextBlock(txtSensor1UpperWarning, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2UpperWarning, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3UpperWarning, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4UpperWarning, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5UpperWarning, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6UpperWarning, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7UpperWarning, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8UpperWarning, s);
            }

            //각각 채널별 하한 경보 온도 (FAB1,1 ~ FAB1,8)
            for (int bit = 0; bit < 8; bit++)
            {
                // Lower warning settings at 0x0138 + bit, with the same -501 sentinel.
                datselectorpos = 0x0138 + bit;
                datapos = Util.CalAddress.mGetConverterAddressPos(datselectorpos);
                val16 = CalAddress.mGetConverterByteToInt16(data, datapos);
                // Same sentinel test as the upper warnings; the btnSensorNLowerWarning handlers
                // pass -501.0 as their special value.
                if (val16 == -501)
                {
                    s = Res2Str("unused");  // 빌드
                }
                else
                {
                    real_val = val16 * 0.1;
                    s = real_val.ToString() + units[bit];
                }

                // Writes the value to the channel's LowerWarning text block.
                if (bit == 0) UpdateTextBlock(txtSensor1LowerWarning, s);
                else if (bit == 1) UpdateTextBlock(txtSensor2LowerWarning, s);
                else if (bit == 2) UpdateTextBlock(txtSensor3LowerWarning, s);
                else if (bit == 3) UpdateTextBlock(txtSensor4LowerWarning, s);
                else if (bit == 4) UpdateTextBlock(txtSensor5LowerWarning, s);
                else if (bit == 5) UpdateTextBlock(txtSensor6LowerWarning, s);
                else if (bit == 6) UpdateTextBlock(txtSensor7LowerWarning, s);
                else if (bit == 7) UpdateTextBlock(txtSensor8LowerWarning, s);
            }

            //차트업데이트
            UpdateRealtimeGraph(values[0], values[1], values[2], values[3],
                values[4], values[5], values[6], values[7], bShowValues);
        }

        

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher with BeginInvoke and returns without
        /// waiting, so UpdateUI can be called from a non-UI thread. The new points are stamped when
        /// the queued call runs, not when the frame arrived.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues)
        {
            // The object array is unpacked into the delegate's parameters in order, so it must
            // keep the order value1 to value8 followed by the mask.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[]{value1, value2, value3, value4,
                value5, value6, value7, value8, bShowValues});
        }

        /// <summary>
        /// Runs on the plotter's thread. It first trims points older than the configured window
        /// from every series, then appends one point per channel whose bit is set in bShowValues.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues)
        {
            // One timestamp is shared by all eight new points, so they line up on the X axis.
            DateTime dt = DateTime.Now;
            // Exceptions inside this block are caught and discarded. Any trimming or appends
            // completed before the exception stay in place.
            try
            {
                // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it is read
                // as minutes. With a width of 5, points older than 300 seconds are removed. The
                // loop stops at the first point still inside the window, because older points
                // always sit before newer ones.
                while ((rtgraph_col1).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col1)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col1).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                // Channel 2 gets the same trimming, and so do channels 3 to 8 below. Each series
                // is trimmed on its own, so a channel that stops getting points empties once its
                // last point ages out.
                while ((rtgraph_col2).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col2)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col2).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col3).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col3)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col3).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col4).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col4)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col4).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col5).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col5)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col5).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col6).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col6)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col6).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col7).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col7)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col7).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
                while ((rtgraph_col8).Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col8)[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        (rtgraph_col8).RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Only channel 1's newest point is compared. If its time is not earlier than dt,
                // the call returns and no channel gets a point, so channel 1 never gets two points
                // with the same or a decreasing X. When channel 1 is empty this check is skipped.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = (rtgraph_col1)[(rtgraph_col1).Count - 1];
                    if (dt <= item.Date) return;
                }

                // Each bit of bShowValues gates its channel: a mask of 0b00000101 appends to
                // channels 1 and 3 only.
                if ((bShowValues & 0b00000001) > 0)
                    (rtgraph_col1).Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                if ((bShowValues & 0b00000010) > 0)
                    (rtgraph_col2).Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                if ((bShowValues & 0b00000100) > 0)
                    (rtgraph_col3).Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
                if ((bShowValues & 0b00001000) > 0)
                    (rtgraph_col4).Add(new RealtimeGraphItem { Date = dt, Rate = value4 });
                if ((bShowValues & 0b00010000) > 0)
                    (rtgraph_col5).Add(new RealtimeGraphItem { Date = dt, Rate = value5 });
                if ((bShowValues & 0b00100000) > 0)
                    (rtgraph_col6).Add(new RealtimeGraphItem { Date = dt, Rate = value6 });
                if ((bShowValues & 0b01000000) > 0)
                    (rtgraph_col7).Add(new RealtimeGraphItem { Date = dt, Rate = value7 });
                if ((bShowValues & 0b10000000) > 0)
                    (rtgraph_col8).Add(new RealtimeGraphItem { Date = dt, Rate = value8 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tests one flag bit and colors the border. With data 0x24, mask 0x04 gives red and mask
        /// 0x08 gives gray. Mask 0x00 always gives gray, which InitializeUI uses to reset every
        /// border.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bON = false;

            if ((data & mask) > 0)
                bON = true;

            // WPF elements may only be changed on the thread that owns them. On that thread the
            // color is set directly; otherwise the change is queued with BeginInvoke and applied
            // later.
            if (bd.CheckAccess())
            {
                SetWarningBorderColorCall(bd, bON);
            }
            else
            {
                bd.Dispatcher.BeginInvoke(
                    new SetStatusBorderColorDelegate(this.SetWarningBorderColorCall), new object[] { bd, bON });
            }
        }

        /// <summary>
        /// Same dispatching as the byte overload, for a caller that already has the on/off state as
        /// a bool.
        /// </summary>
        private void SetWarningBorderColor(bool bON, Border bd)
        {
            if (bd.CheckAccess())
            {
                SetWarningBorderColorCall(bd, bON);
            }
            else
            {
                bd.Dispatcher.BeginInvoke(
                    new SetStatusBorderColorDelegate(this.SetWarningBorderColorCall), new object[] { bd, bON });
            }
        }

        /// <summary>
        /// Reached only through the two SetWarningBorderColor overloads, which make sure it runs on
        /// the border's own thread.
        /// </summary>
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn)
                bd.Background = redBGColor;
            else
                bd.Background = grayBGColor;
        }
        #region Command
        /// <summary>
        /// 전원 버튼 명령
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no current value to send, so an error box is shown and
            // nothing is written.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);  // 빌드
                return;
            }

            // Passes register 0xF4, the current byte recent_data[0x2C] and 0x0001 to
            // SetupChangePowerValue.
            SetupChangePowerValue(0xF4, (ushort)controller.recent_data[0x2C], 0x0001);
        }

        /// <summary>
        /// Edits a setting that has one special value, such as 0 or -501 meaning unused or no
        /// delay. It checks the user's authority and the running state, then reads the label and
        /// the current text from the clicked button. Finally it calls
        /// ChangeControllerSetup_SingleMatchedValue, telling it whether the text shown is the
        /// special value's label.
        /// </summary>
        private void SetupControllerValue_SingleMatchedValue2(object sender, string sensorName, string itemUnit, ushort address, double multiply,
            string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem)
        {
            // Users with NORMAL authority get a message and the setting is left unchanged.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);  // 빌드
                return;
            }

            // When the flag is true and the controller reports IsRunning, the edit is refused with
            // a message. Every caller in this view passes true.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);  // 빌드
                    return;
                }
            }

            if (controller == null) return;

            // The button must hold a StackPanel with at least three children: child 0 is the label
            // TextBlock and child 2 the value TextBlock. Any other layout returns silently.
            Button bt = sender as Button;
            if (bt == null) return;

            StackPanel sp = bt.Content as StackPanel;
            if (sp == null) return;

            if (sp.Children.Count < 3) return;

            TextBlock tb1 = sp.Children[0] as TextBlock;
            TextBlock tb2 = sp.Children[2] as TextBlock;
            if (tb1 == null || tb2 == null) return;

            // With a channel name the dialog title becomes "name - label", with colons stripped
            // from the label: name "A" and label "Delay:" give "A - Delay".
            if (sensorName.Length > 0)
            {
                // The last argument is true when the value shown equals the special label, for
                // example when a warning limit currently reads "unused".
                XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(
                    controller, sensorName + " - " + tb1.Text.Replace(":", ""), tb2.Text.ToString(), 
                    itemUnit, address, multiply, comment, lowerRange, upperRange, 
                    singleMatchedValue, singleMatchedValueItem, tb2.Text.ToString() == singleMatchedValueItem);
            }
            else
            {
                // Without a channel name, used for power recovery and stop delay, the title is the
                // label alone.
                XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(
                    controller, tb1.Text.Replace(":", ""), tb2.Text.ToString(),
                    itemUnit, address, multiply, comment, lowerRange, upperRange, 
                    singleMatchedValue, singleMatchedValueItem, tb2.Text.ToString() == singleMatchedValueItem);
            }
        }

        /// <summary>
        /// Parses the button the same way as SetupControllerValue_SingleMatchedValue2, but hands
        /// the values to the base SetupControllerValue with no special value. This method itself
        /// makes no authority or running-state check.
        /// </summary>
        private void ParameterSetupControllerValue2(object sender, string sensorName, string itemUnit, ushort address, double multiply,
            string comment, double lowerRange, double upperRange)
        {
            Button bt = sender as Button;
            if (bt == null) return;

            StackPanel sp = bt.Content as StackPanel;
            if (sp == null) return;

            if (sp.Children.Count < 3) return;

            TextBlock tb1 = sp.Children[0] as TextBlock;
            TextBlock tb2 = sp.Children[2] as TextBlock;
            if (tb1 == null || tb2 == null) return;

            if (sensorName.Length > 0)
            {
                // Title "name - label" built from the channel name and the button label with
                // colons removed.
                SetupControllerValue(sensorName + " - " + tb1.Text.Replace(":", ""), tb2.Text.ToString(),
                    itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
            else
            {
                // Title is the button label alone when no channel name is given.
                SetupControllerValue(tb1.Text.Replace(":", ""), tb2.Text.ToString(),
                    itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// 정전 복귀 지연시간 설정
        /// </summary>
        private void btnSetupPowerRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Power recovery delay: register 0xF8, scale 1, range 1 to 250 seconds, with 0 sent as
            // the "unused" special value. This matches how UpdateUI shows register 0x00F8.
            SetupControllerValue_SingleMatchedValue2(sender, "", Res2Str("sec"), 0xF8, 1, Res2Str("range") + "1~250"  // 빌드
                + Res2Str("sec"), 1.0, 250.0, true, 0, Res2Str("unused"));  // 빌드
        }

        /// <summary>
        /// 정치 지연 시간 설정
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay: register 0xF9, with the same 1 to 250 second range and 0 for "unused".
            SetupControllerValue_SingleMatchedValue2(sender, "", Res2Str("sec"), 0xF9, 1, Res2Str("range") + "1~250"  // 빌드
                + Res2Str("sec"), 1.0, 250.0, true, 0, Res2Str("unused"));  // 빌드
        }

        /// <summary>
        /// [FAB1,1] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor1WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 1 warning delay at 0xFA, 1 to 250 minutes. The special value 0 carries the
            // no-delay label that UpdateUI shows for a raw 0.
            SetupControllerValue_SingleMatchedValue2(sender, names["S1"], Res2Str("minute"), 0xFA, 1, Res2Str("range") + "1~250"  // 빌드 - S1
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,2] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor2WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 2 warning delay at 0xFB, with the same range and no-delay value.
            SetupControllerValue_SingleMatchedValue2(sender, names["S2"], Res2Str("minute"), 0xFB, 1, Res2Str("range") + "1~250"  // 빌드 - S2
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,3] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor3WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 3 warning delay at 0xFC.
            SetupControllerValue_SingleMatchedValue2(sender, names["S3"], Res2Str("minute"), 0xFC, 1, Res2Str("range") + "1~250"  // 빌드 - S3
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,4] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor4WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 4 warning delay at 0xFD.
            SetupControllerValue_SingleMatchedValue2(sender, names["S4"], Res2Str("minute"), 0xFD, 1, Res2Str("range") + "1~250"  // 빌드 - S4
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,5] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor5WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 5 warning delay at 0xFE.
            SetupControllerValue_SingleMatchedValue2(sender, names["S5"], Res2Str("minute"), 0xFE, 1, Res2Str("range") + "1~250"  // 빌드 - S5
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,6] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor6WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 6 warning delay at 0xFF.
            SetupControllerValue_SingleMatchedValue2(sender, names["S6"], Res2Str("minute"), 0xFF, 1, Res2Str("range") + "1~250"  // 빌드 - S6
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,7] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor7WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 7's register is 0x0100, continuing past 0xFF; UpdateUI reads it as 0x00FA +
            // 6.
            SetupControllerValue_SingleMatchedValue2(sender, names["S7"], Res2Str("minute"), 0x0100, 1, Res2Str("range") + "1~250"  // 빌드 - S7
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,8] 경보 지연 시간 클릭
        /// </summary>
        private void btnSensor8WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            // Channel 8 warning delay at 0x0101, the last register of the 0x00FA + bit block.
            SetupControllerValue_SingleMatchedValue2(sender, names["S8"], Res2Str("minute"), 0x0101, 1, Res2Str("range") + "1~250"  // 빌드 - S8
                + Res2Str("minute"), 1.0, 250.0, true, 0, Res2Str("nonedelay"));  // 빌드
        }

        /// <summary>
        /// [FAB1,1] 센서 사용여부
        /// </summary>
        private void btnSensor1Used_Click(object sender, RoutedEventArgs e)
        {
            // List values 0, 1 and 2 are the sensor types UpdateUI decodes into unused,
            // temperature with "℃", and humidity with "%".
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드
               
            // The current value comes from recent_data[72]; channels 2 to 8 use 73 to 79. Register
            // 0x0110 is the one UpdateUI reads as the channel 1 type.
            SetupControllerListValue(names["S1"] + " - " + Res2Str("sensor_using"), controller.recent_data[72], 0x0110, true, list);  // 빌드 - S1
        }

        /// <summary>
        /// [FAB1,2] 센서 사용여부
        /// </summary>
        private void btnSensor2Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 2.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 2 reads recent_data[73] and writes register 0x0111.
            SetupControllerListValue(names["S2"] + " - " + Res2Str("sensor_using"), controller.recent_data[73], 0x0111, true, list);  // 빌드 - S2
        }

        /// <summary>
        /// [FAB1,3] 센서 사용여부
        /// </summary>
        private void btnSensor3Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 3.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 3 reads recent_data[74] and writes register 0x0112.
            SetupControllerListValue(names["S3"] + " - " + Res2Str("sensor_using"), controller.recent_data[74], 0x0112, true, list);  // 빌드 - S3
        }

        /// <summary>
        /// [FAB1,4] 센서 사용여부
        /// </summary>
        private void btnSensor4Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 4.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 4 reads recent_data[75] and writes register 0x0113.
            SetupControllerListValue(names["S4"] + " - " + Res2Str("sensor_using"), controller.recent_data[75], 0x0113, true, list);  // 빌드 - S4
        }

        /// <summary>
        /// [FAB1,5] 센서 사용여부
        /// </summary>
        private void btnSensor5Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 5.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 5 reads recent_data[76] and writes register 0x0114.
            SetupControllerListValue(names["S5"] + " - " + Res2Str("sensor_using"), controller.recent_data[76], 0x0114, true, list);  // 빌드 - S5
        }

        /// <summary>
        /// [FAB1,6] 센서 사용여부
        /// </summary>
        private void btnSensor6Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 6.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 6 reads recent_data[77] and writes register 0x0115.
            SetupControllerListValue(names["S6"] + " - " + Res2Str("sensor_using"), controller.recent_data[77], 0x0115, true, list);  // 빌드 - S6
        }

        /// <summary>
        /// [FAB1,7] 센서 사용여부
        /// </summary>
        private void btnSensor7Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 7.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 7 reads recent_data[78] and writes register 0x0116.
            SetupControllerListValue(names["S7"] + " - " + Res2Str("sensor_using"), controller.recent_data[78], 0x0116, true, list);  // 빌드 - S7
        }

        /// <summary>
        /// [FAB1,8] 센서 사용여부
        /// </summary>
        private void btnSensor8Used_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices for channel 8.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));  // 빌드
            list.Add(1, Res2Str("temper"));  // 빌드
            list.Add(2, Res2Str("humi"));  // 빌드

            // Channel 8 reads recent_data[79] and writes register 0x0117.
            SetupControllerListValue(names["S8"] + " - " + Res2Str("sensor_using"), controller.recent_data[79], 0x0117, true, list);  // 빌드 - S8
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor1Cal_Click(object sender, RoutedEventArgs e)
        {
            // The allowed range is -20 to 20 in the channel's unit.
            double lowerRange = -20.0;
            double upperRange = 20.0;
            // The unit follows the sensor type from the latest frame, so a humidity channel shows
            // "%".
            string unt = units[0];
            // Builds the range hint, for example the range text followed by ":-20.0-20.0℃".
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // The scale 10.0 is the inverse of the 0.1 that UpdateUI applies to register 0x0118,
            // whose raw 15 it shows as 1.5.
            ParameterSetupControllerValue2(sender, names["S1"], unt, 0x0118, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor2Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[1];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 2 uses register 0x0119 with the same ±20 range and scale.
            ParameterSetupControllerValue2(sender, names["S2"], unt, 0x0119, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor3Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[2];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 3 uses register 0x011A.
            ParameterSetupControllerValue2(sender, names["S3"], unt, 0x011A, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor4Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[3];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 4 uses register 0x011B.
            ParameterSetupControllerValue2(sender, names["S4"], unt, 0x011B, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor5Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[4];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 5 uses register 0x011C.
            ParameterSetupControllerValue2(sender, names["S5"], unt, 0x011C, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor6Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[5];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 6 uses register 0x011D.
            ParameterSetupControllerValue2(sender, names["S6"], unt, 0x011D, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor7Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[6];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 7 uses register 0x011E.
            ParameterSetupControllerValue2(sender, names["S7"], unt, 0x011E, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// 각 채널별 변동치
        /// </summary>
        private void btnSensor8Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -20.0;
            double upperRange = 20.0;
            string unt = units[7];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 8 uses register 0x011F, the last of the block UpdateUI reads at 0x0118 +
            // bit.
            ParameterSetupControllerValue2(sender, names["S8"], unt, 0x011F, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,1] 온도 상한
        /// </summary>
        private void btnSensor1RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            // Record limits allow -50 to 100 in the channel's unit, wider than the ±20 range of
            // the values above.
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[0];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Register 0x0120 with scale 10.0, matching the tenths UpdateUI shows for channel 1's
            // upper limit.
            ParameterSetupControllerValue2(sender, names["S1"], unt, 0x0120, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,2] 온도 상한
        /// </summary>
        private void btnSensor2RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[1];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 2 upper limit at 0x0121.
            ParameterSetupControllerValue2(sender, names["S2"], unt, 0x0121, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,3] 온도 상한
        /// </summary>
        private void btnSensor3RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[2];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 3 upper limit at 0x0122.
            ParameterSetupControllerValue2(sender, names["S3"], unt, 0x0122, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,4] 온도 상한
        /// </summary>
        private void btnSensor4RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[3];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 4 upper limit at 0x0123.
            ParameterSetupControllerValue2(sender, names["S4"], unt, 0x0123, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,5] 온도 상한
        /// </summary>
        private void btnSensor5RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[4];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 5 upper limit at 0x0124.
            ParameterSetupControllerValue2(sender, names["S5"], unt, 0x0124, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,6] 온도 상한
        /// </summary>
        private void btnSensor6RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[5];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 6 upper limit at 0x0125.
            ParameterSetupControllerValue2(sender, names["S6"], unt, 0x0125, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,7] 온도 상한
        /// </summary>
        private void btnSensor7RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[6];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 7 upper limit at 0x0126.
            ParameterSetupControllerValue2(sender, names["S7"], unt, 0x0126, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,8] 온도 상한
        /// </summary>
        private void btnSensor8RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[7];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 8 upper limit at 0x0127.
            ParameterSetupControllerValue2(sender, names["S8"], unt, 0x0127, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,1] 온도 하한
        /// </summary>
        private void btnSensor1RecordLower_Click(object sender, RoutedEventArgs e)
        {
            // Lower record limits use the same -50 to 100 range as the upper ones; this view does
            // not check the order of the two limits.
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[0];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Register 0x0128, read back by UpdateUI as channel 1's lower limit.
            ParameterSetupControllerValue2(sender, names["S1"], unt, 0x0128, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,2] 온도 하한
        /// </summary>
        private void btnSensor2RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[1];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 2 lower limit at 0x0129.
            ParameterSetupControllerValue2(sender, names["S2"], unt, 0x0129, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,3] 온도 하한
        /// </summary>
        private void btnSensor3RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[2];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 3 lower limit at 0x012A.
            ParameterSetupControllerValue2(sender, names["S3"], unt, 0x012A, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,4] 온도 하한
        /// </summary>
        private void btnSensor4RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[3];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 4 lower limit at 0x012B.
            ParameterSetupControllerValue2(sender, names["S4"], unt, 0x012B, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,5] 온도 하한
        /// </summary>
        private void btnSensor5RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[4];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 5 lower limit at 0x012C.
            ParameterSetupControllerValue2(sender, names["S5"], unt, 0x012C, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,6] 온도 하한
        /// </summary>
        private void btnSensor6RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[5];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 6 lower limit at 0x012D.
            ParameterSetupControllerValue2(sender, names["S6"], unt, 0x012D, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,7] 온도 하한
        /// </summary>
        private void btnSensor7RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[6];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 7 lower limit at 0x012E.
            ParameterSetupControllerValue2(sender, names["S7"], unt, 0x012E, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,8] 온도 하한
        /// </summary>
        private void btnSensor8RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[7];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 8 lower limit at 0x012F.
            ParameterSetupControllerValue2(sender, names["S8"], unt, 0x012F, 10.0, str_range, lowerRange, upperRange);// 빌드
        }

        /// <summary>
        /// [FAB1,1] 상한 경보 온도
        /// </summary>
        private void btnSensor1UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            // Warning limits take -50 to 100. They also have the -501 special value, which is why
            // they go through SetupControllerValue_SingleMatchedValue2 and not
            // ParameterSetupControllerValue2.
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[0];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Register 0x0130 with scale 10.0. The special value -501.0 pairs with the "unused"
            // label, the same pair UpdateUI uses when it decodes this register.
            SetupControllerValue_SingleMatchedValue2(sender, names["S1"], unt, 0x0130, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,2] 상한 경보 온도
        /// </summary>
        private void btnSensor2UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[1];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 2 upper warning at 0x0131, with the same sentinel.
            SetupControllerValue_SingleMatchedValue2(sender, names["S2"], unt, 0x0131, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,3] 상한 경보 온도
        /// </summary>
        private void btnSensor3UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[2];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 3 upper warning at 0x0132.
            SetupControllerValue_SingleMatchedValue2(sender, names["S3"], unt, 0x0132, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,4] 상한 경보 온도
        /// </summary>
        private void btnSensor4UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[3];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 4 upper warning at 0x0133.
            SetupControllerValue_SingleMatchedValue2(sender, names["S4"], unt, 0x0133, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,5] 상한 경보 온도
        /// </summary>
        private void btnSensor5UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[4];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 5 upper warning at 0x0134.
            SetupControllerValue_SingleMatchedValue2(sender, names["S5"], unt, 0x0134, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,6] 상한 경보 온도
        /// </summary>
        private void btnSensor6UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[5];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 6 upper warning at 0x0135.
            SetupControllerValue_SingleMatchedValue2(sender, names["S6"], unt, 0x0135, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,7] 상한 경보 온도
        /// </summary>
        private void btnSensor7UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[6];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 7 upper warning at 0x0136.
            SetupControllerValue_SingleMatchedValue2(sender, names["S7"], unt, 0x0136, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,8] 상한 경보 온도
        /// </summary>
        private void btnSensor8UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[7];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 8 upper warning at 0x0137.
            SetupControllerValue_SingleMatchedValue2(sender, names["S8"], unt, 0x0137, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,1] 하한 경보 온도
        /// </summary>
        private void btnSensor1LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[0];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Register 0x0138 holds channel 1's lower warning, again with -501.0 as its "unused"
            // value.
            SetupControllerValue_SingleMatchedValue2(sender, names["S1"], unt, 0x0138, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,2] 하한 경보 온도
        /// </summary>
        private void btnSensor2LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[1];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 2 lower warning at 0x0139.
            SetupControllerValue_SingleMatchedValue2(sender, names["S2"], unt, 0x0139, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,3] 하한 경보 온도
        /// </summary>
        private void btnSensor3LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[2];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 3 lower warning at 0x013A.
            SetupControllerValue_SingleMatchedValue2(sender, names["S3"], unt, 0x013A, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,4] 하한 경보 온도
        /// </summary>
        private void btnSensor4LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[3];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 4 lower warning at 0x013B.
            SetupControllerValue_SingleMatchedValue2(sender, names["S4"], unt, 0x013B, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,5] 하한 경보 온도
        /// </summary>
        private void btnSensor5LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[4];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 5 lower warning at 0x013C.
            SetupControllerValue_SingleMatchedValue2(sender, names["S5"], unt, 0x013C, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,6] 하한 경보 온도
        /// </summary>
        private void btnSensor6LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[5];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 6 lower warning at 0x013D.
            SetupControllerValue_SingleMatchedValue2(sender, names["S6"], unt, 0x013D, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,7] 하한 경보 온도
        /// </summary>
        private void btnSensor7LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[6];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 7 lower warning at 0x013E.
            SetupControllerValue_SingleMatchedValue2(sender, names["S7"], unt, 0x013E, 10.0, str_range,
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        /// <summary>
        /// [FAB1,8] 하한 경보 온도
        /// </summary>
        private void btnSensor8LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerRange = -50.0;
            double upperRange = 100.0;
            string unt = units[7];
            string str_range = string.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerRange, upperRange, unt);  // 빌드

            // Channel 8 lower warning at 0x013F, the last of the 0x0138 + bit block.
            SetupControllerValue_SingleMatchedValue2(sender, names["S8"], unt, 0x013F, 10.0, str_range, 
                lowerRange, upperRange, true, -501.0, Res2Str("unused"));// 빌드
        }

        #endregion


        /// <summary>
        /// Clears the setting texts, resets all 24 indicator borders to gray and rewrites the
        /// channel names. The current-reading text blocks, units and chart series are left as they
        /// are.
        /// </summary>
        public override void InitializeUI()
        {
            // Each channel's seven setting text blocks are cleared; UpdateUI fills them again from
            // the next frame.
            UpdateTextBlock(txtSensor1Cal, "");
            UpdateTextBlock(txtSensor1LowerWarning, "");
            UpdateTextBlock(txtSensor1RecordLower, "");
            UpdateTextBlock(txtSensor1RecordUpper, "");
            UpdateTextBlock(txtSensor1UpperWarning, "");
            UpdateTextBlock(txtSensor1Used, "");
            UpdateTextBlock(txtSensor1WarningDelay, "");

            UpdateTextBlock(txtSensor2Cal, "");
            UpdateTextBlock(txtSensor2LowerWarning, "");
            UpdateTextBlock(txtSensor2RecordLower, "");
            UpdateTextBlock(txtSensor2RecordUpper, "");
            UpdateTextBlock(txtSensor2UpperWarning, "");
            UpdateTextBlock(txtSensor2Used, "");
            UpdateTextBlock(txtSensor2WarningDelay, "");

            UpdateTextBlock(txtSensor3Cal, "");
            UpdateTextBlock(txtSensor3LowerWarning, "");
            UpdateTextBlock(txtSensor3RecordLower, "");
            UpdateTextBlock(txtSensor3RecordUpper, "");
            UpdateTextBlock(txtSensor3UpperWarning, "");
            UpdateTextBlock(txtSensor3Used, "");
            UpdateTextBlock(txtSensor3WarningDelay, "");

            UpdateTextBlock(txtSensor4Cal, "");
            UpdateTextBlock(txtSensor4LowerWarning, "");
            UpdateTextBlock(txtSensor4RecordLower, "");
            UpdateTextBlock(txtSensor4RecordUpper, "");
            UpdateTextBlock(txtSensor4UpperWarning, "");
            UpdateTextBlock(txtSensor4Used, "");
            UpdateTextBlock(txtSensor4WarningDelay, "");

            UpdateTextBlock(txtSensor5Cal, "");
            UpdateTextBlock(txtSensor5LowerWarning, "");
            UpdateTextBlock(txtSensor5RecordLower, "");
            UpdateTextBlock(txtSensor5RecordUpper, "");
            UpdateTextBlock(txtSensor5UpperWarning, "");
            UpdateTextBlock(txtSensor5Used, "");
            UpdateTextBlock(txtSensor5WarningDelay, "");

            UpdateTextBlock(txtSensor6Cal, "");
            UpdateTextBlock(txtSensor6LowerWarning, "");
            UpdateTextBlock(txtSensor6RecordLower, "");
            UpdateTextBlock(txtSensor6RecordUpper, "");
            UpdateTextBlock(txtSensor6UpperWarning, "");
            UpdateTextBlock(txtSensor6Used, "");
            UpdateTextBlock(txtSensor6WarningDelay, "");

            UpdateTextBlock(txtSensor7Cal, "");
            UpdateTextBlock(txtSensor7LowerWarning, "");
            UpdateTextBlock(txtSensor7RecordLower, "");
            UpdateTextBlock(txtSensor7RecordUpper, "");
            UpdateTextBlock(txtSensor7UpperWarning, "");
            UpdateTextBlock(txtSensor7Used, "");
            UpdateTextBlock(txtSensor7WarningDelay, "");

            UpdateTextBlock(txtSensor8Cal, "");
            UpdateTextBlock(txtSensor8LowerWarning, "");
            UpdateTextBlock(txtSensor8RecordLower, "");
            UpdateTextBlock(txtSensor8RecordUpper, "");
            UpdateTextBlock(txtSensor8UpperWarning, "");
            UpdateTextBlock(txtSensor8Used, "");
            UpdateTextBlock(txtSensor8WarningDelay, "");

            // With mask 0x00 the test 0x00 & 0x00 is 0, so each border gets the gray brush
            // whatever its previous state.
            SetWarningBorderColor(0x00, 0x00, bdSensor1UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor2UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor3UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor4UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor5UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor6UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor7UpperWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor8UpperWarning);

            // Lower-warning borders are reset the same way.
            SetWarningBorderColor(0x00, 0x00, bdSensor1LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor2LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor3LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor4LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor5LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor6LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor7LowerWarning);
            SetWarningBorderColor(0x00, 0x00, bdSensor8LowerWarning);

            // Error borders are reset the same way.
            SetWarningBorderColor(0x00, 0x00, bdSensor1Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor2Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor3Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor4Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor5Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor6Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor7Error);
            SetWarningBorderColor(0x00, 0x00, bdSensor8Error);

            // The two delay texts shared by all channels are cleared as well.
            UpdateTextBlock(txtSetupPowerRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");

            // Writes the same names Init wrote into the title text blocks.
            UpdateTextBlock(txtSensor1NameTitle, names["S1"]); // 빌드
            UpdateTextBlock(txtSensor2NameTitle, names["S2"]); // 빌드
            UpdateTextBlock(txtSensor3NameTitle, names["S3"]); // 빌드
            UpdateTextBlock(txtSensor4NameTitle, names["S4"]); // 빌드
            UpdateTextBlock(txtSensor5NameTitle, names["S5"]); // 빌드
            UpdateTextBlock(txtSensor6NameTitle, names["S6"]); // 빌드
            UpdateTextBlock(txtSensor7NameTitle, names["S7"]); // 빌드
            UpdateTextBlock(txtSensor8NameTitle, names["S8"]); // 빌드

            // Writes the same names into the second set of name text blocks.
            UpdateTextBlock(txtSensor1Name, names["S1"]); // 빌드
            UpdateTextBlock(txtSensor2Name, names["S2"]); // 빌드
            UpdateTextBlock(txtSensor3Name, names["S3"]); // 빌드
            UpdateTextBlock(txtSensor4Name, names["S4"]); // 빌드
            UpdateTextBlock(txtSensor5Name, names["S5"]); // 빌드
            UpdateTextBlock(txtSensor6Name, names["S6"]); // 빌드
            UpdateTextBlock(txtSensor7Name, names["S7"]); // 빌드
            UpdateTextBlock(txtSensor8Name, names["S8"]); // 빌드
        }
    }
}
