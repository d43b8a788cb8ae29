/*
 * Shows and edits the state of an eight-sensor temperature controller in a WPF detail view.
 * UpdateUI decodes one raw status frame into text blocks, red or gray status borders and a live
 * line graph. It hands the graph update to the plotter's dispatcher, so the point collections
 * change only on the UI thread. Init runs from the constructor after the sensor names are loaded;
 * it builds one series per sensor and the two border brushes that later updates reuse. The click
 * handlers read cached registers from controller.recent_data and send new values through
 * base-class setup helpers, and InitializeUI blanks the same controls.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_NMC8PT_V200.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_NMC8PT_V200 : BaseDetailView
    {
        /// <summary>
        /// One point collection per sensor, S1 in rtgraph_col1 through S8 in rtgraph_col8. Each is
        /// wrapped by its own data source in Init. UpdateRealtimeGraphCall prunes and appends to
        /// them, and they are the only data behind the eight line graphs.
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
        /// Line color for each series, filled in Init; index i colors the line of sensor i+1.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Border brushes built once in Init and applied by SetWarningBorderColorCall: gray for a
        /// clear status bit, red for a set one. Until Init runs they are null.
        /// </summary>
        Brush grayBGColor = null;
        Brush redBGColor = null;
        /// <summary>
        /// Lowest raw setting, used as a sentinel. A high or low limit at or below -100.1℃ is shown
        /// as unused. The editable range starts one 0.1 step above it, at -100.0℃, and ten times
        /// this value is offered to the setup dialogs as the unused choice.
        /// </summary>
        private double dSetupLowerLimit = -100.1;
        /// <summary>
        /// Top of the editable high and low limit range in ℃. The range text shows it with one
        /// decimal as 150.0.
        /// </summary>
        private double dSetupUpperLimit = 150.0;

        /// <summary>
        /// Sensor display names keyed "S1" to "S8". Init, UpdateUI and the click handlers index it
        /// directly, so each key must be present or the Dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<string, string> names;
        public DV_NMC8PT_V200()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller and loads its name table before calling Init, because Init indexes
        /// names for the series legends and the title blocks.
        /// </summary>
        public DV_NMC8PT_V200(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);

            // The name table is stored under "MC8PT" in the controller's additional list and is
            // cast to a string dictionary. Any other object stored there makes the cast throw
            // InvalidCastException during construction.
            names = (Dictionary<string, string>)(controller.additional_List)["MC8PT"];

            Init();
        }

        /// <summary>
        /// Builds the eight graph series in sensor order and moves the legend to the right. It then
        /// creates the border brushes and writes each sensor name into its title and label text
        /// blocks.
        /// </summary>
        private void Init()
        {
            rt_colors = new System.Windows.Media.Color[8];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x00);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0x00, 0x00, 0xFF);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(0xFF, 0x7F, 0x00);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0xFF);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0xFF);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(0x33, 0x33, 0x00);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(0x99, 0x66, 0xFF);

            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            // Each series pairs collection i, color i and name Si with a line width of 2. The
            // order of these calls sets the legend order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, names["S1"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, names["S2"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, names["S3"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, names["S4"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, names["S5"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, names["S6"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, names["S7"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, names["S8"]);

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right; //실시간그래프 표 위치 변경


            // The brushes must exist before the first status frame arrives, since
            // SetWarningBorderColorCall assigns them directly as backgrounds.
            grayBGColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0x82, 0x8F, 0x94));
            redBGColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xED, 0x3D, 0x56));
            // Each name goes to two text blocks, a title and a label. Only the titles are
            // rewritten on each frame by UpdateUI.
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
        /// Wraps a sensor's collection as a plot source. X is the item's Date, converted by
        /// dateAxis into the axis's double scale, and Y is the Rate field holding the temperature.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date)); // x축(시간)
            ds.SetYMapping(ci => ci.Rate); // y축(온도)

            return ds;
        }

        /// <summary>
        /// Decodes one status frame. Register r sits big-endian at data[2r+1] (high byte) and
        /// data[2r+2] (low byte). Each pair is swapped into byData so that BitConverter.ToInt16 on
        /// a little-endian host reads it as a signed value. Temperatures are that value times 0.1.
        /// The frame must reach index 136, or an IndexOutOfRangeException is thrown partway, after
        /// some controls have already changed.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // With no controller the frame is ignored and the view keeps what it last showed.
            if (controller == null) return;

            // Scratch buffer reused for every two-byte register below. Writing the low byte into
            // index 0 and the high byte into index 1 is what performs the byte swap.
            byte[] byData = new byte[2];
            Int16 nData;
            double value;
            string strText;
            // Current temperatures start at 0 and stay 0 for unused or faulty sensors. bShowFlag
            // keeps those zeros out of the graph.
            Double dCurTemper1 = 0;
            Double dCurTemper2 = 0;
            Double dCurTemper3 = 0;
            Double dCurTemper4 = 0;
            Double dCurTemper5 = 0;
            Double dCurTemper6 = 0;
            Double dCurTemper7 = 0;
            Double dCurTemper8 = 0;

            // Register 47 holds sensor 1's high limit. Example: data[95]=0x01 and data[96]=0x2C
            // give 0x012C = 300, shown as 30℃. The pair 0xFF, 0x9C gives -100, shown as -10℃.
            byData[0] = data[96];
            byData[1] = data[95];
            nData = BitConverter.ToInt16(byData, 0);
            // A raw value of about -1001 or lower scales to dSetupLowerLimit or below. It is shown
            // as the localized unused text instead of a temperature.
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor1HighTemper, strText);

            // Register 48 holds sensor 2's high limit. Each following sensor moves two bytes up,
            // ending with register 54 at data[109..110] for sensor 8.
            byData[0] = data[98];
            byData[1] = data[97];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor2HighTemper, strText);

            byData[0] = data[100];
            byData[1] = data[99];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor3HighTemper, strText);

            byData[0] = data[102];
            byData[1] = data[101];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor4HighTemper, strText);

            byData[0] = data[104];
            byData[1] = data[103];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor5HighTemper, strText);

            byData[0] = data[106];
            byData[1] = data[105];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor6HighTemper, strText);

            byData[0] = data[108];
            byData[1] = data[107];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor7HighTemper, strText);

            // Sensor 8's high limit, the last of the eight high-limit registers, which end at
            // data[110].
            byData[0] = data[110];
            byData[1] = data[109];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor8HighTemper, strText);

            // Registers 55 to 62 hold the low limits for sensors 1 to 8. They are decoded with the
            // same unused rule as the high limits, starting at data[111..112].
            byData[0] = data[112];
            byData[1] = data[111];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor1LowTemper, strText);

            // Register 56 holds sensor 2's low limit.
            byData[0] = data[114];
            byData[1] = data[113];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor2LowTemper, strText);

            byData[0] = data[116];
            byData[1] = data[115];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor3LowTemper, strText);

            byData[0] = data[118];
            byData[1] = data[117];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor4LowTemper, strText);

            byData[0] = data[120];
            byData[1] = data[119];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor5LowTemper, strText);

            byData[0] = data[122];
            byData[1] = data[121];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor6LowTemper, strText);

            byData[0] = data[124];
            byData[1] = data[123];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor7LowTemper, strText);

            // Register 62 holds sensor 8's low limit, the last value of this block at
            // data[125..126].
            byData[0] = data[126];
            byData[1] = data[125];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData * 0.1 <= dSetupLowerLimit)
            {
                strText = Res2Str("unused");
            }
            else
            {
                value = nData * 0.1;
                strText = value + "℃";
            }
            UpdateTextBlock(txtSensor8LowTemper, strText);

            // Registers 39 to 46 hold the calibration offsets. They have no unused sentinel, so
            // each value is shown in ℃; for example, raw -15 shows as -1.5℃.
            byData[0] = data[80];
            byData[1] = data[79];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor1CalTemper, strText);

            // Register 40 holds sensor 2's calibration offset. Sensors 3 to 8 follow at two-byte
            // steps.
            byData[0] = data[82];
            byData[1] = data[81];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor2CalTemper, strText);

            byData[0] = data[84];
            byData[1] = data[83];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor3CalTemper, strText);

            byData[0] = data[86];
            byData[1] = data[85];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor4CalTemper, strText);

            byData[0] = data[88];
            byData[1] = data[87];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor5CalTemper, strText);

            byData[0] = data[90];
            byData[1] = data[89];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor6CalTemper, strText);

            byData[0] = data[92];
            byData[1] = data[91];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor7CalTemper, strText);

            // Register 46 holds sensor 8's calibration offset, the last pair before the high
            // limits at data[95].
            byData[0] = data[94];
            byData[1] = data[93];
            nData = BitConverter.ToInt16(byData, 0);
            value = nData * 0.1;
            strText = value + "℃";
            UpdateTextBlock(txtSensor8CalTemper, strText);

            //실시간 그래프
            byte bShowFlag = 0;
            // The low byte of register 38 is the use mask, one bit per sensor from 0x01 for sensor
            // 1 to 0x80 for sensor 8. UseSensor edits these same bits.
            UpdateTextBlock(txtSensor1Use, (data[78] & 0x01) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor2Use, (data[78] & 0x02) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor3Use, (data[78] & 0x04) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor4Use, (data[78] & 0x08) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor5Use, (data[78] & 0x10) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor6Use, (data[78] & 0x20) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor7Use, (data[78] & 0x40) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSensor8Use, (data[78] & 0x80) > 0 ? Res2Str("used") : Res2Str("unused"));

            // A sensor is graphed only when its use bit is set and its error bit in data[70] is
            // clear. Example: a use mask of 0x05 and an error byte of 0x04 give bShowFlag 0x01, so
            // only sensor 1 gets a point.
            if ((data[78] & 0x01) > 0 && (data[70] & 0x01) == 0) bShowFlag |= 0x01;
            if ((data[78] & 0x02) > 0 && (data[70] & 0x02) == 0) bShowFlag |= 0x02;
            if ((data[78] & 0x04) > 0 && (data[70] & 0x04) == 0) bShowFlag |= 0x04;
            if ((data[78] & 0x08) > 0 && (data[70] & 0x08) == 0) bShowFlag |= 0x08;
            if ((data[78] & 0x10) > 0 && (data[70] & 0x10) == 0) bShowFlag |= 0x10;
            if ((data[78] & 0x20) > 0 && (data[70] & 0x20) == 0) bShowFlag |= 0x20;
            if ((data[78] & 0x40) > 0 && (data[70] & 0x40) == 0) bShowFlag |= 0x40;
            if ((data[78] & 0x80) > 0 && (data[70] & 0x80) == 0) bShowFlag |= 0x80;

            // Register 66 is the high-temperature warning sensing time in seconds. A value of 0
            // means unused; any other value is shown as the integer followed by the localized
            // seconds suffix, for example 30 followed by that suffix.
            byData[0] = data[134];
            byData[1] = data[133];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData == 0) strText = Res2Str("unused");
            else
            {
                strText = nData + Res2Str("sec");
            }
            UpdateTextBlock(txtHighTemperWarningSensingTime, strText);

            // Register 67 is the low-temperature warning sensing time, with the same rule that 0
            // means unused.
            byData[0] = data[136];
            byData[1] = data[135];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData == 0) strText = Res2Str("unused");
            else
            {
                strText = nData + Res2Str("sec");
            }
            UpdateTextBlock(txtLowTemperWarningSensingTime, strText);

            // The DI delays are full registers 63 and 64. The outage recovery delay (register 37)
            // is read from the low byte only. Any high byte is ignored, so a value above 255
            // would show wrapped.
            byData[0] = data[128];
            byData[1] = data[127];
            nData = BitConverter.ToInt16(byData, 0);
            // Zero shows as unused. Any other value, including a negative one from the signed
            // read, is printed with the seconds suffix.
            if (nData == 0) strText = Res2Str("unused");
            else
                strText = nData + Res2Str("sec");
            UpdateTextBlock(txtDI1SensingTime, strText);

            byData[0] = data[130];
            byData[1] = data[129];
            nData = BitConverter.ToInt16(byData, 0);
            if (nData == 0) strText = Res2Str("unused");
            else
                strText = nData + Res2Str("sec");
            UpdateTextBlock(txtDI2SensingTime, strText);

            // A zero byte shows as unused; otherwise the byte's numeric value is printed with the
            // seconds suffix.
            if (data[76] == 0) strText = Res2Str("unused");
            else
                strText = data[76] + Res2Str("sec");
            UpdateTextBlock(txtPowerCutReturn, strText);


            // The low byte of register 32 drives the power button image. imgPower_MouseUp sends
            // the cached copy of register 32 back to the controller.
            SetImagePowerButton(imgPower, data[66], 2);


            // The low byte of register 33 carries the high-temperature warning bits, sensor 1 at
            // 0x01 through sensor 8 at 0x80. A set bit turns that sensor's border red and a clear
            // bit turns it gray.
            SetWarningBorderColor(data[68], 0x01, bdSensor1HighTemperWarning);
            SetWarningBorderColor(data[68], 0x02, bdSensor2HighTemperWarning);
            SetWarningBorderColor(data[68], 0x04, bdSensor3HighTemperWarning);
            SetWarningBorderColor(data[68], 0x08, bdSensor4HighTemperWarning);
            SetWarningBorderColor(data[68], 0x10, bdSensor5HighTemperWarning);
            SetWarningBorderColor(data[68], 0x20, bdSensor6HighTemperWarning);
            SetWarningBorderColor(data[68], 0x40, bdSensor7HighTemperWarning);
            SetWarningBorderColor(data[68], 0x80, bdSensor8HighTemperWarning);

            // The high byte of register 33 carries the low-temperature warning bits, in the same
            // bit-to-sensor order.
            SetWarningBorderColor(data[67], 0x01, bdSensor1LowTemperWarning);
            SetWarningBorderColor(data[67], 0x02, bdSensor2LowTemperWarning);
            SetWarningBorderColor(data[67], 0x04, bdSensor3LowTemperWarning);
            SetWarningBorderColor(data[67], 0x08, bdSensor4LowTemperWarning);
            SetWarningBorderColor(data[67], 0x10, bdSensor5LowTemperWarning);
            SetWarningBorderColor(data[67], 0x20, bdSensor6LowTemperWarning);
            SetWarningBorderColor(data[67], 0x40, bdSensor7LowTemperWarning);
            SetWarningBorderColor(data[67], 0x80, bdSensor8LowTemperWarning);

            // The low byte of register 34 carries the sensor error bits. These are the same bits
            // that blank the current temperature below and keep a sensor off the graph.
            SetWarningBorderColor(data[70], 0x01, bdSensor1Error);
            SetWarningBorderColor(data[70], 0x02, bdSensor2Error);
            SetWarningBorderColor(data[70], 0x04, bdSensor3Error);
            SetWarningBorderColor(data[70], 0x08, bdSensor4Error);
            SetWarningBorderColor(data[70], 0x10, bdSensor5Error);
            SetWarningBorderColor(data[70], 0x20, bdSensor6Error);
            SetWarningBorderColor(data[70], 0x40, bdSensor7Error);
            SetWarningBorderColor(data[70], 0x80, bdSensor8Error);

            // Only the top two bits of register 34's high byte are read here: 0x40 for DI1 and
            // 0x80 for DI2.
            SetWarningBorderColor(data[69], 0x40, bdDI1InputError);
            SetWarningBorderColor(data[69], 0x80, bdDI2InputError);


            // Titles are rewritten from names on each frame, so titles blanked by InitializeUI
            // return with the next update.
            UpdateTextBlock(txtSensor1NameTitle, names["S1"]);
            UpdateTextBlock(txtSensor2NameTitle, names["S2"]);
            UpdateTextBlock(txtSensor3NameTitle, names["S3"]);
            UpdateTextBlock(txtSensor4NameTitle, names["S4"]);
            UpdateTextBlock(txtSensor5NameTitle, names["S5"]);
            UpdateTextBlock(txtSensor6NameTitle, names["S6"]);
            UpdateTextBlock(txtSensor7NameTitle, names["S7"]);
            UpdateTextBlock(txtSensor8NameTitle, names["S8"]);


            // The live temperatures start at register 10, with sensor n at data[19+2n] and
            // data[20+2n]. A sensor that is unused or flagged in error shows "-" and keeps its
            // current temperature at 0.
            if ((data[78] & 0x01) == 0 || (data[70] & 0x01) > 0)
            {
                UpdateTextBlock(curTemperForSensor1, String.Format("-"));
            }
            else
            {
                byData[0] = data[22];
                byData[1] = data[21];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper1 = value;

                UpdateTextBlock(curTemperForSensor1, strText);
            }

            // Sensor 2 uses use bit 0x02 and error bit 0x02, and its reading is at data[23..24].
            // The remaining sensors follow the same pattern with the next bit and the next byte
            // pair.
            if ((data[78] & 0x02) == 0 || (data[70] & 0x02) > 0)
            {
                UpdateTextBlock(curTemperForSensor2, String.Format("-"));
            }
            else
            {
                byData[0] = data[24];
                byData[1] = data[23];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper2 = value;

                UpdateTextBlock(curTemperForSensor2, strText);
            }

            if ((data[78] & 0x04) == 0 || (data[70] & 0x04) > 0)
            {
                UpdateTextBlock(curTemperForSensor3, String.Format("-"));

            }
            else
            {
                byData[0] = data[26];
                byData[1] = data[25];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper3 = value;
                UpdateTextBlock(curTemperForSensor3, strText);
            }

            if ((data[78] & 0x08) == 0 || (data[70] & 0x08) > 0)
            {
                UpdateTextBlock(curTemperForSensor4, String.Format("-"));

            }
            else
            {
                byData[0] = data[28];
                byData[1] = data[27];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper4 = value;
                UpdateTextBlock(curTemperForSensor4, strText);
            }

            if ((data[78] & 0x10) == 0 || (data[70] & 0x10) > 0)
            {
                UpdateTextBlock(curTemperForSensor5, String.Format("-"));

            }
            else
            {
                byData[0] = data[30];
                byData[1] = data[29];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper5 = value;
                UpdateTextBlock(curTemperForSensor5, strText);
            }

            if ((data[78] & 0x20) == 0 || (data[70] & 0x20) > 0)
            {
                UpdateTextBlock(curTemperForSensor6, String.Format("-"));
            }
            else
            {
                byData[0] = data[32];
                byData[1] = data[31];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper6 = value;
                UpdateTextBlock(curTemperForSensor6, strText);
            }

            if ((data[78] & 0x40) == 0 || (data[70] & 0x40) > 0)
            {
                UpdateTextBlock(curTemperForSensor7, String.Format("-"));
            }
            else
            {
                byData[0] = data[34];
                byData[1] = data[33];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper7 = value;
                UpdateTextBlock(curTemperForSensor7, strText);
            }

            // Sensor 8 uses bit 0x80, and its reading is at data[35..36], the last live
            // temperature in the frame.
            if ((data[78] & 0x80) == 0 || (data[70] & 0x80) > 0)
            {
                UpdateTextBlock(curTemperForSensor8, String.Format("-"));

            }
            else
            {
                byData[0] = data[36];
                byData[1] = data[35];
                nData = BitConverter.ToInt16(byData, 0);
                value = nData * 0.1;
                strText = value + "℃";
                dCurTemper8 = value;
                UpdateTextBlock(curTemperForSensor8, strText);
            }

            //실시간 그래프
            UpdateRealtimeGraph(dCurTemper1, dCurTemper2, dCurTemper3, dCurTemper4, dCurTemper5, dCurTemper6, dCurTemper7, dCurTemper8, bShowFlag);

            // The low byte of register 8 is passed with indices 1 and 2 for the two DI output
            // images. SetLEDForSystem decides how each index picks its bit.
            SetLEDForSystem(data[18], 1, imgOutputDI1);
            SetLEDForSystem(data[18], 2, imgOutputDI2);
        }

        //실시간 그래프에 데이터 출력
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues)
        {
            // Queues the update on the plotter's dispatcher with BeginInvoke. The collections
            // behind the graph therefore change only on the UI thread, and UpdateUI returns before
            // the points are added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, bShowValues);
        }

        /// <summary>
        /// Signature matching UpdateRealtimeGraphCall, used to build the delegate that BeginInvoke
        /// receives along with the nine arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues);

        /// <summary>
        /// Runs on the UI thread. It first drops expired points from the front of each series, then
        /// appends one point for each sensor whose bit is set in bShowValues.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowValues)
        {
            // Read once, so each point added in this call shares one X value and the duplicate
            // check below compares against that same instant.
            DateTime pt1 = DateTime.Now;

            try
            {
                // Pruning from index 0 works because points are appended in time order. The loop
                // stops at the first point young enough to keep, or when the series is empty.
                // RealtimeGraphWidth is multiplied by 60, so a width of 10 keeps 600 seconds of
                // points.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // Age is measured against DateTime.Now on each pass, not against pt1.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                                rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // The same pruning runs for sensor 2. Each series is pruned on each call, even
                // when its sensor gets no new point this time.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // Sensor 8's series is pruned last, so all eight series are trimmed before the
                // duplicate check can return early.
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // 마지막 데이터와 시간 차이가 없으면 Drawing 하지 않는다.
                if (rtgraph_col1.Count > 0)
                {
                    // Only the last point of series 1 is consulted. If pt1 is not later than it,
                    // no sensor gets a point in this call, which keeps X values rising. When
                    // series 1 is empty, points are added without this check.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (pt1 <= item.Date) return;
                }

                // Each bit of bShowValues gates one series, 0x01 for sensor 1 through 0x80 for
                // sensor 8. A cleared bit adds nothing, so the line skips that moment instead of
                // drawing a zero.
                if ((bShowValues & 0x01) > 0) rtgraph_col1.Add(new RealtimeGraphItem() { Date = pt1, Rate = value1 });
                if ((bShowValues & 0x02) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = pt1, Rate = value2 });
                if ((bShowValues & 0x04) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = pt1, Rate = value3 });
                if ((bShowValues & 0x08) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = pt1, Rate = value4 });
                if ((bShowValues & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = pt1, Rate = value5 });
                if ((bShowValues & 0x20) > 0) rtgraph_col6.Add(new RealtimeGraphItem() { Date = pt1, Rate = value6 });
                if ((bShowValues & 0x40) > 0) rtgraph_col7.Add(new RealtimeGraphItem() { Date = pt1, Rate = value7 });
                if ((bShowValues & 0x80) > 0) rtgraph_col8.Add(new RealtimeGraphItem() { Date = pt1, Rate = value8 });

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Signature used to pass a border color change to the border's dispatcher with
        /// BeginInvoke.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(System.Windows.Controls.Border bd, bool bOn);
        /// <summary>
        /// Turns one status bit into a border color: any bit of mask set in data means on, shown in
        /// red. The brush is applied directly when called on the border's thread and queued with
        /// BeginInvoke otherwise, so callers on any thread can use it.
        /// </summary>
        void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bON = false;
            if ((data & mask) > 0) bON = true;

            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bON);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), new object[] { bd, bON });
        }

        /// <summary>
        /// Same thread handling as the byte overload, for callers that already hold a flag.
        /// </summary>
        void SetWarningBorderColor(bool bON, Border bd)
        {
            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bON);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), new object[] { bd, bON });
        }

        /// <summary>
        /// Assigns the red brush when on and the gray one when off. Both brushes come from Init.
        /// </summary>
        void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }

        /// <summary>
        /// Sends the cached register 32 back through SetupChangePowerValue under id 231. Like each
        /// setup id in this view, that id is the register number plus 199. Without a controller,
        /// only an error box is shown.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(231, (ushort)controller.recent_data[31], 2, 1);
        }

        /// <summary>
        /// Each limit handler follows one pattern. The value is edited in ℃ with a scale of 10,
        /// matching the 0.1 factor UpdateUI uses to decode it, and dSetupLowerLimit * 10 is offered
        /// as the unused choice. The last argument reports whether the cached register, here
        /// recent_data[46] for register 47 (id 246), already holds that sentinel.
        /// </summary>
        private void btnSensor1HighTemper_Click(object sender, RoutedEventArgs e)
        {
            // F1 formats both bounds with one decimal, giving the localized range label followed
            // by ":-100.0 ~ 150.0℃".
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S1"], Res2Str("set_high_temper"))
                , txtSensor1HighTemper.Text, "℃", 246 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[47 - 1] == dSetupLowerLimit * 10d
                );
        }

        /// <summary>
        /// Sensor 2's high limit is id 247, register 48, cached at recent_data[47].
        /// </summary>
        private void btnSensor2HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S2"], Res2Str("set_high_temper"))
                , txtSensor2HighTemper.Text, "℃", 247 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[48 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor3HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S3"], Res2Str("set_high_temper"))
                , txtSensor3HighTemper.Text, "℃", 248 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[49 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor4HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S4"], Res2Str("set_high_temper"))
                , txtSensor4HighTemper.Text, "℃", 249 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[50 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor5HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S5"], Res2Str("set_high_temper"))
                , txtSensor5HighTemper.Text, "℃", 250 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[51 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor6HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S6"], Res2Str("set_high_temper"))
                , txtSensor6HighTemper.Text, "℃", 251 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[52 - 1] == dSetupLowerLimit * 10d
                );
        }

        /// <summary>
        /// Sensor 7's high limit is id 252, register 53, cached at recent_data[52].
        /// </summary>
        private void btnSensor7HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S7"], Res2Str("set_high_temper"))
                , txtSensor7HighTemper.Text, "℃", 252 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[53 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor8HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S8"], Res2Str("set_high_temper"))
                , txtSensor8HighTemper.Text, "℃", 253 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[54 - 1] == dSetupLowerLimit * 10d
                );
        }

        /// <summary>
        /// The low-limit handlers use ids 254 to 261 for registers 55 to 62, with the same range,
        /// scale and unused sentinel as the high limits.
        /// </summary>
        private void btnSensor1LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S1"], Res2Str("set_low_temper"))
                , txtSensor1LowTemper.Text, "℃", 254 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[55 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor2LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S2"], Res2Str("set_low_temper"))
                , txtSensor2LowTemper.Text, "℃", 255 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[56 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor3LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S3"], Res2Str("set_low_temper"))
                , txtSensor3LowTemper.Text, "℃", 256 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[57 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor4LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S4"], Res2Str("set_low_temper"))
                , txtSensor4LowTemper.Text, "℃", 257 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[58 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor5LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            // Sensor 5's low limit is id 258, register 59, cached at recent_data[58].
            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S5"], Res2Str("set_low_temper"))
                , txtSensor5LowTemper.Text, "℃", 258
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[59 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor6LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S6"], Res2Str("set_low_temper"))
                , txtSensor6LowTemper.Text, "℃", 259 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[60 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor7LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S7"], Res2Str("set_low_temper"))
                , txtSensor7LowTemper.Text, "℃", 260 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[61 - 1] == dSetupLowerLimit * 10d
                );
        }

        private void btnSensor8LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), dSetupLowerLimit + 0.1d, dSetupUpperLimit);

            SetupControllerValue_SingleMatchedValue
                (string.Format("{0} {1}", names["S8"], Res2Str("set_low_temper"))
                , txtSensor8LowTemper.Text, "℃", 261 // 01 db 번호맞춤 
                , 10, strRange
                , dSetupLowerLimit + 0.1d, dSetupUpperLimit
                , true, dSetupLowerLimit * 10d, Res2Str("unused")
                , controller.recent_data[62 - 1] == dSetupLowerLimit * 10d
                );
        }

        // 01 보정온도값 db번호맞춤
        private void btnSensor1CalTemper_Click(object sender, RoutedEventArgs e)
        {
            // Calibration uses ids 238 to 245 for registers 39 to 46. It passes 0.1 * 100, which
            // is 10, as the scale and a fixed range of -20.0 to 20.0℃, with no unused choice.
            SetupControllerValue(string.Format("{0} {1}", names["S1"], Res2Str("temper_cal")), txtSensor1CalTemper.Text, "℃", 238, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor2CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S2"], Res2Str("temper_cal")), txtSensor2CalTemper.Text, "℃", 239, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor3CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S3"], Res2Str("temper_cal")), txtSensor3CalTemper.Text, "℃", 240, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor4CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S4"], Res2Str("temper_cal")), txtSensor4CalTemper.Text, "℃", 241, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor5CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S5"], Res2Str("temper_cal")), txtSensor5CalTemper.Text, "℃", 242, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor6CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S6"], Res2Str("temper_cal")), txtSensor6CalTemper.Text, "℃", 243, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor7CalTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(string.Format("{0} {1}", names["S7"], Res2Str("temper_cal")), txtSensor7CalTemper.Text, "℃", 244, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor8CalTemper_Click(object sender, RoutedEventArgs e)
        {
            // Sensor 8's calibration is id 245, register 46, the last of the calibration block.
            SetupControllerValue(string.Format("{0} {1}", names["S8"], Res2Str("temper_cal")), txtSensor8CalTemper.Text, "℃", 245, 0.1 * 100, string.Format("{0}:-20.0 ~ 20.0℃", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            // Each use button passes its sensor's bit in the register 38 use mask, 0x01 for sensor
            // 1 through 0x80 for sensor 8.
            UseSensor(controller, names["S1"], 0x01);
        }

        private void btnSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S2"], 0x02);
        }

        private void btnSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S3"], 0x04);
        }

        private void btnSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S4"], 0x08);
        }

        private void btnSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S5"], 0x10);
        }

        private void btnSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S6"], 0x20);
        }

        private void btnSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S7"], 0x40);
        }

        private void btnSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S8"], 0x80);
        }

        // 01 (registr=1...) db 번호맞춤
        private void UseSensor(Controller controller, string sensor_name, byte maskValue)
        {
            // 운전 중에는 명령을 보낼 수 없음
            if (controller.IsRunning == true)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running")
                    , Res2Str("ok")
                    , MessageBoxButton.OK, MessageBoxImage.Hand
                    );
                return;
            }

            // recent_data[37] is the cached register 38, and the sensor's current state is its bit
            // there. The confirmation text asks to switch the sensor the other way.
            bool bCurrentValue = (controller.recent_data[38 - 1] & maskValue) > 0;
            MessageBoxResult ret;

            if (bCurrentValue)
                ret = MessageBox.Show(sensor_name + "센서를 사용안함으로 변경하시겠습니까?", "센서 사용유무", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                ret = MessageBox.Show(sensor_name + "센서를 사용하시겠습니까?", "센서 사용유무", MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Declining leaves the register unchanged and sends nothing.
            if (ret == MessageBoxResult.No)
                return;

            bCurrentValue = !bCurrentValue;

            // The sensor's bit is cleared, then set again only when enabling. Example: with a mask
            // of 0x0F and sensor 3 (0x04), disabling gives 0x0F & 0xFB = 0x0B, and enabling from
            // 0x0B gives 0x0F. Because byMask is a byte, the AND also drops any bits above the
            // lowest eight.
            byte byMask = (byte)~maskValue;
            UInt16 nData = (UInt16)(controller.recent_data[38 - 1] & byMask);
            if (bCurrentValue) nData |= maskValue;

            string msg = string.Format("{0} 사용유무 변경 : {1}", sensor_name, bCurrentValue ? Res2Str("used") : Res2Str("unused"));
            // Id 237 is register 38 plus 199. The boolean result chooses between the applied
            // notice and the manager's last error text.
            if (SetValueForController(237, nData, msg))
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Sensing times accept 1 to 500 seconds with a scale of 1, and 0 is offered as the unused
        /// choice. The last argument is true when the cached register, here recent_data[65] for
        /// register 66 (id 265), is 0.
        /// </summary>
        private void btnHighTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue
                ("고온경보 감지시간", txtHighTemperWarningSensingTime.Text, Res2Str("sec"), 265 // 01 db 번호맞춤 
                , 1, string.Format("{0}:1~500{1}", Res2Str("range"), Res2Str("sec")), 1, 500
                , true, 0, Res2Str("unused")
                , controller.recent_data[66 - 1] == 0
                );
        }

        private void btnLowTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            // The low-temperature warning sensing time is id 266, register 67, cached at
            // recent_data[66].
            SetupControllerValue_SingleMatchedValue
                ("저온경보 감지시간", txtLowTemperWarningSensingTime.Text, Res2Str("sec"), 266 // 01 db 번호맞춤 
                , 1, string.Format("{0}:1~500{1}", Res2Str("range"), Res2Str("sec")), 1, 500
                , true, 0, Res2Str("unused")
                , controller.recent_data[67 - 1] == 0
                );
        }

        private void btnDI1SensingTime_Click(object sender, RoutedEventArgs e)
        {
            // DI1's sensing time is id 262, register 63, with the same 1 to 500 second range.
            SetupControllerValue_SingleMatchedValue
                ("DI1 감지시간", txtDI1SensingTime.Text, Res2Str("sec"), 262
                , 1, string.Format("{0}:1~500{1}", Res2Str("range"), Res2Str("sec")), 1, 500
                , true, 0, Res2Str("unused")
                , controller.recent_data[63 - 1] == 0
                );
        }

        private void btnDI2SensingTime_Click(object sender, RoutedEventArgs e)
        {
            // DI2's sensing time is id 263, register 64, cached at recent_data[63].
            SetupControllerValue_SingleMatchedValue
                ("DI2 감지시간", txtDI2SensingTime.Text, Res2Str("sec"), 263
                , 1, string.Format("{0}:1~500{1}", Res2Str("range"), Res2Str("sec")), 1, 500
                , true, 0, Res2Str("unused")
                , controller.recent_data[64 - 1] == 0
                );
        }

        private void btnPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Outage recovery is id 236, register 37, with a narrower range of 1 to 250 seconds.
            // Its unused check compares the whole cached register with 0.
            SetupControllerValue_SingleMatchedValue
                (Res2Str("outage_recovery"), txtPowerCutReturn.Text, Res2Str("sec"), 236 // 01 db 번호맞춤 
                , 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250
                , true, 0, Res2Str("unused")
                , controller.recent_data[37 - 1] == 0
                );
        }

        /// Drawing functions here
        public override void InitializeUI()
        {
            // 수치
            UpdateTextBlock(txtSensor1HighTemper, "");
            // The value text blocks are blanked until the next UpdateUI fills them from a frame.
            UpdateTextBlock(txtSensor2HighTemper, "");
            UpdateTextBlock(txtSensor3HighTemper, "");
            UpdateTextBlock(txtSensor4HighTemper, "");
            UpdateTextBlock(txtSensor5HighTemper, "");
            UpdateTextBlock(txtSensor6HighTemper, "");
            UpdateTextBlock(txtSensor7HighTemper, "");
            UpdateTextBlock(txtSensor8HighTemper, "");

            UpdateTextBlock(txtSensor1LowTemper, "");
            UpdateTextBlock(txtSensor2LowTemper, "");
            UpdateTextBlock(txtSensor3LowTemper, "");
            UpdateTextBlock(txtSensor4LowTemper, "");
            UpdateTextBlock(txtSensor5LowTemper, "");
            UpdateTextBlock(txtSensor6LowTemper, "");
            UpdateTextBlock(txtSensor7LowTemper, "");
            UpdateTextBlock(txtSensor8LowTemper, "");

            // The calibration offsets are blanked as well, although UpdateUI shows every value for
            // them without an unused case.
            UpdateTextBlock(txtSensor1CalTemper, "");
            UpdateTextBlock(txtSensor2CalTemper, "");
            UpdateTextBlock(txtSensor3CalTemper, "");
            UpdateTextBlock(txtSensor4CalTemper, "");
            UpdateTextBlock(txtSensor5CalTemper, "");
            UpdateTextBlock(txtSensor6CalTemper, "");
            UpdateTextBlock(txtSensor7CalTemper, "");
            UpdateTextBlock(txtSensor8CalTemper, "");

            UpdateTextBlock(txtSensor1Use, "");
            UpdateTextBlock(txtSensor2Use, "");
            UpdateTextBlock(txtSensor3Use, "");
            UpdateTextBlock(txtSensor4Use, "");
            UpdateTextBlock(txtSensor5Use, "");
            UpdateTextBlock(txtSensor6Use, "");
            UpdateTextBlock(txtSensor7Use, "");
            UpdateTextBlock(txtSensor8Use, "");

            UpdateTextBlock(txtHighTemperWarningSensingTime, "");
            UpdateTextBlock(txtLowTemperWarningSensingTime, "");
            UpdateTextBlock(txtDI1SensingTime, "");
            UpdateTextBlock(txtDI2SensingTime, "");


            // 상태
            SetWarningBorderColor(0x00, 0x01, bdSensor1HighTemperWarning);
            // A zero status byte makes each bit test false, so each border gets the gray brush.
            // These calls go through the same thread check as live updates.
            SetWarningBorderColor(0x00, 0x02, bdSensor2HighTemperWarning);
            SetWarningBorderColor(0x00, 0x04, bdSensor3HighTemperWarning);
            SetWarningBorderColor(0x00, 0x08, bdSensor4HighTemperWarning);
            SetWarningBorderColor(0x00, 0x10, bdSensor5HighTemperWarning);
            SetWarningBorderColor(0x00, 0x20, bdSensor6HighTemperWarning);
            SetWarningBorderColor(0x00, 0x40, bdSensor7HighTemperWarning);
            SetWarningBorderColor(0x00, 0x80, bdSensor8HighTemperWarning);

            SetWarningBorderColor(0x00, 0x01, bdSensor1LowTemperWarning);
            SetWarningBorderColor(0x00, 0x02, bdSensor2LowTemperWarning);
            SetWarningBorderColor(0x00, 0x04, bdSensor3LowTemperWarning);
            SetWarningBorderColor(0x00, 0x08, bdSensor4LowTemperWarning);
            SetWarningBorderColor(0x00, 0x10, bdSensor5LowTemperWarning);
            SetWarningBorderColor(0x00, 0x20, bdSensor6LowTemperWarning);
            SetWarningBorderColor(0x00, 0x40, bdSensor7LowTemperWarning);
            SetWarningBorderColor(0x00, 0x80, bdSensor8LowTemperWarning);

            SetWarningBorderColor(0x00, 0x01, bdSensor1Error);
            SetWarningBorderColor(0x00, 0x02, bdSensor2Error);
            SetWarningBorderColor(0x00, 0x04, bdSensor3Error);
            SetWarningBorderColor(0x00, 0x08, bdSensor4Error);
            SetWarningBorderColor(0x00, 0x10, bdSensor5Error);
            SetWarningBorderColor(0x00, 0x20, bdSensor6Error);
            SetWarningBorderColor(0x00, 0x40, bdSensor7Error);
            SetWarningBorderColor(0x00, 0x80, bdSensor8Error);

            // The DI borders reuse their live masks 0x40 and 0x80, but with a zero byte both turn
            // gray.
            SetWarningBorderColor(0x00, 0x40, bdDI1InputError);
            SetWarningBorderColor(0x00, 0x80, bdDI2InputError);


            // Titles are cleared too, but UpdateUI writes them back from names on its next frame.
            UpdateTextBlock(txtSensor1NameTitle, "");
            UpdateTextBlock(txtSensor2NameTitle, "");
            UpdateTextBlock(txtSensor3NameTitle, "");
            UpdateTextBlock(txtSensor4NameTitle, "");
            UpdateTextBlock(txtSensor5NameTitle, "");
            UpdateTextBlock(txtSensor6NameTitle, "");
            UpdateTextBlock(txtSensor7NameTitle, "");
            UpdateTextBlock(txtSensor8NameTitle, "");

            // A status byte of 0 and an index of 0 are passed to reset both DI output images
            // through SetLEDForSystem.
            SetLEDForSystem(0x00, 0x00, imgOutputDI1);
            SetLEDForSystem(0x00, 0x00, imgOutputDI2);

            UpdateTextBlock(txtPowerCutReturn, "");
        }
    }
}
