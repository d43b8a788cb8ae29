/*
 * Shows and edits the state of a controller with eight sensor channels. UpdateUI reads a raw byte
 * frame into per-sensor texts: use, current value, calibration, record limits, warning limits and
 * delays. It also turns flag bits into red or gray status borders and sends the shown readings to
 * a time-windowed line chart through the dispatcher. The unit chosen for each sensor during
 * UpdateUI is kept in a field, and the click handlers reuse it when they open setup dialogs
 * through base-class helpers. Those dialogs get register addresses, scale factors and ranges that
 * mirror what UpdateUI reads. Sensor names come from the controller's "MC8PT" entry and are read
 * by key S1 to S8, so they must exist before Init runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using Util;

namespace XProtocol.DetailView
{
    public partial class DV_THObserveBoardV101 : BaseDetailView
    {
        #region Class variables
        /// <summary>
        /// Eight line colours, one per sensor series, filled in Init; index i colours the series
        /// for sensor i+1, in the same order as the rtgraph fields and the names keys.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Status-border brushes built once in Init and shared by all twenty-four warning and error
        /// borders: gray when a flag bit is clear, red when it is set (see
        /// SetWarningBorderColorCall).
        /// </summary>
        private Brush grayBGColor = null;
        private Brush redBGColor = null;

        /// <summary>
        /// Point buffers for the eight chart series, one per sensor. Each holds time-stamped
        /// readings in time order: UpdateRealtimeGraphCall removes expired items from the front and
        /// appends new ones at the end. The chart's data sources wrap these same collections, so
        /// the fields must not be replaced after Init.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        /// <summary>
        /// Unit suffix per sensor, "℃" or "%", rewritten on each UpdateUI from the sensor-use
        /// register. The setup click handlers read it for their range text and dialog unit. Entries
        /// are null until the first UpdateUI, and String.Format renders a null unit as empty.
        /// </summary>
        private string[] units = new string[8];
        /// <summary>
        /// Display names keyed "S1" to "S8". They feed the chart legend, both name labels per
        /// sensor and the titles of the setup dialogs. A missing key throws KeyNotFoundException
        /// wherever it is read.
        /// </summary>
        private Dictionary<string, string> names;
        #endregion

        #region Constructors
        public DV_THObserveBoardV101()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Binds the view to one controller, loads its sensor names, then builds the chart and
        /// labels. The order matters, because Init reads names.
        /// </summary>
        public DV_THObserveBoardV101(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            
            controller = ctrl;
            // The "MC8PT" entry must be a Dictionary<string, string>, or the cast throws
            // InvalidCastException. It must also hold keys S1 to S8 for Init and the click
            // handlers.
            names = (Dictionary<string, string>)(controller.additional_List)["MC8PT"];
           
            UpdateTextBlock(txtDetailController, controller.Name);

            // Runs last because every step of Init that labels a series or text block looks up
            // names.
            Init();
        }
        #endregion

        #region private functions
        /// <summary>
        /// Builds the eight chart series, the border brushes and the sensor name labels. Each
        /// series is bound to its own collection once here, so later updates only add or remove
        /// items and never rebuild the chart.
        /// </summary>
        private void Init()
        {
            // Fixed RGB colours in series order. Changing one recolours only the chart line of
            // that sensor; the status borders use the separate brushes below.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);
            rt_colors[6] = Color.FromRgb(51, 51, 0);
            rt_colors[7] = Color.FromRgb(153, 102, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each call binds one collection, with its colour, line thickness 2 and a legend entry
            // from names. Sensor k must use rtgraph_colk, rt_colors[k-1] and names["Sk"] together,
            // or legend and data go out of step.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, names["S1"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, names["S2"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, names["S3"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, names["S4"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, names["S5"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, names["S6"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, names["S7"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, names["S8"]);
            // Moves the chart legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // Only these two brushes are ever assigned to the status borders, so a new state
            // colour means a new field and a new branch in SetWarningBorderColorCall.
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));

            // Each sensor has two name labels, a title and a name field. Both get the same text
            // here, and InitializeUI sets them again.
            UpdateTextBlock(txtSensor1NameTitle, names["S1"]);
            UpdateTextBlock(txtSensor2NameTitle, names["S2"]);
            UpdateTextBlock(txtSensor3NameTitle, names["S3"]);
            UpdateTextBlock(txtSensor4NameTitle, names["S4"]);
            UpdateTextBlock(txtSensor5NameTitle, names["S5"]);
            UpdateTextBlock(txtSensor6NameTitle, names["S6"]);
            UpdateTextBlock(txtSensor7NameTitle, names["S7"]);
            UpdateTextBlock(txtSensor8NameTitle, names["S8"]);

            UpdateTextBlock(txtSensor1Name, names["S1"]);
            UpdateTextBlock(txtSensor2Name, names["S2"]);
            UpdateTextBlock(txtSensor3Name, names["S3"]);
            UpdateTextBlock(txtSensor4Name, names["S4"]);
            UpdateTextBlock(txtSensor5Name, names["S5"]);
            UpdateTextBlock(txtSensor6Name, names["S6"]);
            UpdateTextBlock(txtSensor7Name, names["S7"]);
            UpdateTextBlock(txtSensor8Name, names["S8"]);
        }

        /// <summary>
        /// Wraps a point collection as a chart data source. X is the item's Date turned into a
        /// number by dateAxis, so points line up with the time axis; Y is the Rate value.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one raw frame into all labels, borders and one chart point per shown sensor.
        /// Multi-byte fields are read by register number: Util.CalAddress.mGetConverterAddressPos
        /// turns the number into a position in data, and a typed read follows. Single flag bytes
        /// are read straight from data[92] to data[96]. The sensor-use loop must run first, because
        /// it sets sensorUses and units, which every later loop reads.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Without a controller there is nothing to decode, so the frame is ignored and labels
            // keep their old text.
            if (controller == null) return;

            byte[] temper = new byte[2];
            short tempShortValue = 0;
            ushort tempUshortValue = 0;
            int startAddress;
            double tempValue;

            String tempStrValue = String.Empty;

            // values keeps the scaled current readings for the chart. sensorUses keeps each use
            // code so the current-value loop can hide unused sensors.
            double[] values = new double[8];
            UInt16[] sensorUses = new UInt16[8];

            // Bit i is set when sensor i+1's current value is shown as a number. Only those series
            // get a chart point. Example: sensors 1 and 3 valid and the rest hidden gives 0x05.
            byte bShowValueMask = 0;

            // sensor using
            for (int i = 0; i < 8; i++)
            {
                // Registers 272 to 279 hold the use code, read unsigned: 0 gives the Res2Str text
                // for "unused", 1 for "temper", 2 for "humi". An unused sensor still gets "℃", so
                // its other fields keep a unit.
                startAddress = 272 + i; // sensor using
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempUshortValue = Util.CalAddress.mGetConverterByteToUInt16(data, startAddress);
                sensorUses[i] = tempUshortValue;
                if (tempUshortValue == 0)
                {
                    tempStrValue = Res2Str("unused");
                    units[i] = "℃";
                }
                else if (tempUshortValue == 1)
                {
                    tempStrValue = Res2Str("temper");
                    units[i] = "℃";
                }
                else if (tempUshortValue == 2)
                {
                    tempStrValue = Res2Str("humi");
                    units[i] = "%";
                }

                // The else-if chain sends the loop's text to the matching sensor's label; the same
                // shape repeats in every per-sensor loop below.
                if (i == 0) UpdateTextBlock(txtSensor1Used, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2Used, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3Used, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4Used, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5Used, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6Used, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7Used, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8Used, tempStrValue);
            }

            // current values
            for (int i = 0; i < 8; i++)
            {
                // Mask for sensor i+1 in the flag bytes, e.g. i = 3 gives 0x08, the same bit order
                // the border calls below use.
                byte bMask = (byte)(1 << i);

                // Registers 222 to 229 hold the current readings as signed 16-bit values.
                startAddress = 222 + i; // current data
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                // Readings are stored in tenths: raw 235 becomes 23.5 and raw -50 becomes -5.0.
                // Doubles carry small binary errors, so ToString can show long fractions for some
                // raw values.
                values[i] = tempShortValue * 0.1;
                // Shows "-" when the sensor is unused or its bit in data[96] is set; data[96] also
                // drives the error borders below. In that case the mask bit stays clear and the
                // chart gets no point for this sensor, though values[i] still holds the scaled
                // number.
                if (sensorUses[i] == 0 || (data[96] & bMask) > 0) tempStrValue = "-";
                else
                {
                    // ToString uses the current culture's default format, e.g. 23.5 and "℃" give
                    // "23.5℃"; a comma culture shows "23,5℃".
                    tempStrValue = values[i].ToString() + units[i];
                    bShowValueMask |= bMask;
                }

                if (i == 0) UpdateTextBlock(curTemperForSensor1, tempStrValue);
                else if (i == 1) UpdateTextBlock(curTemperForSensor2, tempStrValue);
                else if (i == 2) UpdateTextBlock(curTemperForSensor3, tempStrValue);
                else if (i == 3) UpdateTextBlock(curTemperForSensor4, tempStrValue);
                else if (i == 4) UpdateTextBlock(curTemperForSensor5, tempStrValue);
                else if (i == 5) UpdateTextBlock(curTemperForSensor6, tempStrValue);
                else if (i == 6) UpdateTextBlock(curTemperForSensor7, tempStrValue);
                else if (i == 7) UpdateTextBlock(curTemperForSensor8, tempStrValue);
            }

            // power
            SetImagePowerButton(imgPower, data[92], 1);

            // warnings / errors
            SetWarningBorderColor(data[94], 0x01, bdSensor1UpperWarning);
            // Byte 94 carries upper-warning flags with bit 0 for sensor 1 through bit 7 (0x80) for
            // sensor 8. Each call colours one border red or gray from its own bit.
            SetWarningBorderColor(data[94], 0x02, bdSensor2UpperWarning);
            SetWarningBorderColor(data[94], 0x04, bdSensor3UpperWarning);
            SetWarningBorderColor(data[94], 0x08, bdSensor4UpperWarning);
            SetWarningBorderColor(data[94], 0x10, bdSensor5UpperWarning);
            SetWarningBorderColor(data[94], 0x20, bdSensor6UpperWarning);
            SetWarningBorderColor(data[94], 0x40, bdSensor7UpperWarning);
            SetWarningBorderColor(data[94], 0x80, bdSensor8UpperWarning);

            // Byte 93 carries lower-warning flags in the same bit order: 0x01 is sensor 1, 0x80 is
            // sensor 8.
            SetWarningBorderColor(data[93], 0x01, bdSensor1LowerWarning);
            SetWarningBorderColor(data[93], 0x02, bdSensor2LowerWarning);
            SetWarningBorderColor(data[93], 0x04, bdSensor3LowerWarning);
            SetWarningBorderColor(data[93], 0x08, bdSensor4LowerWarning);
            SetWarningBorderColor(data[93], 0x10, bdSensor5LowerWarning);
            SetWarningBorderColor(data[93], 0x20, bdSensor6LowerWarning);
            SetWarningBorderColor(data[93], 0x40, bdSensor7LowerWarning);
            SetWarningBorderColor(data[93], 0x80, bdSensor8LowerWarning);

            // Byte 96 carries error flags. It is the same byte that hid the current value above,
            // so a sensor in error shows "-" and a red error border together.
            SetWarningBorderColor(data[96], 0x01, bdSensor1Error);
            SetWarningBorderColor(data[96], 0x02, bdSensor2Error);
            SetWarningBorderColor(data[96], 0x04, bdSensor3Error);
            SetWarningBorderColor(data[96], 0x08, bdSensor4Error);
            SetWarningBorderColor(data[96], 0x10, bdSensor5Error);
            SetWarningBorderColor(data[96], 0x20, bdSensor6Error);
            SetWarningBorderColor(data[96], 0x40, bdSensor7Error);
            SetWarningBorderColor(data[96], 0x80, bdSensor8Error);

            // setup.power recovery
            startAddress = 248;
            // Register 248 holds a whole number of seconds. 0 shows the "unused" text, matching
            // btnSetupPowerRecovery_Click, which treats 0 as the "unused" choice. Example: 30
            // shows "30" followed by the "sec" text.
            startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
            tempUshortValue = Util.CalAddress.mGetConverterByteToUInt16(data, startAddress);
            if (tempUshortValue == 0) tempStrValue = Res2Str("unused");
            else tempStrValue = tempUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerRecovery, tempStrValue);

            // setup.sum stop delay
            startAddress = 249;
            // Register 249 is decoded like 248: 0 shows "unused", any other value shows its
            // seconds count.
            startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
            tempUshortValue = Util.CalAddress.mGetConverterByteToUInt16(data, startAddress);
            if (tempUshortValue == 0) tempStrValue = Res2Str("unused");
            else tempStrValue = tempUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, tempStrValue);


            // setup.warning delay
            for (int i = 0; i < 8; i++)
            {
                // Registers 250 to 257 hold a warning delay in minutes per sensor. 0 shows the
                // "nonedelay" text, the same sentinel the warning-delay click handlers pass.
                startAddress = 250 + i; // warning delay
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempUshortValue = Util.CalAddress.mGetConverterByteToUInt16(data, startAddress);
                if (tempUshortValue == 0) tempStrValue = Res2Str("nonedelay");
                else tempStrValue = tempUshortValue.ToString() + Res2Str("minute");

                if (i == 0) UpdateTextBlock(txtSensor1WarningDelay, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2WarningDelay, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3WarningDelay, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4WarningDelay, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5WarningDelay, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6WarningDelay, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7WarningDelay, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8WarningDelay, tempStrValue);
            }

            // setup.sensor cal
            for (int i = 0; i < 8; i++)
            {
                // Registers 280 to 287 hold a signed offset in tenths with the sensor's unit.
                // There is no sentinel, so raw 0 shows "0" plus the unit, and raw -15 shows "-1.5"
                // plus the unit.
                startAddress = 280 + i; // sensor cal
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                tempValue = tempShortValue * 0.1;
                tempStrValue = tempValue.ToString() + units[i];

                if (i == 0) UpdateTextBlock(txtSensor1Cal, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2Cal, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3Cal, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4Cal, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5Cal, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6Cal, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7Cal, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8Cal, tempStrValue);
            }

            // setup.record upper
            for (int i = 0; i < 8; i++)
            {
                // Registers 288 to 295 hold the upper record value in tenths, shown with the unit
                // set by the first loop.
                startAddress = 288 + i; // record upper
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                tempValue = tempShortValue * 0.1;
                tempStrValue = tempValue.ToString() + units[i];

                if (i == 0) UpdateTextBlock(txtSensor1RecordUpper, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2RecordUpper, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3RecordUpper, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4RecordUpper, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5RecordUpper, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6RecordUpper, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7RecordUpper, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8RecordUpper, tempStrValue);
            }

            // setup.record lower
            for (int i = 0; i < 8; i++)
            {
                // Registers 296 to 303 hold the lower record value, decoded the same way as the
                // upper ones.
                startAddress = 296 + i; // record lower
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                tempValue = tempShortValue * 0.1;
                tempStrValue = tempValue.ToString() + units[i];

                if (i == 0) UpdateTextBlock(txtSensor1RecordLower, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2RecordLower, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3RecordLower, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4RecordLower, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5RecordLower, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6RecordLower, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7RecordLower, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8RecordLower, tempStrValue);
            }

            // setup.upper warning
            for (int i = 0; i < 8; i++)
            {
                // Registers 304 to 311 hold the upper warning limit in tenths. Raw -1001 is a
                // sentinel shown as "unused" instead of -100.1, which is just below the -100 bound
                // the edit dialog allows.
                startAddress = 304 + i; // upper warning
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                if (tempShortValue == -1001) tempStrValue = Res2Str("unused");
                else
                {
                    tempValue = tempShortValue * 0.1;
                    tempStrValue = tempValue.ToString() + units[i];
                }

                if (i == 0) UpdateTextBlock(txtSensor1UpperWarning, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2UpperWarning, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3UpperWarning, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4UpperWarning, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5UpperWarning, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6UpperWarning, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7UpperWarning, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8UpperWarning, tempStrValue);
            }

            // setup.lower warning
            for (int i = 0; i < 8; i++)
            {
                // Registers 312 to 319 hold the lower warning limit with the same -1001 "unused"
                // sentinel as the upper limits.
                startAddress = 312 + i; // lower warning
                startAddress = Util.CalAddress.mGetConverterAddressPos(startAddress);
                tempShortValue = Util.CalAddress.mGetConverterByteToInt16(data, startAddress);
                if (tempShortValue == -1001) tempStrValue = Res2Str("unused");
                else
                {
                    tempValue = tempShortValue * 0.1;
                    tempStrValue = tempValue.ToString() + units[i];
                }

                if (i == 0) UpdateTextBlock(txtSensor1LowerWarning, tempStrValue);
                else if (i == 1) UpdateTextBlock(txtSensor2LowerWarning, tempStrValue);
                else if (i == 2) UpdateTextBlock(txtSensor3LowerWarning, tempStrValue);
                else if (i == 3) UpdateTextBlock(txtSensor4LowerWarning, tempStrValue);
                else if (i == 4) UpdateTextBlock(txtSensor5LowerWarning, tempStrValue);
                else if (i == 5) UpdateTextBlock(txtSensor6LowerWarning, tempStrValue);
                else if (i == 6) UpdateTextBlock(txtSensor7LowerWarning, tempStrValue);
                else if (i == 7) UpdateTextBlock(txtSensor8LowerWarning, tempStrValue);
            }

            // realtime graph
            UpdateRealtimeGraph(values[0], values[1], values[2], values[3], values[4],
                values[5], values[6], values[7], bShowValueMask);
        }

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher with BeginInvoke and returns at
        /// once. The point collections are changed only on that dispatcher's thread, whatever
        /// thread called UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6,
            double value7, double value8, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8, bShowValues);
        }

        /// <summary>
        /// Delegate type needed to pass UpdateRealtimeGraphCall and its nine arguments to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6,
            double value7, double value8, byte bShowValues);
        /// <summary>
        /// Runs on the plotter's dispatcher thread. It drops points older than the configured
        /// window from every series, then appends one point at a shared timestamp to each series
        /// whose bit is set in bShowValues. Any exception is swallowed, so a failure only costs
        /// this one chart update.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6,
            double value7, double value8, byte bShowValues)
        {
            // A single timestamp for all series added in this call, so points from different
            // sensors line up on the time axis.
            DateTime timestamp = DateTime.Now;

            try
            {
                RealtimeGraphItem pt;

                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes. Example: width 5 means 300 seconds, so a point from 301 seconds ago
                // goes and one from 299 seconds ago stops the loop. Stopping at the first recent
                // point is correct only because points are appended in time order. The width is
                // read on each pass, so a changed setting applies on the next update.
                while (rtgraph_col1.Count > 0)
                {
                    pt = rtgraph_col1[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // Series 2 to 8 are trimmed the same way, each on its own collection, because a
                // sensor that was hidden for a while holds fewer or older points than the others.
                while (rtgraph_col2.Count > 0)
                {
                    pt = rtgraph_col2[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col3.Count > 0)
                {
                    pt = rtgraph_col3[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col4.Count > 0)
                {
                    pt = rtgraph_col4[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col5.Count > 0)
                {
                    pt = rtgraph_col5[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col6.Count > 0)
                {
                    pt = rtgraph_col6[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col7.Count > 0)
                {
                    pt = rtgraph_col7[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col8.Count > 0)
                {
                    pt = rtgraph_col8[0];
                    if ((DateTime.Now - pt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // Ignores the call when series 1's newest point is not older than the new
                // timestamp, which keeps x values strictly rising. Only series 1 is checked; when
                // it is empty, the other series get points without this check.
                if (rtgraph_col1.Count > 0)
                {
                    pt = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Returning here skips the appends for all eight series, not only series 1.
                    if (timestamp <= pt.Date) return;
                }

                // Appends only where the sensor's value was shown as a number. Example:
                // bShowValues 0x05 adds points to series 1 and 3 only.
                if ((bShowValues & 0x01) > 0) rtgraph_col1.Add(new RealtimeGraphItem { Date = timestamp, Rate = value1 });
                if ((bShowValues & 0x02) > 0) rtgraph_col2.Add(new RealtimeGraphItem { Date = timestamp, Rate = value2 });
                if ((bShowValues & 0x04) > 0) rtgraph_col3.Add(new RealtimeGraphItem { Date = timestamp, Rate = value3 });
                if ((bShowValues & 0x08) > 0) rtgraph_col4.Add(new RealtimeGraphItem { Date = timestamp, Rate = value4 });
                if ((bShowValues & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem { Date = timestamp, Rate = value5 });
                if ((bShowValues & 0x20) > 0) rtgraph_col6.Add(new RealtimeGraphItem { Date = timestamp, Rate = value6 });
                if ((bShowValues & 0x40) > 0) rtgraph_col7.Add(new RealtimeGraphItem { Date = timestamp, Rate = value7 });
                if ((bShowValues & 0x80) > 0) rtgraph_col8.Add(new RealtimeGraphItem { Date = timestamp, Rate = value8 });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Delegate used to queue border colour changes on a border's dispatcher.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);

        /// <summary>
        /// Sets one border red when the masked bit is set in a flag byte, otherwise gray. Example:
        /// data 0x05 with mask 0x04 is on, with mask 0x02 is off.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bOn = false;

            if ((data & mask) > 0) bOn = true;

            // CheckAccess is true on the border's own thread, so the colour is set at once. Other
            // threads queue it with BeginInvoke and the change shows up later.
            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bOn);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall),
                    bd, bOn);
        }
        /// <summary>
        /// Same thread handling as the byte overload, but takes the on/off state directly instead
        /// of testing a bit.
        /// </summary>
        private void SetWarningBorderColor(bool bON, Border bd)
        {
            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bON);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall),
                    bd, bON);
        }

        /// <summary>
        /// Applies the state: red brush when on, gray when off. Both brushes come from Init, so
        /// this must not run before Init.
        /// </summary>
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }

        #endregion

        #region control events
        /// <summary>
        /// Without a controller it shows an error box. Otherwise it hands the power toggle to the
        /// base helper with register 244, the current value from controller.recent_data[44] as
        /// UInt16, and 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Opens a numeric setup dialog whose value can also be a single named choice such as
        /// "unused". It refuses normal-authority users and, when asked, refuses while the
        /// controller is running. The dialog title and current value come from the clicked button's
        /// own labels, and XProtocolManager does the rest.
        /// </summary>
        private void SetupControllerValue_SingleMatchedValue2(object sender,
            String sensorName, String itemUnit, ushort address, double multiply, String comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, String singleMatchedValueItem)
        {
            // Normal-authority users get a notice and no dialog; this check runs before any other.
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Every caller in this view passes true, so none of these settings can be opened while
            // controller.IsRunning is set.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            if (controller == null) return;

            // The button must hold a StackPanel whose child 0 is the name TextBlock and child 2
            // the value TextBlock. Any other layout makes the method return quietly.
            Button bt = sender as Button;
            if (bt == null) return;

            StackPanel panel = bt.Content as StackPanel;
            if (panel == null) return;

            // Fewer than three children returns early; child 1 is never read.
            if (panel.Children.Count < 3) return;
            TextBlock lblSetupItemName = panel.Children[0] as TextBlock;
            TextBlock lblSetupItemValue = panel.Children[2] as TextBlock;

            if (lblSetupItemName == null || lblSetupItemValue == null) return;

            // The title is "<sensor> - <item name>" with colons removed, or only the item name
            // when sensorName is empty. Example: "S-A" and "Delay:" give "S-A - Delay". The last
            // argument is true when the shown value equals the choice text, e.g. a delay that
            // currently reads the "nonedelay" text.
            if (sensorName.Length > 0)
                XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, sensorName + " - " + lblSetupItemName.Text.Replace(":", ""),
                             lblSetupItemValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem,
                             lblSetupItemValue.Text.ToString() == singleMatchedValueItem);
            else
                XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, lblSetupItemName.Text.Replace(":", ""),
                             lblSetupItemValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem,
                             lblSetupItemValue.Text.ToString() == singleMatchedValueItem);
        }

        /// <summary>
        /// Same button-label extraction as above, but for plain numeric values: there is no
        /// authority or running check here, and the base SetupControllerValue gets the title,
        /// current text, unit, register, scale and range.
        /// </summary>
        private void ParameterSetupControllerValue2(object sender, String sensorName, String itemUnit, ushort address, double multiply, String comment, double lowerRange, double upperRange)
        {
            Button bt = sender as Button;
            if (bt == null) return;

            StackPanel panel = bt.Content as StackPanel;
            if (panel == null) return;

            if (panel.Children.Count < 3) return;
            TextBlock lblSetupItemName = panel.Children[0] as TextBlock;
            TextBlock lblSetupItemValue = panel.Children[2] as TextBlock;

            if (lblSetupItemName == null || lblSetupItemValue == null) return;

            if (sensorName.Length > 0)
                SetupControllerValue(sensorName + " - " + lblSetupItemName.Text.Replace(":", ""),
                             lblSetupItemValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
            else
                SetupControllerValue(lblSetupItemName.Text.Replace(":", ""),
                             lblSetupItemValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }

        /// <summary>
        /// Register 248, the one UpdateUI shows in txtSetupPowerRecovery. Seconds are whole
        /// numbers, so the scale is 1; the valid range is 1 to 250, and 0 stands for the "unused"
        /// choice.
        /// </summary>
        private void btnSetupPowerRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, "",
                Res2Str("sec"), 248, 1d, Res2Str("range") + "1~250" + Res2Str("sec"), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Register 249, edited exactly like power recovery: 1 to 250 seconds, or 0 for "unused".
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, "",
                Res2Str("sec"), 249, 1d, Res2Str("range") + "1~250" + Res2Str("sec"), 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Warning delays use registers 250 to 257, one per sensor in order. The value is 1 to 250
        /// minutes, or 0 for the "nonedelay" choice, matching UpdateUI's decoding.
        /// </summary>
        private void btnSensor1WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S1"],
                Res2Str("minute"), 250, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        /// <summary>
        /// Sensor 2's delay; each following handler moves the register up by one and the names key
        /// to the next sensor.
        /// </summary>
        private void btnSensor2WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S2"],
                Res2Str("minute"), 251, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        private void btnSensor3WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S3"],
                Res2Str("minute"), 252, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        private void btnSensor4WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S4"],
                Res2Str("minute"), 253, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        private void btnSensor5WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S5"],
                Res2Str("minute"), 254, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        private void btnSensor6WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S6"],
                Res2Str("minute"), 255, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        private void btnSensor7WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S7"],
                Res2Str("minute"), 256, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        /// <summary>
        /// Sensor 8 ends the delay block at register 257, just before the sensor-use registers
        /// start at 272.
        /// </summary>
        private void btnSensor8WarningDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue2(sender, names["S8"],
                Res2Str("minute"), 257, 1d, Res2Str("range") + "1~250" + Res2Str("minute"), 1, 250, true, 0, Res2Str("nonedelay"));
        }

        /// <summary>
        /// The list codes 0, 1, 2 match the use codes UpdateUI decodes. The current value is read
        /// from controller.recent_data[72] while the register is 272; each later sensor raises both
        /// by one (73 with 273 and so on).
        /// </summary>
        private void btnSensor1Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            // The title joins the sensor name and the "sensor_using" text.
            SetupControllerListValue(names["S1"] + " - " + Res2Str("sensor_using"), controller.recent_data[72], 272,
                true, setupItems);
        }
        private void btnSensor2Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S2"] + " - " + Res2Str("sensor_using"), controller.recent_data[73], 273,
                true, setupItems);
        }
        private void btnSensor3Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S3"] + " - " + Res2Str("sensor_using"), controller.recent_data[74], 274,
                true, setupItems);
        }
        private void btnSensor4Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S4"] + " - " + Res2Str("sensor_using"), controller.recent_data[75], 275,
                true, setupItems);
        }
        private void btnSensor5Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S5"] + " - " + Res2Str("sensor_using"), controller.recent_data[76], 276,
                true, setupItems);
        }
        private void btnSensor6Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S6"] + " - " + Res2Str("sensor_using"), controller.recent_data[77], 277,
                true, setupItems);
        }
        private void btnSensor7Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S7"] + " - " + Res2Str("sensor_using"), controller.recent_data[78], 278,
                true, setupItems);
        }
        /// <summary>
        /// Sensor 8 uses recent_data[79] with register 279, the last of the use block.
        /// </summary>
        private void btnSensor8Used_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems setupItems = new SetupWindows.ListValueItems();
            setupItems.Add(0, Res2Str("unused"));
            setupItems.Add(1, Res2Str("temper"));
            setupItems.Add(2, Res2Str("humi"));

            SetupControllerListValue(names["S8"] + " - " + Res2Str("sensor_using"), controller.recent_data[79], 279,
                true, setupItems);
        }

        /// <summary>
        /// Calibration range is -20 to 20 in the sensor's current unit. Scale 10 mirrors the 0.1
        /// factor UpdateUI applies to registers 280 to 287. The comment format gives text such as
        /// "&lt;range&gt;:-20.0-20.0℃", where &lt;range&gt; is the Res2Str text.
        /// </summary>
        private void btnSensor1Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[0];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S1"],
                    unit,
                    280, 10d, comment, lowerValue, upperValue);
        }
        /// <summary>
        /// Sensor 2 calibration, register 281; the unit follows whatever the last UpdateUI found
        /// for that sensor.
        /// </summary>
        private void btnSensor2Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[1];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S2"],
                    unit,
                    281, 10d, comment, lowerValue, upperValue);
        }
        private void btnSensor3Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[2];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S3"],
                    unit,
                    282, 10d, comment, lowerValue, upperValue);
        }
        private void btnSensor4Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[3];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S4"],
                    unit,
                    283, 10d, comment, lowerValue, upperValue);
        }
        private void btnSensor5Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[4];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S5"],
                    unit,
                    284, 10d, comment, lowerValue, upperValue);
        }
        private void btnSensor6Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[5];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S6"],
                    unit,
                    285, 10d, comment, lowerValue, upperValue);
        }
        private void btnSensor7Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[6];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S7"],
                    unit,
                    286, 10d, comment, lowerValue, upperValue);
        }
        /// <summary>
        /// Sensor 8 calibration is register 287, the end of the calibration block.
        /// </summary>
        private void btnSensor8Cal_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -20d;
            double upperValue = 20d;
            String unit = units[7];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S8"],
                    unit,
                    287, 10d, comment, lowerValue, upperValue);
        }

        /// <summary>
        /// Upper record value, registers 288 to 295, range -100 to 200 with scale 10. There is no
        /// choice value, so the plain numeric helper is used.
        /// </summary>
        private void btnSensor1RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[0];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S1"],
                    unit,
                    288, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor2RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[1];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S2"],
                    unit,
                    289, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor3RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[2];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S3"],
                    unit,
                    290, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor4RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[3];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S4"],
                    unit,
                    291, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor5RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[4];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S5"],
                    unit,
                    292, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor6RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[5];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S6"],
                    unit,
                    293, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor7RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[6];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S7"],
                    unit,
                    294, 10d, comment, lowerValue, upperValue);
        }

        /// <summary>
        /// Sensor 8's upper record value, register 295.
        /// </summary>
        private void btnSensor8RecordUpper_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[7];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S8"],
                    unit,
                    295, 10d, comment, lowerValue, upperValue);
        }

        /// <summary>
        /// Lower record value, registers 296 to 303, with the same range and scale as the upper
        /// record value.
        /// </summary>
        private void btnSensor1RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[0];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S1"],
                    unit,
                    296, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor2RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[1];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S2"],
                    unit,
                    297, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor3RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[2];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S3"],
                    unit,
                    298, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor4RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[3];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S4"],
                    unit,
                    299, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor5RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[4];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S5"],
                    unit,
                    300, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor6RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[5];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S6"],
                    unit,
                    301, 10d, comment, lowerValue, upperValue);
        }

        private void btnSensor7RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[6];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S7"],
                    unit,
                    302, 10d, comment, lowerValue, upperValue);
        }

        /// <summary>
        /// Sensor 8's lower record value, register 303.
        /// </summary>
        private void btnSensor8RecordLower_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[7];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            ParameterSetupControllerValue2(sender,
                    names["S8"],
                    unit,
                    303, 10d, comment, lowerValue, upperValue);
        }


        /// <summary>
        /// Upper warning limit, registers 304 to 311, range -100 to 200 and scale 10. -1001 pairs
        /// with the "unused" text, the sentinel UpdateUI shows for these registers, and the edit is
        /// refused while the controller runs.
        /// </summary>
        private void btnSensor1UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[0];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S1"],
                    unit,
                    304, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor2UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[1];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S2"],
                    unit,
                    305, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor3UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[2];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S3"],
                    unit,
                    306, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor4UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[3];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S4"],
                    unit,
                    307, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor5UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[4];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S5"],
                    unit,
                    308, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor6UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[5];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S6"],
                    unit,
                    309, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor7UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[6];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S7"],
                    unit,
                    310, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        /// <summary>
        /// Sensor 8's upper warning limit, register 311.
        /// </summary>
        private void btnSensor8UpperWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[7];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S8"],
                    unit,
                    311, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        /// <summary>
        /// Lower warning limit, registers 312 to 319, with the same range, scale and -1001 "unused"
        /// sentinel as the upper limit.
        /// </summary>
        private void btnSensor1LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[0];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S1"],
                    unit,
                    312, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor2LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[1];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S2"],
                    unit,
                    313, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor3LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[2];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S3"],
                    unit,
                    314, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor4LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[3];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S4"],
                    unit,
                    315, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor5LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[4];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S5"],
                    unit,
                    316, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor6LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[5];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S6"],
                    unit,
                    317, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        private void btnSensor7LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[6];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S7"],
                    unit,
                    318, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }

        /// <summary>
        /// Sensor 8's lower warning limit, register 319, the highest register any handler here
        /// edits.
        /// </summary>
        private void btnSensor8LowerWarning_Click(object sender, RoutedEventArgs e)
        {
            double lowerValue = -100d;
            double upperValue = 200d;
            String unit = units[7];

            String comment = String.Format("{0}:{1:F1}-{2:F1}{3}", Res2Str("range"), lowerValue, upperValue, unit);
            SetupControllerValue_SingleMatchedValue2(sender,
                    names["S8"],
                    unit,
                    319, 10d, comment, lowerValue, upperValue, true, -1001, Res2Str("unused"));
        }
        #endregion

        /// <summary>
        /// Resets the view to its empty state. Setup texts are cleared, every status border goes
        /// gray and the sensor names are written again. Current-value labels, the power image and
        /// the chart points are not touched.
        /// </summary>
        public override void InitializeUI()
        {
            // Empty strings for every per-sensor setup text, seven per sensor, so stale values do
            // not remain before the next frame.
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

            // sensor warning/error status
            SetWarningBorderColor(0x00, 0x01, bdSensor1UpperWarning);
            // A zero flag byte clears every masked bit, so each border is set to the gray brush.
            // This uses the same dispatcher handling as UpdateUI.
            SetWarningBorderColor(0x00, 0x02, bdSensor2UpperWarning);
            SetWarningBorderColor(0x00, 0x04, bdSensor3UpperWarning);
            SetWarningBorderColor(0x00, 0x08, bdSensor4UpperWarning);
            SetWarningBorderColor(0x00, 0x10, bdSensor5UpperWarning);
            SetWarningBorderColor(0x00, 0x20, bdSensor6UpperWarning);
            SetWarningBorderColor(0x00, 0x40, bdSensor7UpperWarning);
            SetWarningBorderColor(0x00, 0x80, bdSensor8UpperWarning);


            SetWarningBorderColor(0x00, 0x01, bdSensor1LowerWarning);
            SetWarningBorderColor(0x00, 0x02, bdSensor2LowerWarning);
            SetWarningBorderColor(0x00, 0x04, bdSensor3LowerWarning);
            SetWarningBorderColor(0x00, 0x08, bdSensor4LowerWarning);
            SetWarningBorderColor(0x00, 0x10, bdSensor5LowerWarning);
            SetWarningBorderColor(0x00, 0x20, bdSensor6LowerWarning);
            SetWarningBorderColor(0x00, 0x40, bdSensor7LowerWarning);
            SetWarningBorderColor(0x00, 0x80, bdSensor8LowerWarning);

            SetWarningBorderColor(0x00, 0x01, bdSensor1Error);
            SetWarningBorderColor(0x00, 0x02, bdSensor2Error);
            SetWarningBorderColor(0x00, 0x04, bdSensor3Error);
            SetWarningBorderColor(0x00, 0x08, bdSensor4Error);
            SetWarningBorderColor(0x00, 0x10, bdSensor5Error);
            SetWarningBorderColor(0x00, 0x20, bdSensor6Error);
            SetWarningBorderColor(0x00, 0x40, bdSensor7Error);
            SetWarningBorderColor(0x00, 0x80, bdSensor8Error);


            // The two shared delay settings are cleared along with the per-sensor texts.
            UpdateTextBlock(txtSetupPowerRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");

            // Names are written again from the same dictionary Init used, so both name labels show
            // the configured text after a reset.
            UpdateTextBlock(txtSensor1NameTitle, names["S1"]);
            UpdateTextBlock(txtSensor2NameTitle, names["S2"]);
            UpdateTextBlock(txtSensor3NameTitle, names["S3"]);
            UpdateTextBlock(txtSensor4NameTitle, names["S4"]);
            UpdateTextBlock(txtSensor5NameTitle, names["S5"]);
            UpdateTextBlock(txtSensor6NameTitle, names["S6"]);
            UpdateTextBlock(txtSensor7NameTitle, names["S7"]);
            UpdateTextBlock(txtSensor8NameTitle, names["S8"]);

            UpdateTextBlock(txtSensor1Name, names["S1"]);
            UpdateTextBlock(txtSensor2Name, names["S2"]);
            UpdateTextBlock(txtSensor3Name, names["S3"]);
            UpdateTextBlock(txtSensor4Name, names["S4"]);
            UpdateTextBlock(txtSensor5Name, names["S5"]);
            UpdateTextBlock(txtSensor6Name, names["S6"]);
            UpdateTextBlock(txtSensor7Name, names["S7"]);
            UpdateTextBlock(txtSensor8Name, names["S8"]);
        }
    }
}
