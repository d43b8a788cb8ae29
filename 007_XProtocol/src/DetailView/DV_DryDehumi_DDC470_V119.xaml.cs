/*
 * Shows one dehumidifier controller's live state and settings in a WPF detail view, and lets the
 * user change them. UpdateUI takes a raw byte frame and reads bit flags and 16-bit words at fixed
 * offsets. It turns them into text blocks, LED images, row visibility, animations and ten readings
 * for a realtime chart, which is fed through one observable collection per line. The Click
 * handlers pass a label, unit, register number, scale and bounds to base-class setup helpers, and
 * use the cached controller.recent_data to seed current values and limits. The constants line up
 * so that register R is read at frame offset (R-200)*2+4 and cached at recent_data[R-200]:
 * register 255 is read at offset 114 and recent_data[55]. InitializeUI blanks every field and LED
 * again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Common;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Util;

using XControls;

namespace XProtocol.DetailView
{
    public partial class DV_DryDehumi_DDC470_V119 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the ten chart series. Init fills them, and entry i colours the series
        /// built from rtgraph_col(i+1), so entry 0 colours the control temperature line and entry 9
        /// the inlet humidity line.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Point buffer for the first chart series (control temperature). It and rtgraph_col2 get a
        /// point on every accepted sample. Points are only appended at the end and trimmed from the
        /// front, so each list stays in time order, which the trimming loops rely on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Second series, control humidity; like the first, it gets a point on every sample that
        /// passes the duplicate-timestamp check in UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        /// <summary>
        /// Outlet temperature series; it only grows while bit 0x01 of the userItem mask from
        /// UpdateUI is set, that is, while the outlet sensor is configured as used.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        /// <summary>
        /// Outlet humidity series, gated by the same 0x01 bit as the outlet temperature series, so
        /// the two lists grow together.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        /// <summary>
        /// Series fed with the free-sensor reading (legend key "pre_temper"), gated by userItem bit
        /// 0x02.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        /// <summary>
        /// Rotor sensor series, gated by userItem bit 0x04.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;
        /// <summary>
        /// Backup sensor series (legend key "reserved_temper"), gated by userItem bit 0x08.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7 = null;
        /// <summary>
        /// Regeneration sensor series (legend key "react_temper"), gated by userItem bit 0x10.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8 = null;
        /// <summary>
        /// Inlet temperature series, gated by userItem bit 0x20 together with the inlet humidity
        /// series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9 = null;
        /// <summary>
        /// Inlet humidity series, the tenth line, gated by userItem bit 0x20.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col10 = null;

        /// <summary>
        /// Builds the view without assigning controller. The Click handlers and imgPower_MouseUp
        /// read controller or controller.recent_data, so live editing depends on the two-argument
        /// constructor.
        /// </summary>
        public DV_DryDehumi_DDC470_V119()
        {
            // InitializeComponent has to come first: Init adds line graphs to realtimePlotter and
            // reads dateAxis, both created from the XAML.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor. It binds the view to one controller object, whose recent_data cache
        /// the setup handlers read, and shows the controller's display name.
        /// </summary>
        public DV_DryDehumi_DDC470_V119(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The controller name goes into the header text block before anything else is set up.
            this.UpdateTextBlock(txtDetailController, controllerName);

            // Store the controller before Init so that it is set before any handler can run.
            this.controller = ctrl;
            // Chart setup runs last, after the XAML elements exist.
            Init();
        }
        
        /// <summary>
        /// Sets up the realtime chart. It creates the colours and the ten point lists, then wraps
        /// each list in a data source and registers it as a line. The order col1..col10 is the same
        /// order in which UpdateRealtimeGraph takes value1..value10, so changing one order without
        /// the other mislabels the lines.
        /// </summary>
        private void Init()
        {
            // Ten entries, one per series; an eleventh line would need a larger array here.
            rt_colors = new System.Windows.Media.Color[10];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(255, 255, 170);
            rt_colors[9] = Color.FromRgb(34, 119, 119);

            // The collections must exist before the AddLineGraph calls, because
            // CreateRealtimeGraphDataSource wraps the list objects themselves. Later Add and
            // RemoveAt calls on these same objects are what the chart lines show.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2d, Res2Str("temper"));
            // Control humidity line, fed by value2.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2d, Res2Str("humi"));
            // Outlet temperature line, fed by value3 only while the outlet sensor bit is set.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2d, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2d, Res2Str("outlet_humi"));
            // Line fed by value5, the free-sensor reading UpdateUI stores in c_FreeTemper.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2d, Res2Str("pre_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2d, Res2Str("rotor_temper"));
            // Backup-sensor line fed by value7 (c_ReserverTemper).
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2d, Res2Str("reserved_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2d, Res2Str("react_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2d, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2d, Res2Str("inlet_humi"));

            // Moves the chart legend to the right-hand side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Delegate shape for re-posting ShowGrid to the dispatcher thread; its parameters must
        /// match ShowGrid exactly for BeginInvoke to call it.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        /// <summary>
        /// Shows or collapses one row of current-value readings by setting its height. UpdateUI
        /// calls it for each optional sensor, so a sensor configured as unused has its row hidden
        /// on every frame.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            // CheckAccess is true only on the thread that owns the row definition. Any other
            // thread must not touch Height directly, so the call is re-posted to the row's
            // dispatcher instead.
            if (control.CheckAccess())
            {
                // Visible rows get a fixed height of 45 pixels; hidden rows get 0, which collapses
                // the row while its content stays in the tree.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // BeginInvoke is asynchronous: ShowGrid returns before the height changes, and the
                // queued call runs this same method again on the UI thread, where the CheckAccess
                // branch is taken.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// Wraps one point list for the plotter. X is the point's time, converted to the date
        /// axis's numeric scale; Y is the stored value. Init calls it once per series.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The data source keeps a reference to the list it is given, so later changes to the
            // list reach the chart.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis turns each DateTime into the axis's numeric coordinate, so points line up
            // with the time labels on the horizontal axis.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Rate holds whatever reading was stored: degrees or percent depending on the series.
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        #region Delegates
        /// <summary>
        /// Decodes one status frame into the whole view. It works section by section through fixed
        /// offsets: output bits, live readings, status and alarm bits, settings, sensor options,
        /// output functions, run-time counters, corrections and setpoints. It then posts the ten
        /// readings and the mask of enabled sensors to the chart. Most 16-bit reads pass addr_data
        /// - 1 to the converter. Most scaled values are signed tenths: a raw 235 shows as 23.5℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null frame, or an empty one below, leaves every field showing its previous value.
            if (data == null) return;
            // Only empty input is rejected here; a non-empty frame shorter than the offsets used
            // below is not caught by these checks.
            if (data.Length == 0) return;

            // Scratch buffer handed to every CalAddress converter call in this method.
            byte[] pos = new byte[2];
            short stemp = 0;
            ushort utemp = 0; 
            // Shared scaled value, reused by every block that turns tenths into a display number.
            double realV = 0.0f;
            string newV = string.Empty;

            // Byte offset into data. Each section sets it to an absolute start, then steps by 2
            // for each following 16-bit word.
            int addr_data = 0;

            // These ten readings are kept in locals so that one call at the end can send them all
            // to the chart with a single timestamp.
            double c_Temper = 0;
            double c_Humid = 0;
            double c_OutTemper = 0;
            double c_OutHumid = 0;
            double c_InTemper = 0;
            double c_InHumid = 0;
            double c_FreeTemper = 0;
            double c_RotorTemper = 0;
            double c_ReserverTemper = 0;
            double c_RegenTemper = 0;
            // Bit mask of optional sensors that are in use, built in the sensor-option section:
            // 0x01 outlet, 0x02 free, 0x04 rotor, 0x08 backup, 0x10 regeneration, 0x20 inlet.
            // UpdateRealtimeGraphCall uses it to decide which series get a point.
            byte userItem = 0;

            #region 구독(출력/경보/카운터/센서) # VS 

            // Offset 18 holds the first digital-output byte; each SetLEDForSystem call tests one
            // mask bit of it for one output LED.
            addr_data = 18;
            SetLEDForSystem(data[addr_data], 0x01, imgOutputMainFan);
            SetLEDForSystem(data[addr_data], 0x02, imgOutputProcessingFan);
            SetLEDForSystem(data[addr_data], 0x04, imgOutputRegenFan);
            SetLEDForSystem(data[addr_data], 0x08, imgOutputGearMotor);
            SetLEDForSystem(data[addr_data], 0x10, imgOutputSV1);
            SetLEDForSystem(data[addr_data], 0x20, imgOutputComp1);
            SetLEDForSystem(data[addr_data], 0x40, imgOutputSV2);
            SetLEDForSystem(data[addr_data], 0x80, imgOutputComp2);

            // Animation
            if ((data[addr_data] & 0x01) > 0) this.UpdateAnimation(this.ani, "SAFan", true); else this.UpdateAnimation(this.ani, "SAFan", false);
            // Like SAFan, these animations on ani are switched by name from the same output byte.
            // Bit 0x02 drives ProcessingFan, and 0x08, the bit that lights the gear-motor LED,
            // drives RotorFan.
            if ((data[addr_data] & 0x02) > 0) this.UpdateAnimation(this.ani, "ProcessingFan", true); else this.UpdateAnimation(this.ani, "ProcessingFan", false);
            if ((data[addr_data] & 0x08) > 0) this.UpdateAnimation(this.ani, "RotorFan", true); else this.UpdateAnimation(this.ani, "RotorFan", false);
            // One compressor animation covers both compressors: it runs if either bit 0x20 (Comp1)
            // or 0x80 (Comp2) is set, and stops only when both are clear.
            if (((data[addr_data] & 0x20) > 0) || ((data[addr_data] & 0x80) > 0)) ani.CompON(true); else ani.CompON(false);

            // Step to offset 20, the next output byte: free compressors, reheat heaters and the
            // first two regeneration heaters.
            addr_data += 2;
            SetLEDForSystem(data[addr_data], 0x01, imgOutputFreeComp1);
            SetLEDForSystem(data[addr_data], 0x02, imgOutputFreeComp2);
            SetLEDForSystem(data[addr_data], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[addr_data], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[addr_data], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[addr_data], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[addr_data], 0x40, imgOutputRegenHeater1);
            SetLEDForSystem(data[addr_data], 0x80, imgOutputRegenHeater2);

            // Animation
            if (((data[addr_data] & 0x01) > 0) || ((data[addr_data] & 0x02) > 0)) ani.PreCompON(true); else ani.PreCompON(false);
            // The single heater animation runs while any of the four reheat bits 0x04, 0x08, 0x10
            // or 0x20 is set.
            if (((data[addr_data] & 0x04) > 0) || ((data[addr_data] & 0x08) > 0) || ((data[addr_data] & 0x10) > 0) || ((data[addr_data] & 0x20) > 0)) ani.HeaterON(true); else ani.HeaterON(false);
            // The regeneration heater animation reads ahead to data[addr_data + 2], offset 22.
            // That byte holds regeneration heaters 3 and 4 in bits 0x01 and 0x02, so all four
            // heaters feed one animation even though they span two bytes.
            if (((data[addr_data] & 0x40) > 0) || ((data[addr_data] & 0x80) > 0) ||((data[addr_data + 2] & 0x01) > 0) || ((data[addr_data + 2] & 0x02) > 0)) ani.RegenHeaterON(true); else ani.RegenHeaterON(false);

            // Offset 22: the last output byte, with regeneration heaters 3 and 4 and the
            // dehumidifier output in the low three bits.
            addr_data += 2;
            SetLEDForSystem(data[addr_data], 0x01, imgOutputRegenHeater3);
            SetLEDForSystem(data[addr_data], 0x02, imgOutputRegenHeater4);
            SetLEDForSystem(data[addr_data], 0x04, imgOutputDehumi);
            #endregion

            #region 구독(카운터) # VS 
            // Live readings start at offset 30. Each is read as a signed 16-bit word in tenths: a
            // raw 235 becomes 23.5℃, and a raw -50 becomes -5.0℃, because the word is signed.
            addr_data = 30;
            // The converter is given addr_data - 1, so this word starts at offset 29.
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // c_Temper also becomes the first chart value.
            c_Temper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_Temper);
            UpdateTextBlock(curTemper, newV);

            addr_data += 2;
            // Control humidity uses the same signed-tenths format with a percent sign: a raw 455
            // shows as 45.5%.
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            c_Humid = stemp * 0.1;
            newV = string.Format("{0:F1}%", c_Humid);
            UpdateTextBlock(curHumid, newV);

            addr_data += 2;
            // The four analog output levels at offsets 34 to 40 are unsigned and unscaled: a raw
            // 75 shows as "75%".
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtAO1, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtAO2, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtAO3, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtAO4, newV);

            // Jump to offset 44 for the optional temperature sensors: free, rotor, backup and
            // regeneration. All are signed tenths in ℃.
            addr_data = 44;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Stored for chart series 5 as well as displayed.
            c_FreeTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_FreeTemper);
            UpdateTextBlock(curFreeSensor, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Stored for chart series 6.
            c_RotorTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_RotorTemper);
            UpdateTextBlock(curRotorSensor, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Stored for chart series 7; the text block for this value is curBackupSensor.
            c_ReserverTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_ReserverTemper);
            UpdateTextBlock(curBackupSensor, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Stored for chart series 8.
            c_RegenTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_RegenTemper);
            UpdateTextBlock(curRegenSensor, newV);

            // Offset 64 starts the outlet and inlet temperature and humidity pairs, read in that
            // order.
            addr_data = 64;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Outlet temperature, later chart series 3.
            c_OutTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_OutTemper);
            UpdateTextBlock(curOutletTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Outlet humidity, chart series 4, signed tenths shown with %.
            c_OutHumid = stemp * 0.1;
            newV = string.Format("{0:F1}%", c_OutHumid);
            UpdateTextBlock(curOutletHumid, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Inlet temperature, chart series 9.
            c_InTemper = stemp * 0.1;
            newV = string.Format("{0:F1}℃", c_InTemper);
            UpdateTextBlock(curInletTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            // Inlet humidity, chart series 10.
            c_InHumid = stemp * 0.1;
            newV = string.Format("{0:F1}%", c_InHumid);
            UpdateTextBlock(curInletHumid, newV);
            #endregion

            #region 구독(스위치/출력/경보) # VS 
            // Offset 106 holds the run/mode status word, register 251 by the file's mapping, the
            // same one imgPower_MouseUp reads at recent_data[51]. Bit 0x01 is the run state shown
            // on the power image; the next bits light the mode LEDs.
            addr_data = 106;
            SetImagePowerButton(imgPower, data[addr_data], 0x01);
            SetLEDForSystem(data[addr_data], 0x02, imgSystemCooling);
            SetLEDForSystem(data[addr_data], 0x04, imgSystemHeating);
            SetLEDForSystem(data[addr_data], 0x08, imgSystemFreeCooling);
            SetLEDForSystem(data[addr_data], 0x10, imgSystemDehumi);
            SetLEDForSystem(data[addr_data], 0x20, imgSystemSchedule);
            // The regeneration-heating mode sits in bit 0x02 of data[addr_data - 1], the other
            // byte of this status word, not in the byte tested above.
            SetLEDForSystem(data[addr_data - 1], 0x02, imgSystemRegenHeating);

            // Offset 108 starts the alarm words. data[108] holds the equipment alarms, and
            // data[107] holds the heater, leak, filter and limit alarms.
            addr_data += 2;

            // SetLEDForWarning is the alarm-LED counterpart of SetLEDForSystem; each call tests
            // one mask bit of the given byte.
            SetLEDForWarning(data[addr_data], 0x01, imgWarnMainFan);
            SetLEDForWarning(data[addr_data], 0x02, imgWarnProcessingFan);
            SetLEDForWarning(data[addr_data], 0x04, imgWarnRegenFan);
            SetLEDForWarning(data[addr_data], 0x08, imgWarnGearMotor);
            SetLEDForWarning(data[addr_data], 0x10, imgWarnComp1);
            SetLEDForWarning(data[addr_data], 0x20, imgWarnComp2);
            SetLEDForWarning(data[addr_data], 0x40, imgWarnFreeComp1);
            SetLEDForWarning(data[addr_data], 0x80, imgWarnFreeComp2);
            // The same masks 0x01 to 0x80 are reused on the other byte of the word, so these eight
            // LEDs are independent of the eight above.
            SetLEDForWarning(data[addr_data - 1], 0x01, imgWarnReheatHeater);
            SetLEDForWarning(data[addr_data - 1], 0x02, imgWarnRegenHeater);
            SetLEDForWarning(data[addr_data - 1], 0x04, imgWarnWaterLeak);
            SetLEDForWarning(data[addr_data - 1], 0x08, imgWarnFilter);
            SetLEDForWarning(data[addr_data - 1], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[addr_data - 1], 0x20, imgWarnHIghTemper);
            SetLEDForWarning(data[addr_data - 1], 0x40, imgWarnLowHumid);
            SetLEDForWarning(data[addr_data - 1], 0x80, imgWarnHighHumid);

            // Offset 110: sensor-fault bits, one per sensor, in the same bit order as the sensor
            // options in the userItem mask.
            addr_data += 2;
            SetLEDForWarning(data[addr_data], 0x01, imgWarnControlTemperSensor);
            SetLEDForWarning(data[addr_data], 0x02, imgWarnControlHumidSensor);
            SetLEDForWarning(data[addr_data], 0x04, imgWarnOutletTemperSensor);
            SetLEDForWarning(data[addr_data], 0x08, imgWarnOutletHumidSensor);
            SetLEDForWarning(data[addr_data], 0x10, imgWarnFreeSensor);
            SetLEDForWarning(data[addr_data], 0x20, imgWarnRotorSensor);
            SetLEDForWarning(data[addr_data], 0x40, imgWarnBackupSensor);
            SetLEDForWarning(data[addr_data], 0x80, imgWarnRegenSensor);
            // Regeneration overheating is the only flag taken from the other byte, offset 109, of
            // this word.
            SetLEDForWarning(data[addr_data - 1], 0x01, imgWarnRegenOverHeat); // 단기경보값 : 새하네터 과열경보
            #endregion

            #region 구독(입력에 대한 설정) # VS 
            // Offset 114 starts the delay settings, registers 255 to 262 by the file's mapping. A
            // raw 0 shows the localized "unused" text; any other value is seconds, e.g. raw 30
            // shows as 30 followed by the "sec" text.
            addr_data = 114;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Power-return delay, the value btnSetupPowerReturn_Click edits as register 255.
            this.UpdateTextBlock(txtSetupPowerReturn, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Stop delay, register 256.
            UpdateTextBlock(txtSetupStopDelay, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Solenoid-valve delay, register 257.
            UpdateTextBlock(txtSetupSVDelay, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Compressor delay, register 258.
            UpdateTextBlock(txtSetupCompDelay, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Heating delay, register 259.
            UpdateTextBlock(txtSetupHeatingDelay, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Pump-down time, register 260.
            UpdateTextBlock(txtSetupPumpDownTime, newV);

            // The word at offset 126 (register 261) is skipped and not shown.
            addr_data += 2;

            // Offset 128, register 262: the processing-fan delay, edited by
            // btnSetupProcessingFanDelay_Click.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupProcessingFanDelay, newV);

            // Offset 134 starts the staging modes, registers 265 to 268. For the compressors, 0 is
            // unused, 1 and 2 are step counts, 3 is direct proportional and 4 is inverse
            // proportional.
            addr_data = 134;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else if (utemp < 3) newV = utemp.ToString() + Res2Str("step");
            else if (utemp == 3) newV = Res2Str("direct_prop");
            else if (utemp == 4) newV = Res2Str("inverse_prop");
            // A raw value above 4 matches no branch, so newV keeps the text from the previous
            // field and that text is shown here.
            UpdateTextBlock(txtSetupCompStep, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else if (utemp < 3) newV = utemp.ToString() + Res2Str("step");
            else if (utemp == 3) newV = Res2Str("direct_prop");
            else if (utemp == 4) newV = Res2Str("inverse_prop");
            // Same decoding and same out-of-range behaviour for the pre-compressor stage, register
            // 266.
            UpdateTextBlock(txtSetupPreCompStep, newV);

            // Heaters have four step counts, so the proportional codes shift to 5 (direct) and 6
            // (inverse); values 1 to 4 show as the count followed by the "step" text.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else if (utemp < 5) newV = utemp.ToString() + Res2Str("step");
            else if (utemp == 5) newV = Res2Str("direct_prop");
            else if (utemp == 6) newV = Res2Str("inverse_prop");
            // Reheat heater staging, register 267; a raw value above 6 leaves the previous field's
            // text in newV.
            UpdateTextBlock(txtSetupReheatHeaterStep, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else if (utemp < 5) newV = utemp.ToString() + Res2Str("step");
            else if (utemp == 5) newV = Res2Str("direct_prop");
            else if (utemp == 6) newV = Res2Str("inverse_prop");
            // Regeneration heater staging, register 268, decoded the same way.
            UpdateTextBlock(txtSetupRegenHeaterStep, newV);

            // Offsets 142 to 148 (registers 269 to 272) hold alternation modes: 0 is sequential
            // and 1 is by run time. Any other value leaves newV unchanged.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("sequencial");
            else if (utemp == 1) newV = Res2Str("runtime");
            // Compressor alternation, register 269.
            UpdateTextBlock(txtSetupCompAlternation, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("sequencial");
            else if (utemp == 1) newV = Res2Str("runtime");
            // Pre-compressor alternation, register 270.
            UpdateTextBlock(txtSetupPreCompAlternation, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("sequencial");
            else if (utemp == 1) newV = Res2Str("runtime");
            // Reheat alternation, register 271.
            UpdateTextBlock(txtSetupReheatAlternation, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("sequencial");
            else if (utemp == 1) newV = Res2Str("runtime");
            // Regeneration heater alternation, register 272.
            UpdateTextBlock(txtSetupRegenHeaterAlternation, newV);

            // Dehumidification method, register 273, codes 0 to 3 in the same order as the list
            // built in btnSetupDehumiType_Click.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else if (utemp == 1) newV = Res2Str("cooling_defrost");
            else if (utemp == 2) newV = Res2Str("heating_defrost");
            else if (utemp == 3) newV = Res2Str("rotor_dehumi");
            UpdateTextBlock(txtSetupDehumiType, newV);

            // Digital output 14 function, register 274: 0 heater and 1 humidifier.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("heater");
            else if (utemp == 1) newV = Res2Str("humidify");
            UpdateTextBlock(txtSetupDO14, newV);


            // Offset 214 starts the alarm delay times, registers 305 to 319. Each uses the same 0
            // means "unused", otherwise seconds, rule as the delays above.
            addr_data = 214;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Remote alarm delay, register 305.
            UpdateTextBlock(txtSetupRemoteAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Filter alarm delay, register 306.
            UpdateTextBlock(txtSetupFilterAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Main fan alarm delay, register 307.
            UpdateTextBlock(txtSetupMainFanAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupProcessingFanAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Regeneration fan alarm delay, register 309.
            UpdateTextBlock(txtSetupRegenFanAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupGearMotorAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Compressor 1 alarm delay, register 311.
            UpdateTextBlock(txtSetupComp1Alarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Alarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Pre-compressor 1 alarm delay, register 313.
            UpdateTextBlock(txtSetupPreComp1Alarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPreComp2Alarm, newV);


            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Reheat heater alarm delay, register 315.
            UpdateTextBlock(txtSetupReheatHeaterAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRegenHeaterAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Water leak alarm delay, register 317.
            UpdateTextBlock(txtSetupWaterLeakAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonAlarm, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            // Humidifier alarm delay, register 319, the last word of this run at offset 242.
            UpdateTextBlock(txtSetupHumiAlarm, newV);

            // Offset 250 starts the limit alarms, registers 323 to 326. They are signed tenths,
            // but a raw 0 still means "unused", so a limit of exactly 0.0 cannot be shown.
            addr_data = 250;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            if (stemp == 0) newV = Res2Str("unused");
            else
            {
                // Only non-zero values are scaled: a raw 325 shows as 32.5℃.
                realV = stemp * 0.1;
                newV = string.Format("{0:F1}℃", realV);
            }

            UpdateTextBlock(txtSetupHighTempAlarm, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            if (stemp == 0) newV = Res2Str("unused");
            else
            {
                realV = stemp * 0.1;
                newV = string.Format("{0:F1}℃", realV);
            }
            // Low temperature alarm, register 324.
            UpdateTextBlock(txtSetupLowTempAlarm, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            if (stemp == 0) newV = Res2Str("unused");
            else
            {
                realV = stemp * 0.1;
                // Humidity limits use % instead of ℃, with the same tenths scaling.
                newV = string.Format("{0:F1}%", realV);
            }
            UpdateTextBlock(txtSetupHighHumidAlarm, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            if (stemp == 0) newV = Res2Str("unused");
            else
            {
                realV = stemp * 0.1;
                newV = string.Format("{0:F1}%", realV);
            }
            // Low humidity alarm, register 326.
            UpdateTextBlock(txtSetuplowHumidAlarm, newV);
            #endregion

            #region 구독(기타설정) # VS 
            // Offset 268 starts the sensor options, registers 332 to 339. A 0 or 1 in each word
            // both sets the text and shows or hides that sensor's live-value row. A 1 also adds
            // the sensor's bit to userItem, which controls charting. Any other value changes
            // neither the text nor the row.
            addr_data = 268;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                // Outlet row hidden while the outlet sensor is unused, so its live readings are
                // not shown.
                ShowGrid(rdefOutlet, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefOutlet, true);
                // Bit 0x01 lets outlet temperature and humidity (chart series 3 and 4) receive
                // points.
                userItem |= 0x01;
            }
            UpdateTextBlock(txtSetupOutletSensor, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                // Free sensor row collapsed when unused.
                ShowGrid(rdefFree, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefFree, true);
                // Bit 0x02 gates chart series 5.
                userItem |= 0x02;
            }
            UpdateTextBlock(txtSetupFreeSensor, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                // Rotor sensor row collapsed when unused.
                ShowGrid(rdefRotor, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefRotor, true);
                // Bit 0x04 gates chart series 6.
                userItem |= 0x04;
            }
            UpdateTextBlock(txtSetupRotorSensor, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                // Backup sensor row collapsed when unused.
                ShowGrid(rdefBackup, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefBackup, true);
                // Bit 0x08 gates chart series 7.
                userItem |= 0x08;
            }
            UpdateTextBlock(txtSetupBackupSensor, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                // Regeneration sensor row collapsed when unused.
                ShowGrid(rdefRegen, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefRegen, true);
                // Bit 0x10 gates chart series 8.
                userItem |= 0x10;
            }
            UpdateTextBlock(txtSetupRegenSensor, newV);

            // Register 337 does not enable a sensor. It chooses how the outlet sensor is labelled,
            // both in this setting's text and in the outlet row caption txtCurOutletCaption.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("outlet_temper_sensor");
                // With 0 the outlet row is captioned as an outlet temperature/humidity pair.
                UpdateTextBlock(txtCurOutletCaption, Res2Str("outlet_temper_humi"));
            }
            else if (utemp == 1)
            {
                newV = Res2Str("mix_sensor");
                // With 1 the same row is captioned as a mixed sensor; the readings it shows come
                // from the same offsets either way.
                UpdateTextBlock(txtCurOutletCaption, Res2Str("mix_th"));
            }
            UpdateTextBlock(txtSetupChangeSensorName, newV);

            // Inlet sensor option, register 338, the last one that adds a bit to userItem.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("unused");
                ShowGrid(rdefInlet, false);
            }
            else if (utemp == 1)
            {
                newV = Res2Str("used");
                ShowGrid(rdefInlet, true);
                // Bit 0x20 gates chart series 9 and 10 together.
                userItem |= 0x20;
            }
            UpdateTextBlock(txtSetupInletSensor, newV);

            // Geared motor mode, register 339: 0 manual and 1 automatic.
            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            if (utemp == 0)
            {
                newV = Res2Str("manual");
            }
            else if (utemp == 1)
            {
                newV = Res2Str("auto");
            }
            UpdateTextBlock(txtSetupGearedMotor, newV);
 
            // Offset 292 starts the function assignment of the four analog outputs, registers 344
            // to 347. Codes 0 to 11 follow the same order as the lists built in the
            // btnSetupAO*Output_Click handlers, so the two places must change together.
            addr_data = 292;
           // dac출력
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1); // AO1
            if (utemp == 0) newV = Res2Str("cooling");
            else if (utemp == 1) newV = Res2Str("heating");
            else if (utemp == 2) newV = Res2Str("pre_cooling");
            else if (utemp == 3) newV = Res2Str("pre_heating");
            else if (utemp == 4) newV = Res2Str("react_heating");
            else if (utemp == 5) newV = Res2Str("damper1");
            else if (utemp == 6) newV = Res2Str("damper2");
            else if (utemp == 7) newV = Res2Str("damper3");
            else if (utemp == 8) newV = Res2Str("damper4");
            else if (utemp == 9) newV = Res2Str("temper");
            else if (utemp == 10) newV = Res2Str("humi");
            else if (utemp == 11) newV = Res2Str("humidify");
            // A code above 11 leaves newV holding the previous field's text.
            UpdateTextBlock(txtSetupAO1Output, newV);

            addr_data += 2;
            // AO2 assignment, register 345, decoded with the same table.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1); // AO2
            if (utemp == 0) newV = Res2Str("cooling");
            else if (utemp == 1) newV = Res2Str("heating");
            else if (utemp == 2) newV = Res2Str("pre_cooling");
            else if (utemp == 3) newV = Res2Str("pre_heating");
            else if (utemp == 4) newV = Res2Str("react_heating");
            else if (utemp == 5) newV = Res2Str("damper1");
            else if (utemp == 6) newV = Res2Str("damper2");
            else if (utemp == 7) newV = Res2Str("damper3");
            else if (utemp == 8) newV = Res2Str("damper4");
            else if (utemp == 9) newV = Res2Str("temper");
            else if (utemp == 10) newV = Res2Str("humi");
            else if (utemp == 11) newV = Res2Str("humidify");
            UpdateTextBlock(txtSetupAO2Output, newV);

            addr_data += 2;
            // AO3 assignment, register 346.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1); // AO3
            if (utemp == 0) newV = Res2Str("cooling");
            else if (utemp == 1) newV = Res2Str("heating");
            else if (utemp == 2) newV = Res2Str("pre_cooling");
            else if (utemp == 3) newV = Res2Str("pre_heating");
            else if (utemp == 4) newV = Res2Str("react_heating");
            else if (utemp == 5) newV = Res2Str("damper1");
            else if (utemp == 6) newV = Res2Str("damper2");
            else if (utemp == 7) newV = Res2Str("damper3");
            else if (utemp == 8) newV = Res2Str("damper4");
            else if (utemp == 9) newV = Res2Str("temper");
            else if (utemp == 10) newV = Res2Str("humi");
            else if (utemp == 11) newV = Res2Str("humidify");
            UpdateTextBlock(txtSetupAO3Output, newV);

            addr_data += 2;
            // AO4 assignment, register 347.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1); // AO4
            if (utemp == 0) newV = Res2Str("cooling");
            else if (utemp == 1) newV = Res2Str("heating");
            else if (utemp == 2) newV = Res2Str("pre_cooling");
            else if (utemp == 3) newV = Res2Str("pre_heating");
            else if (utemp == 4) newV = Res2Str("react_heating");
            else if (utemp == 5) newV = Res2Str("damper1");
            else if (utemp == 6) newV = Res2Str("damper2");
            else if (utemp == 7) newV = Res2Str("damper3");
            else if (utemp == 8) newV = Res2Str("damper4");
            else if (utemp == 9) newV = Res2Str("temper");
            else if (utemp == 10) newV = Res2Str("humi");
            else if (utemp == 11) newV = Res2Str("humidify");
            UpdateTextBlock(txtSetupAO4Output, newV);

            addr_data += 2;
            // Offsets 300 to 306 (registers 348 to 351) are the analog output corrections. They
            // are signed whole percents with no scaling, so a raw -5 shows as "-5%".
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1); // AO1(보정)
            newV = stemp.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1); // AO2(보정)
            newV = stemp.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1); // AO3(보정)
            newV = stemp.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1); // AO4(보정)
            newV = stemp.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, newV);


            // Offsets 308 to 340 (registers 352 to 368) are accumulated run times in hours, one
            // word per output in the same order as the output LEDs. They are read as signed 16-bit
            // values, so a raw word above 32767 displays as a negative number.
            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // MainFan Time
            UpdateTextBlock(txtMainFanAccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // ProcessFan Time
            UpdateTextBlock(txtProcessingFanAccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // RegenFan Time
            UpdateTextBlock(txtRegenFanAccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // GearMotor Time
            UpdateTextBlock(txtGearMotorAccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Comp1 Time
            UpdateTextBlock(txtComp1AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Comp2 Time
            UpdateTextBlock(txtComp2AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // PreComp1 Time
            UpdateTextBlock(txtPreComp1AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // PreComp2 Time
            UpdateTextBlock(txtPreComp2AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Heater1 Time
            UpdateTextBlock(txtHeater1AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Heater2 Time
            UpdateTextBlock(txtHeater2AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Heater3 Time
            UpdateTextBlock(txtHeater3AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Heater4 Time
            UpdateTextBlock(txtHeater4AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // RegenHeater1 Time
            UpdateTextBlock(txtRegenHeater1AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // RegenHeater2 Time
            UpdateTextBlock(txtRegenHeater2AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // RegenHeater3 Time
            UpdateTextBlock(txtRegenHeater3AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // RegenHeater4 Time
            UpdateTextBlock(txtRegenHeater4AccumTime, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            newV = stemp.ToString() + Res2Str("hours"); // Dehumi Time
            // Last run-time counter, dehumidifier output, at offset 340; the three words after it
            // are not displayed.
            UpdateTextBlock(txtDehumiAccumTime, newV);

            // Offset 348 starts the sensor corrections, registers 372 to 381. They are signed
            // tenths that can be negative: a raw -15 shows as -1.5℃.
            addr_data = 348;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 제어온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Control temperature correction, register 372.
            UpdateTextBlock(txtSetupControlTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 제어습도 보정
            newV = string.Format("{0:F1}%", realV);
            UpdateTextBlock(txtSetupControlHumidCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 오후온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Outlet temperature correction, register 374.
            UpdateTextBlock(txtSetupOutletTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 오후습도 보정
            newV = string.Format("{0:F1}%", realV);
            UpdateTextBlock(txtSetupOutletHumidCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // FREE온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Free-sensor temperature correction, register 376.
            UpdateTextBlock(txtSetupFreeTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 로터온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Rotor temperature correction, register 377.
            UpdateTextBlock(txtSetupRotorTempeCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 예약온도 보정
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupBackupTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 재생온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Regeneration temperature correction, register 379.
            UpdateTextBlock(txtSetupRegenTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 공급온도 보정
            newV = string.Format("{0:F1}℃", realV);
            // Inlet temperature correction, register 380.
            UpdateTextBlock(txtSetupInletTempCorrection, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 공급습도 보정
            newV = string.Format("{0:F1}%", realV);
            // Inlet humidity correction, register 381.
            UpdateTextBlock(txtSetupInletHumidCorrection, newV);


            // Offset 372 starts the operating setpoints and deviations, registers 384 to 397, all
            // signed tenths. The factor 10 the setup handlers pass for these registers is the
            // inverse of the 0.1 used here.
            addr_data = 372;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 설정 온도
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 설정 습도
            newV = string.Format("{0:F1}%", realV);
            // Humidity setpoint, register 385.
            UpdateTextBlock(txtSetupHumid, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 냉방편차
            newV = string.Format("{0:F1}℃", realV);
            // Cooling deviation, register 386.
            UpdateTextBlock(txtSetupCoolingDeviation, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 난방편차
            newV = string.Format("{0:F1}℃", realV);
            // Heating deviation, register 387.
            UpdateTextBlock(txtSetupHeatingDeviation, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 제습편차
            newV = string.Format("{0:F1}%", realV);
            // Dehumidifying deviation, register 388.
            UpdateTextBlock(txtSetupDehumidifyDeviation, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 재생온도
            newV = string.Format("{0:F1}℃", realV);
            // Regeneration temperature setpoint, register 389.
            UpdateTextBlock(txtSetupRegenTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 재생편차 
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupRegenDev, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // FREE냉방온도 
            newV = string.Format("{0:F1}℃", realV);
            // Free cooling temperature, register 391.
            UpdateTextBlock(txtSetupFreeCoolerTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // FREE냉방편차
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupFreeCoolingDev, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 로터재생온도
            newV = string.Format("{0:F1}℃", realV);
            // Rotor regeneration (purge) temperature, register 393.
            UpdateTextBlock(txtSetupRegenPurgeTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 로터재생편차 
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupRegenPurgeDev, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 재생과열온도
            newV = string.Format("{0:F1}℃", realV);
            // Regeneration overheat temperature, register 395.
            UpdateTextBlock(txtSetupRegenOverHeatTemper, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // FREE가열편차
            newV = string.Format("{0:F1}℃", realV);
            UpdateTextBlock(txtSetupFreeHeatingDev, newV);

            addr_data += 2;
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data - 1);
            realV = stemp * 0.1; // 가습편차
            newV = string.Format("{0:F1}%", realV);
            // Humidifying deviation, register 397, at offset 398.
            UpdateTextBlock(txtSetupHumidifyDeviation, newV);

            // Steps 4 bytes to offset 402 (register 399), skipping the word at offset 400
            // (register 398). That word is the sleep-mode flag, read later by register number.
            addr_data += 2+2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            // Damper positions, registers 399 to 402, are unsigned whole percents.
            UpdateTextBlock(txtSetupDamper1, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtSetupDamper2, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtSetupDamper3, newV);

            addr_data += 2;
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data - 1);
            newV = utemp.ToString() + "%";
            UpdateTextBlock(txtSetupDamper4, newV);

            // From here on, positions come from mGetConverterAddressPos, which maps a register
            // number to an offset. Its result is passed to the converter as is, with no - 1
            // adjustment, unlike the hand-computed offsets above.
            addr_data = Util.CalAddress.mGetConverterAddressPos(301);
            // Register 301: the lower temperature limit, the one btnSetupTemperLower_Click edits.
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data); // 저온상한
            newV = string.Format("{0:F1}℃", stemp * 0.1);
            UpdateTextBlock(txtSetupTemperLower, newV);
            
            addr_data = Util.CalAddress.mGetConverterAddressPos(302); // 고온상한
            // Register 302: the upper temperature limit; btnSetupTemperUpper_Click uses the cached
            // lower limit as its minimum.
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data);
            newV = string.Format("{0:F1}℃", stemp * 0.1);
            UpdateTextBlock(txtSetupTemperUpper, newV);

            addr_data = Util.CalAddress.mGetConverterAddressPos(328); // 저습상한
            // Register 328, the humidity counterpart, shown as signed tenths with %.
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data);
            newV = string.Format("{0:F1}%", stemp * 0.1);
            UpdateTextBlock(txtSetupHumiLower, newV);
            
            addr_data = Util.CalAddress.mGetConverterAddressPos(329); //고습상한
            stemp = Util.CalAddress.mGetConverterByteToInt16(data, pos, addr_data);
            newV = string.Format("{0:F1}%", stemp * 0.1);
            UpdateTextBlock(txtSetupHumiUpper, newV);



            // Sleep mode is bit 0x40 of the run/mode status word, register 251, which also holds
            // the run bit shown on the power image.
            addr_data = Util.CalAddress.mGetConverterAddressPos(251);            
            SetLEDForSystem(data[addr_data], 0x40, imgSystemSleepMode); // 수면모드


            addr_data = Util.CalAddress.mGetConverterAddressPos(275);
            // Sleep-mode humidity, register 275, is read unsigned but scaled by 0.1: a raw 450
            // shows as 45.0%.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data);
            newV = string.Format("{0:F1}%", utemp * 0.1);
            UpdateTextBlock(txtSetupSleepModeHumi, newV);

            addr_data = Util.CalAddress.mGetConverterAddressPos(276);
            // Sleep-mode deviation, register 276, scaled the same way.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data);
            newV = string.Format("{0:F1}%", utemp * 0.1);
            UpdateTextBlock(txtSetupSleepModeDev, newV);

            addr_data = Util.CalAddress.mGetConverterAddressPos(398); // 사용
            // Register 398 is a plain used/unused flag: any non-zero value shows as used.
            utemp = Util.CalAddress.mGetConverterByteToUInt16(data, pos, addr_data);
            if (utemp == 0) newV = Res2Str("unused");
            else newV = Res2Str("used");
            UpdateTextBlock(txtSetupSleepMode, newV);

            // addr_data is still advanced here, but the read below is addressed by register number
            // through mGetConverterAddrToUInt16, so the running offset is not what it uses.
            addr_data += 2;
            // Register 403: rotor sensor alarm delay in minutes; 0 shows as unused.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 403); // 로타센서경보
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupRotorSensoralarm, newV);

            addr_data += 2;
            // Register 404: regeneration sensor alarm delay, also in minutes.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 404); // 재생센서경보
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupReactSensoralarm, newV);

            addr_data += 2;
            // Register 405: damper delay, in seconds rather than minutes.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 405); // 예열댐퍼동작지연
            if (utemp == 0) newV = Res2Str("unused");
            else newV = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDemperDelay, newV);


            #endregion

            // 실시간 그래프에 정보 추가
            UpdateRealtimeGraph(c_Temper, c_Humid, c_OutTemper, c_OutHumid, c_FreeTemper,
                c_RotorTemper, c_ReserverTemper, c_RegenTemper, c_InTemper, c_InHumid, userItem);
        }

        /// <summary>
        /// Delegate for re-posting the row-height change to the dispatcher; its parameters match
        /// ShowTHCurrentInCurValuesPanelCall.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Same show/collapse behaviour as ShowGrid, but the UI-thread work is split into a
        /// separate method, so the re-posted call goes straight to it instead of back through the
        /// access check.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // On the owning thread the change runs immediately; from any other thread it is queued
            // with BeginInvoke and runs later.
            if(rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Does the height change itself and must run on the row's UI thread: 45 pixels when shown,
        /// 0 when collapsed.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        #endregion

        #region 실시간 그래프(1G 단위) 
        /// <summary>
        /// Parameter list of UpdateRealtimeGraphCall, used to queue it on the plotter's dispatcher:
        /// ten readings in series order, then the userItem mask.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem);
        /// <summary>
        /// Hands one sample to the UI thread. Unlike ShowGrid, it queues through BeginInvoke
        /// without first checking CheckAccess, so the chart is updated asynchronously even when
        /// called on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            // The boxed argument array must list the values in the delegate's parameter order,
            // since BeginInvoke matches them by position.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6 , value7, value8, value9, value10, userItem});
        }

        /// <summary>
        /// Adds one sample to the chart on the UI thread. It first drops points older than the
        /// window from the front of each of the ten lists. It then adds new points only if the
        /// sample is newer than the last control-temperature point, adding to the optional series
        /// only when their userItem bit is set. Any exception is logged and the sample is lost.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            // One timestamp shared by every series added in this call, so the lines' points line
            // up on the time axis.
            DateTime dt = DateTime.Now;
            try
            {
                // Removes points from the front of series 1 while they are older than the window.
                // Because the list is in time order, it stops at the first point still inside it;
                // on an empty list it ends at once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col1[0];
                        // The window is RealtimeGraphWidth * 60 seconds, so the setting is taken
                        // in minutes: a width of 10 keeps the last 600 seconds. DateTime.Now is
                        // read again on each pass rather than using dt.
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) //너무과거기록
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Same trimming for control humidity.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col2[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Outlet temperature trimming. Trimming runs even when the outlet sensor is off,
                // so old points of a disabled sensor age out instead of staying on screen.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col3[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Outlet humidity trimming, same rule.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col4[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }
 
                // Free-sensor series trimming.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col5[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Rotor series trimming.
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col6[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Backup series trimming.
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col7[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Regeneration series trimming.
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col8[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Inlet temperature trimming.
                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col9[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Inlet humidity trimming, the last of the ten identical loops; a new series needs
                // its own loop like these.
                while (true)
                {
                    if (rtgraph_col10.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col10[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col10.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // Only series 1 is checked for a duplicate or earlier timestamp. If the newest
                // point there is at or after dt, the whole sample is dropped, so two samples
                // queued in the same clock tick do not both add points.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = (rtgraph_col1[rtgraph_col1.Count - 1]);
                    // The early return exits inside the try, before any series is touched, so all
                    // ten lists stay consistent for this sample.
                    if (dt <= ri.Date) return;
                }
                // Series 1 and 2 get a point whenever the sample is accepted, whatever the sensor
                // mask.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                // Bit 0x01 is set in UpdateUI only while the outlet sensor option reads 1, and it
                // adds points to both outlet series together.
                if ((userItem & 0x01) > 0)  // 오급수 온도
                {
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dt, Rate = value4 });
                }

                // Free-sensor point, only while bit 0x02 is set.
                if ((userItem & 0x02) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = dt, Rate = value5 });
                // Rotor point, bit 0x04.
                if ((userItem & 0x04) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = dt, Rate = value6 });
                // Backup point, bit 0x08.
                if ((userItem & 0x08) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = dt, Rate = value7 });
                // Regeneration point, bit 0x10.
                if ((userItem & 0x10) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = dt, Rate = value8 });

                // Bit 0x20 comes from the inlet sensor option and feeds series 9 and 10 together.
                if ((userItem & 0x20) > 0)  // 공급 온습도
                {
                    rtgraph_col9.Add(new RealtimeGraphItem { Date = dt, Rate = value9 });
                    rtgraph_col10.Add(new RealtimeGraphItem { Date = dt, Rate = value10 });
                }
            }
            catch (Exception ex)
            {
                // The exception message and stack trace go to the log and are not rethrown.
                Logging.PrintLog("DV_DryDehumi_DDC470_V102::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        // 운전설정값
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint editing: the range text shown to the user and the numeric bounds passed
            // after it describe the same limits, -20.0 to 80.0.
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Register 384 is the value UpdateUI reads at offset 372. The factor 10 matches the
            // 0.1 scaling there, so an entry of 23.5 corresponds to a raw 235.
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 384, 10, range, -20.0, +80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Humidity setpoint, register 385, bounded 0.0 to 100.0 with the same factor 10.
            SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumid.Text, "%", 385, 10, range, 0.0, +100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Cooling deviation, register 386; 0.0 is outside the 0.1 to 9.9 bounds.
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingDeviation.Text, "℃", 386, 10, range, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Heating deviation, register 387, same bounds as cooling.
            SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingDeviation.Text, "℃", 387, 10, range, 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Humidifying deviation, register 397, which UpdateUI reads at offset 398 even though
            // its button sits next to the other deviations.
            SetupControllerValue(Res2Str("humidifi_dev"), this.txtSetupHumidifyDeviation.Text, "%", 397, 10, range, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Dehumidifying deviation, register 388.
            SetupControllerValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumidifyDeviation.Text, "%", 388, 10, range, 0.1, 9.9);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // SingleMatchedValue variant: after the 1 to 250 second bounds come true, the value 0,
            // the "unused" label and whether recent_data[55] is 0. Value 0 and that label are what
            // UpdateUI shows for a raw 0 in register 255.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 255, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Stop delay, register 256, paired with recent_data[56] by the R-200 rule.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 256, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        // 순서5
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // 0 냉각팬(DA)
            // 1 가열팬(DA) 

            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("pre_cooling"));
            items.Add(3, Res2Str("pre_heating"));
            items.Add(4, Res2Str("react_heating"));
            items.Add(5, Res2Str("damper1"));
            items.Add(6, Res2Str("damper2"));
            items.Add(7, Res2Str("damper3"));
            items.Add(8, Res2Str("damper4"));
            items.Add(9, Res2Str("temper"));
            items.Add(10, Res2Str("humi"));
            items.Add(11, Res2Str("humidify"));
            // AO1 function, register 344. The first item list is kept in the same code order as
            // UpdateUI's decode at offset 292, and recent_data[144] gives the current code.
            SetupControllerListValue("AO1", controller.recent_data[144], 344, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("pre_cooling"));
            items.Add(3, Res2Str("pre_heating"));
            items.Add(4, Res2Str("react_heating"));
            items.Add(5, Res2Str("damper1"));
            items.Add(6, Res2Str("damper2"));
            items.Add(7, Res2Str("damper3"));
            items.Add(8, Res2Str("damper4"));
            items.Add(9, Res2Str("temper"));
            items.Add(10, Res2Str("humi"));
            items.Add(11, Res2Str("humidify"));
            // AO2 function, register 345, with recent_data[145].
            SetupControllerListValue("AO2", controller.recent_data[145], 345, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("pre_cooling"));
            items.Add(3, Res2Str("pre_heating"));
            items.Add(4, Res2Str("react_heating"));
            items.Add(5, Res2Str("damper1"));
            items.Add(6, Res2Str("damper2"));
            items.Add(7, Res2Str("damper3"));
            items.Add(8, Res2Str("damper4"));
            items.Add(9, Res2Str("temper"));
            items.Add(10, Res2Str("humi"));
            items.Add(11, Res2Str("humidify"));
            // AO3 function, register 346, with recent_data[146].
            SetupControllerListValue("AO3", controller.recent_data[146], 346, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("pre_cooling"));
            items.Add(3, Res2Str("pre_heating"));
            items.Add(4, Res2Str("react_heating"));
            items.Add(5, Res2Str("damper1"));
            items.Add(6, Res2Str("damper2"));
            items.Add(7, Res2Str("damper3"));
            items.Add(8, Res2Str("damper4"));
            items.Add(9, Res2Str("temper"));
            items.Add(10, Res2Str("humi"));
            items.Add(11, Res2Str("humidify"));
            // AO4 function, register 347, with recent_data[147].
            SetupControllerListValue("AO4", controller.recent_data[147], 347, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Corrections go through ParameterSetupControllerValue. The factor 1 reflects that
            // these registers hold whole percents, from -50 to +50.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 348, 1d, range, -50.0d, +50.0d);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // AO2 correction, register 349.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 349, 1d, range, -50.0d, +50.0d);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // AO3 correction, register 350.
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 350, 1d, range, -50.0d, +50.0d);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~50%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // AO4 correction, register 351.
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 351, 1d, range, -50.0d, +50.0d);
        }

        private void btnSetupRegenTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Regeneration temperature setpoint, register 389, shown by UpdateUI at offset 382.
            SetupControllerValue(Res2Str("react_temper"), this.txtSetupRegenTemper.Text, "℃", 389, 10, range, -20.0, +80.0);
        }

        private void btnSetupRegenDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Regeneration deviation, register 390, 0.1 to 10.0.
            SetupControllerValue(Res2Str("react_temper_dev"), this.txtSetupRegenDev.Text, "℃", 390, 10, range, 0.1, 10.0);
        }

        private void btnSetupFreeCoolerTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Free cooler temperature, register 391, 0.1 to 99.9.
            SetupControllerValue(Res2Str("pre_cooler_temper"), this.txtSetupFreeCoolerTemper.Text, "℃", 391, 10, range, 0.1, 99.9);
        }

        private void btnSetupFreeCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Free cooling deviation, register 392.
            SetupControllerValue(Res2Str("pre_cooler_temper_dev"), this.txtSetupFreeCoolingDev.Text, "℃", 392, 10, range, 0.1, 10.0);
        }

        private void btnSetupFreeHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Free heating deviation, register 396.
            SetupControllerValue(Res2Str("pre_heating_temper_dev"), this.txtSetupFreeHeatingDev.Text, "℃", 396, 10, range, 0.1, 10.0);
        }

        private void btnSetupRegenPurgeTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 10.0~70.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Purge temperature, register 393, limited to 10.0 to 70.0.
            SetupControllerValue(Res2Str("react_purge_temper"), this.txtSetupRegenPurgeTemper.Text, "℃", 393, 10, range, 10.0, 70.0);
        }

        private void btnSetupRegenPurgeDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Purge deviation, register 394.
            SetupControllerValue(Res2Str("react_purge_temper_dev"), this.txtSetupRegenPurgeDev.Text, "℃", 394, 10, range, 0.1, 10.0);
        }

        private void btnSetupRegenOverHeatTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 60.0~220.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Overheat temperature, register 395, with the widest bounds here, 60.0 to 220.0.
            SetupControllerValue(Res2Str("react_overheat_temper"), this.txtSetupRegenOverHeatTemper.Text, "℃", 395, 10, range, 60.0, 220.0);
        }

        private void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Damper 1 position, register 399, unscaled percent from 0 to 100.
            SetupControllerValue(Res2Str("damper1"), this.txtSetupDamper1.Text, "%", 399, 1, range, 0d, 100d);
        }

        private void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Damper 2, register 400.
            SetupControllerValue(Res2Str("damper2"), this.txtSetupDamper2.Text, "%", 400, 1, range, 0d, 100d);
        }

        private void btnSetupDamper3_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Damper 3, register 401.
            SetupControllerValue(Res2Str("damper3"), this.txtSetupDamper3.Text, "%", 401, 1, range, 0d, 100d);
        }

        private void btnSetupDampe4r_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Damper 4, register 402; the handler name spells it "Dampe4r", which the XAML wiring
            // must match.
            SetupControllerValue(Res2Str("damper4"), this.txtSetupDamper4.Text, "%", 402, 1, range, 0d, 100d);
        }

        // 운전지연 설정값
        private void btnSetupProcessingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Processing fan delay, register 262, the word UpdateUI reads at offset 128 after
            // skipping register 261.
            SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_delay"), txtSetupProcessingFanDelay.Text, Res2Str("sec"), 262, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);       
        }

        private void btnSetupSVDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Solenoid-valve delay, register 257, with recent_data[57] telling whether it is
            // currently unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("sv_delay"), txtSetupSVDelay.Text, Res2Str("sec"), 257, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Compressor delay, register 258.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 258, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
             string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Heating delay, register 259.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Pump-down time, register 260.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 260, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupDemperDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Damper delay, register 405. It allows up to 600 seconds instead of 250 and reads
            // recent_data[205].
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDemperDelay.Text, Res2Str("sec"), 405, 1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[205] == 0);
        }

        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            // Compressor staging, register 265. Item codes 0 to 4 match the display decode at
            // offset 134, and recent_data[65] gives the current choice.
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[65], 265, true, items);
        }

        private void btnSetupPreCompStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            // Pre-compressor staging, register 266.
            SetupControllerListValue(Res2Str("pre_comp_step"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupReheatHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            // Reheat staging, register 267, with four steps, so the proportional codes are 5 and
            // 6, as in UpdateUI.
            SetupControllerListValue(Res2Str("reheater_step"), controller.recent_data[67], 267, true, items);
        }

        private void btnSetupRegenHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            // Regeneration heater staging, register 268, same seven codes.
            SetupControllerListValue(Res2Str("react_heater_step"), controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCompAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            // Compressor alternation, register 269: 0 sequential and 1 by run time.
            SetupControllerListValue(Res2Str("comp_switching"), controller.recent_data[69], 269, true, items);
        }

        private void btnSetupPreCompAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            // Pre-compressor alternation, register 270.
            SetupControllerListValue(Res2Str("pre_comp_alternate"), controller.recent_data[70], 270, true, items);
        }

        private void btnSetupReheatAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            // Reheat alternation, register 271.
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[71], 271, true, items);
        }

        private void btnSetupRegenHeaterAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            // Regeneration heater alternation, register 272.
            SetupControllerListValue(Res2Str("react_heater_alternate"), controller.recent_data[72], 272, true, items);
        }

        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));
            items.Add(3, Res2Str("rotor_dehumi"));
            // Dehumidification method, register 273, codes 0 to 3.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[73], 273, true, items);
        }

        private void btnSetupDO14_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("heater"));
            items.Add(1, Res2Str("humidify"));
            // DO14 function, register 274; the label is the literal "DO14", not a resource key.
            SetupControllerListValue("DO14", controller.recent_data[74], 274, true, items);
        }

        // 경보설정값
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Remote alarm delay, register 305, with 0 meaning unused as in the display.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 305, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
             string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Filter alarm delay, register 306.
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_alarm"), txtSetupFilterAlarm.Text, Res2Str("sec"), 306, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupMainFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Main fan alarm delay, register 307.
            SetupControllerValue_SingleMatchedValue(Res2Str("main_fan_alarm"), txtSetupMainFanAlarm.Text, Res2Str("sec"), 307, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupProcessingFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Processing fan alarm delay, register 308.
            SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_alarm"), txtSetupProcessingFanAlarm.Text, Res2Str("sec"), 308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupRegenFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Regeneration fan alarm delay, register 309.
            SetupControllerValue_SingleMatchedValue(Res2Str("react_fan_alarm"), txtSetupRegenFanAlarm.Text, Res2Str("sec"), 309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupGearMotorAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Gear motor alarm delay, register 310.
            SetupControllerValue_SingleMatchedValue(Res2Str("geared_motor_alarm"), txtSetupGearMotorAlarm.Text, Res2Str("sec"), 310, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Compressor 1 alarm delay, register 311.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Alarm.Text, Res2Str("sec"), 311, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Compressor 2 alarm delay, register 312.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 312, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        private void btnSetupPreComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Pre-compressor 1 alarm delay, register 313.
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp1_alarm"), txtSetupPreComp1Alarm.Text, Res2Str("sec"), 313, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        private void btnSetupPreCOMP2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Pre-compressor 2 alarm delay, register 314.
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp2_alarm"), txtSetupPreComp2Alarm.Text, Res2Str("sec"), 314, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        private void btnSetupReheatHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Reheat heater alarm delay, register 315.
            SetupControllerValue_SingleMatchedValue(Res2Str("reheater_alarm"), txtSetupReheatHeaterAlarm.Text, Res2Str("sec"), 315, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        private void btnSetupRegenHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Regeneration heater alarm delay, register 316.
            SetupControllerValue_SingleMatchedValue(Res2Str("react_heater_alarm"), txtSetupRegenHeaterAlarm.Text, Res2Str("sec"), 316, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
        }

        private void btnSetupWaterLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Water leak alarm delay, register 317.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeakAlarm.Text, Res2Str("sec"), 317, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Halon alarm delay, register 318.
            SetupControllerValue_SingleMatchedValue(Res2Str("halon_alarm"), txtSetupHalonAlarm.Text, Res2Str("sec"), 318, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[118] == 0);
        }

        private void btnSetupHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));  //사용시 소수점 첫째자리까지
            // Humidifier alarm delay, register 319.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumiAlarm.Text, Res2Str("sec"), 319, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Low temperature alarm, register 324, in tenths (factor 10) but still with 0 as
            // "unused", which matches the display rule at offset 252.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 324, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"),  controller.recent_data[124] == 0);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // High temperature alarm, register 323.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupHighTempAlarm.Text, "℃", 323, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~99.9%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Low humidity alarm, register 326.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), this.txtSetuplowHumidAlarm.Text, "%", 326, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~99.9%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // High humidity alarm, register 325.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), this.txtSetupHighHumidAlarm.Text, "%", 325, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        // 기타설정
        private void btnSetupChangeSensorName_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("outlet_temper_sensor"));
            items.Add(1, Res2Str("mix_sensor"));
            // Sensor naming option, register 337. Its value changes only captions in UpdateUI, not
            // which readings are shown.
            SetupControllerListValue(Res2Str("set_sensor_name"), controller.recent_data[137], 337, true, items);
        }

        private void btnSetupOutletSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Outlet sensor use, register 332. Setting it to 1 makes UpdateUI show the outlet row
            // and chart the outlet series on later frames.
            SetupControllerListValue(Res2Str("outlet_sensor_enable"), controller.recent_data[132], 332, true, items);
        }

        private void btnSetupInletSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Inlet sensor use, register 338.
            SetupControllerListValue(Res2Str("inlet_temper_sensor_enable"), controller.recent_data[138], 338, true, items);
        }

        private void btnSetupGearedMotor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            // Geared motor mode, register 339. This overload receives the sender instead of a
            // label string.
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupFreeSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Free sensor use, register 333.
            SetupControllerListValue(Res2Str("pre_sensor_enable"), controller.recent_data[133], 333, true, items);
        }

        private void btnSetupRotorSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Rotor sensor use, register 334.
            SetupControllerListValue(Res2Str("rotor_sensor_enable"), controller.recent_data[134], 334, true, items);
        }

        private void btnSetupBackupSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Backup sensor use, register 335.
            SetupControllerListValue(Res2Str("reserved_sensor_enable"), controller.recent_data[135], 335, true, items);
        }

        private void btnSetupRegenSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Regeneration sensor use, register 336.
            SetupControllerListValue(Res2Str("react_sensor_enable"), controller.recent_data[136], 336, true, items);
        }

        private void btnSetupControlTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Control temperature correction, register 372, in signed tenths bounded to ±20.0.
            ParameterSetupControllerValue(Res2Str("control_temper_cal"), txtSetupControlTempCorrection.Text, "℃", 372, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupControlHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Control humidity correction, register 373.
            ParameterSetupControllerValue(Res2Str("control_humi_cal"), txtSetupControlHumidCorrection.Text, "%", 373, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupOutletTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Outlet temperature correction, register 374.
            ParameterSetupControllerValue(Res2Str("outlet_temper_cal"), txtSetupOutletTempCorrection.Text, "℃", 374, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupOutletHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Outlet humidity correction, register 375.
            ParameterSetupControllerValue(Res2Str("outlet_humi_cal"), txtSetupOutletHumidCorrection.Text, "%", 375, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupInletTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Writes register 376, the value UpdateUI shows in txtSetupFreeTempCorrection, which
            // is also the current text passed here.
            ParameterSetupControllerValue(Res2Str("pre_temper_cal"), txtSetupFreeTempCorrection.Text, "℃", 376, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupInletHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Inlet humidity correction, register 381.
            ParameterSetupControllerValue(Res2Str("inlet_humi_cal"), txtSetupInletHumidCorrection.Text, "%", 381, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupFreeTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Writes register 380, the value UpdateUI shows in txtSetupInletTempCorrection, whose
            // text is passed here.
            ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), txtSetupInletTempCorrection.Text, "℃", 380, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupRotorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Rotor temperature correction, register 377.
            ParameterSetupControllerValue(Res2Str("rotor_temper_cal"), txtSetupRotorTempeCorrection.Text, "℃", 377, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupBackupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Backup temperature correction, register 378.
            ParameterSetupControllerValue(Res2Str("reserved_temper_cal"), txtSetupBackupTempCorrection.Text, "℃", 378, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupRegenTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Regeneration temperature correction, register 379.
            ParameterSetupControllerValue(Res2Str("react_temper_cal"), txtSetupRegenTempCorrection.Text, "℃", 379, 10d, range, -20.0d, +20.0d);
        }

        private void btnSetupTemperUpper_Click(object sender, RoutedEventArgs e)
        {
            // The upper limit may not go below the cached lower limit, register 301 at
            // recent_data[101]: a cached 150 gives a minimum of 15.0 and the range text
            // "15.0~80.0℃".
            double minvalue = controller.recent_data[101] * 0.1;
            SetupControllerValue(sender, "℃", 302, 10, string.Format("{0:F1}~80.0℃", minvalue), minvalue, 80);
        }

        private void btnSetupTemperLower_Click(object sender, RoutedEventArgs e)
        {
            // Mirror case: the cached upper limit, register 302, caps the lower limit, and the
            // minimum is fixed at -45.
            double maxvalue = controller.recent_data[102] * 0.1;
            SetupControllerValue(sender, "℃", 301, 10, string.Format("-45.0~{0:F1}℃", maxvalue), -45, maxvalue);
        }

        private void btnSetupHumiUpper_Click(object sender, RoutedEventArgs e)
        {
            // The humidity limits get fixed 0 to 100.0 bounds, with no cross-check between the
            // upper and lower values.
            SetupControllerValue(sender, "%", 329, 10, "0~100.0%", 0, 100);
        }

        private void btnSetupHumiLower_Click(object sender, RoutedEventArgs e)
        {
            // Lower humidity limit, register 328.
            SetupControllerValue(sender, "%", 328, 10, "0~100.0%", 0, 100);
        }

        private void btnSetupSleepMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Sleep mode flag, register 398. It is the only list setup here whose fourth argument
            // is false.
            SetupControllerListValue(sender, controller.recent_data[198], 398, false, items);
        }

        private void btnSetupSleepModeHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 5.0~80.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Sleep-mode humidity, register 275, 5.0 to 80.0 in tenths.
            SetupControllerValue(sender, "%", 275, 10, range, 5.0, 80.0);
        }

        private void btnSetupSleepModeDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~30.0%", Res2Str("range"));  //사용시 소수점 첫째자리까지
            // Sleep-mode deviation, register 276, 0.1 to 30.0.
            SetupControllerValue(sender, "%", 276, 10, range, 0.1, 30.0);
        }

        private void btnSetupRotorSensoralarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));  //사용시 소수점 첫째자리까지
            // Rotor sensor alarm delay, register 403, in minutes from 1 to 60.
            SetupControllerValue_SingleMatchedValue(Res2Str("rotor_sensor_alarm_delay"), txtSetupRotorSensoralarm.Text, Res2Str("minute"), 403, 1, range, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnSetupReactSensoralarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));  //사용시 소수점 첫째자리까지
            // Regeneration sensor alarm delay, register 404.
            SetupControllerValue_SingleMatchedValue(Res2Str("react_sensor_alarm_delay"), txtSetupReactSensoralarm.Text, Res2Str("minute"), 404, 1, range, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        /// <summary>
        /// Starts or stops the unit after a yes/no confirmation. It refuses when there is no
        /// controller or the user has only NORMAL authority. It then reads the run bit from the
        /// cached status word, asks the matching question and writes the new word to register 251.
        /// Success or failure is reported in a message box.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // Register 251 is the status word UpdateUI reads at offset 106 and the power image
            // shows.
            ushort pos = 251;
            ushort curState = (ushort)controller.recent_data[51];
            // Bit 0x01 of the cached word is the running state and decides whether the prompt
            // offers to stop or to start.
            bool s = ((curState & 0x01) > 0);
            MessageBoxResult mr = MessageBoxResult.Cancel;
            if (s)
                mr = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else
                mr = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

            // Only an explicit No cancels.
            if (mr == MessageBoxResult.No) return;

            s = !s;
            // Starting keeps the other bits and sets bit 0: a cached 0x20 becomes 0x21.
            ushort newSt = (ushort)((curState | (s ? 0x01 : 0x00)));
            // Stopping writes 0x00, which clears every bit of the word, not just the run bit.
            if (!s) newSt = 0x00;
            string msg = string.Format("{0} : {1}", Res2Str("operation"), (s ? Res2Str("run") : Res2Str("stop")));
            // The message names the action for the controller call, and the last argument repeats
            // the new run state as 1 or 0.
            if (SetValueForController(pos, newSt, msg, 1, s ? 1 : 0))
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
            else
            {
                // On failure, the error text shown comes from XProtocolManager's DisplayErrMsg.
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Edits the weekly schedule. It fills the dialog from the cached registers, and if the
        /// dialog is accepted while the unit is stopped, it writes back only the fields that
        /// changed. The registers are 299 for the master flag, 278 to 284 for start times, 285 to
        /// 291 for end times and 292 to 298 for the day flags, Sunday first.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC dlg = new XProtocol.SetupWindows.ScheduleWndForHVAC();
            bool bEdited = false;
            // useflags[0] is the master flag; entries 1 to 7 are the Sunday to Saturday flags.
            // sts_time and end_time hold the start and end indexes of the seven days. These
            // originals are what the save step compares against.
            bool[] useflags = new bool[8];
            int[] sts_time = new int[7];
            int[] end_time = new int[7];

            // Cache index while loading; it later holds register numbers while saving.
            ushort addr_data = 0;
            #region 화면 초기화
            // 사용/미사용
            if (controller.recent_data[99] > 0)
            {
                // The master checkbox is only ever checked here, so it starts unchecked when
                // recent_data[99] is 0.
                dlg.chkUseSchedule.IsChecked = true;
                useflags[0] = true;
            }

            // Day flags are at recent_data[92] to [98]. Each day's start time is 14 entries
            // earlier and its end time 7 entries earlier, so Sunday uses 78 and 85.
            addr_data = 92;

            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkSundayUse.IsChecked = true;
                useflags[1] = true;
            }

            // The cached start and end values are used directly as combo-box indexes, so the
            // dialog's lists must start at the value 0.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            // Originals are read back from the combo boxes, so the comparison after the dialog
            // sees exactly what was loaded.
            sts_time[0] = dlg.cmbSundayStartTime.SelectedIndex;
            end_time[0] = dlg.cmbSundayEndTime.SelectedIndex;

            // Each day moves one entry along all three blocks at once.
            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkMondayUse.IsChecked = true;
                useflags[2] = true;
            }

            // Monday: start at recent_data[79], end at [86].
            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[1] = dlg.cmbMondayStartTime.SelectedIndex;
            end_time[1] = dlg.cmbMondayEndTime.SelectedIndex;

            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkTuesdayUse.IsChecked = true;
                useflags[3] = true;
            }

            // Tuesday: start at recent_data[80], end at [87].
            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[2] = dlg.cmbTuesdayStartTime.SelectedIndex;
            end_time[2] = dlg.cmbTuesdayEndTime.SelectedIndex;

            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkWednsdayUse.IsChecked = true;
                useflags[4] = true;
            }

            // Wednesday: start at recent_data[81], end at [88].
            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[3] = dlg.cmbWednsdayStartTime.SelectedIndex;
            end_time[3] = dlg.cmbWednsdayEndTime.SelectedIndex;

            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkThursdayUse.IsChecked = true;
                useflags[5] = true;
            }

            // Thursday: start at recent_data[82], end at [89].
            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[4] = dlg.cmbThursdayStartTime.SelectedIndex;
            end_time[4] = dlg.cmbThursdayEndTime.SelectedIndex;

            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkFridayUse.IsChecked = true;
                useflags[6] = true;
            }

            // Friday: start at recent_data[83], end at [90].
            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[5] = dlg.cmbFridayStartTime.SelectedIndex;
            end_time[5] = dlg.cmbFridayEndTime.SelectedIndex;

            addr_data += 1;
            if (controller.recent_data[addr_data] > 0)
            {
                dlg.chkSaturdayUse.IsChecked = true;
                useflags[7] = true;
            }

            // Saturday: start at recent_data[84], end at [91].
            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[addr_data - 14];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[addr_data - 7];
            sts_time[6] = dlg.cmbSaturdayStartTime.SelectedIndex;
            end_time[6] = dlg.cmbSaturdayEndTime.SelectedIndex;
            #endregion

            // ShowDialog returns a nullable bool; it is cast directly, and only a true result
            // leads to saving.
            if ((bool)dlg.ShowDialog())
            {
                // The run bit of register 251 is checked after the dialog closes. While running,
                // nothing is written and the user's edits are discarded after the notice.
                int currSt = controller.recent_data[51];
                bool running = ((currSt & 0x01) > 0);
                if (running)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // addr_data now holds register numbers instead of cache indexes.
                    addr_data = 0;
                    ushort value = 0;
                    string message = Res2Str("changed_schedule");
                    byte[] pos = new byte[8];
                    #region 변경 여부 판단, 적용
                    // 사용/미사용
                    if (useflags[0] != (bool)dlg.chkUseSchedule.IsChecked)
                    {
                        // The master flag, register 299, is written first and always carries the
                        // change message.
                        SetValueForController(299, (bool)dlg.chkUseSchedule.IsChecked ? 1 : 0, message);
                        bEdited = true;
                    }

                    // Start times are written to registers 278 to 284, in the same day order they
                    // were loaded from recent_data[78] onward.
                    addr_data = 278;
                    if (sts_time[0] != dlg.cmbSundayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                        // Only the first write that actually happens carries the change message;
                        // later writes use the overload without it, so one edit session yields one
                        // message.
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[1] != dlg.cmbMondayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[2] != dlg.cmbTuesdayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[3] != dlg.cmbWednsdayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[4] != dlg.cmbThursdayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[5] != dlg.cmbFridayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (sts_time[6] != dlg.cmbSaturdayStartTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    // After the seven start times addr_data is 285, the first end-time register,
                    // matching recent_data[85].
                    if (end_time[0] != dlg.cmbSundayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[1] != dlg.cmbMondayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[2] != dlg.cmbTuesdayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[3] != dlg.cmbWednsdayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[4] != dlg.cmbThursdayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[5] != dlg.cmbFridayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (end_time[6] != dlg.cmbSaturdayEndTime.SelectedIndex)
                    {
                        value = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    // After the end times addr_data is 292, the Sunday flag register. Checkbox
                    // states become 1 or 0.
                    if (useflags[1] != (bool)dlg.chkSundayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkSundayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[2] != (bool)dlg.chkMondayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkMondayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[3] != (bool)dlg.chkTuesdayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkTuesdayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[4] != (bool)dlg.chkWednsdayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkWednsdayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[5] != (bool)dlg.chkThursdayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkThursdayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[6] != (bool)dlg.chkFridayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkFridayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                        bEdited = true;
                    }
                    addr_data += 1;

                    if (useflags[7] != (bool)dlg.chkSaturdayUse.IsChecked)
                    {
                        value = (ushort)((bool)dlg.chkSaturdayUse.IsChecked ? 1 : 0);
                        if (bEdited) SetValueForController(addr_data, value); else SetValueForController(addr_data, value, message);
                    }
                    #endregion
                }
            }
        }

        #region 초기화
        /// <summary>
        /// Resets the view to a blank state. The power image is reset, every settings and reading
        /// text block is emptied and every LED is switched off. Chart points and row heights are
        /// left unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            // Both the status byte and the mask are 0, so the power image shows the stopped state.
            SetImagePowerButton(imgPower, (byte)0x00, (byte)0x00);

            // Empty strings clear the setting values shown from the settings section of UpdateUI.
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupBackupSensor, "");
            UpdateTextBlock(txtSetupBackupTempCorrection, "");
            UpdateTextBlock(txtSetupChangeSensorName, "");
            UpdateTextBlock(txtSetupComp1Alarm, "");
            UpdateTextBlock(txtSetupComp2Alarm, "");
            UpdateTextBlock(txtSetupCompAlternation, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupControlHumidCorrection, "");
            UpdateTextBlock(txtSetupControlTempCorrection, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupDamper1, "");
            UpdateTextBlock(txtSetupDamper2, "");
            UpdateTextBlock(txtSetupDamper3, "");
            UpdateTextBlock(txtSetupDamper4, "");
            UpdateTextBlock(txtSetupDehumiType, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupProcessingFanAlarm, "");
            UpdateTextBlock(txtSetupProcessingFanDelay, "");
            UpdateTextBlock(txtSetupDO14, "");
            UpdateTextBlock(txtSetupFilterAlarm, "");
            UpdateTextBlock(txtSetupFreeCoolerTemper, "");
            UpdateTextBlock(txtSetupFreeCoolingDev, "");
            UpdateTextBlock(txtSetupFreeHeatingDev, "");
            UpdateTextBlock(txtSetupFreeSensor, "");
            UpdateTextBlock(txtSetupFreeTempCorrection, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumiAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupInletHumidCorrection, "");
            UpdateTextBlock(txtSetupInletSensor, "");
            UpdateTextBlock(txtSetupInletTempCorrection, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMainFanAlarm, "");
            UpdateTextBlock(txtSetupOutletHumidCorrection, "");
            UpdateTextBlock(txtSetupOutletSensor, "");
            UpdateTextBlock(txtSetupOutletTempCorrection, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPreComp1Alarm, "");
            UpdateTextBlock(txtSetupPreComp2Alarm, "");
            UpdateTextBlock(txtSetupPreCompAlternation, "");
            UpdateTextBlock(txtSetupPreCompStep, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupDemperDelay, "");
            UpdateTextBlock(txtSetupRegenDev, "");
            UpdateTextBlock(txtSetupRegenFanAlarm, "");
            UpdateTextBlock(txtSetupRegenHeaterAlarm, "");
            UpdateTextBlock(txtSetupRegenHeaterAlternation, "");
            UpdateTextBlock(txtSetupRegenHeaterStep, "");
            UpdateTextBlock(txtSetupRegenOverHeatTemper, "");
            UpdateTextBlock(txtSetupRegenPurgeDev, "");
            UpdateTextBlock(txtSetupRegenPurgeTemper, "");
            UpdateTextBlock(txtSetupRegenSensor, "");
            UpdateTextBlock(txtSetupRegenTempCorrection, "");
            UpdateTextBlock(txtSetupRegenTemper, "");
            UpdateTextBlock(txtSetupReheatAlternation, "");
            UpdateTextBlock(txtSetupReheatHeaterAlarm, "");
            UpdateTextBlock(txtSetupReheatHeaterStep, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRotorSensor, "");
            UpdateTextBlock(txtSetupRotorTempeCorrection, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSVDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupWaterLeakAlarm, "");
            UpdateTextBlock(txtSetupTemperUpper, "");
            UpdateTextBlock(txtSetupTemperLower, "");
            UpdateTextBlock(txtSetupHumiUpper, "");
            UpdateTextBlock(txtSetupHumiLower, "");

            

            // Live readings and sensor alarm delays are cleared the same way.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curBackupSensor, "");
            UpdateTextBlock(curFreeSensor, "");
            UpdateTextBlock(curInletHumid, "");
            UpdateTextBlock(curInletTemper, "");
            UpdateTextBlock(curOutletHumid, "");
            UpdateTextBlock(curOutletTemper, "");
            UpdateTextBlock(curRegenSensor, "");
            UpdateTextBlock(curRotorSensor, "");
            UpdateTextBlock(txtSetupRotorSensoralarm, "");
            UpdateTextBlock(txtSetupReactSensoralarm, "");

            // Analog output levels and the run-time counters.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtMainFanAccumTime, "");
            UpdateTextBlock(txtProcessingFanAccumTime, "");
            UpdateTextBlock(txtRegenFanAccumTime, "");
            UpdateTextBlock(txtGearMotorAccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtPreComp1AccumTime, "");
            UpdateTextBlock(txtPreComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtRegenHeater1AccumTime, "");
            UpdateTextBlock(txtRegenHeater2AccumTime, "");
            UpdateTextBlock(txtRegenHeater3AccumTime, "");
            UpdateTextBlock(txtRegenHeater4AccumTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
            
            // Each output LED is reset with its usual mask and a data byte of 0x00, so the tested
            // bit is clear and the LED is off.
            SetLEDForSystem(0x00, 0x01, imgOutputMainFan);
            SetLEDForSystem(0x00, 0x02, imgOutputProcessingFan);
            SetLEDForSystem(0x00, 0x04, imgOutputRegenFan);
            SetLEDForSystem(0x00, 0x08, imgOutputGearMotor);
            SetLEDForSystem(0x00, 0x10, imgOutputSV1);
            SetLEDForSystem(0x00, 0x20, imgOutputComp1);
            SetLEDForSystem(0x00, 0x40, imgOutputSV2);
            SetLEDForSystem(0x00, 0x80, imgOutputComp2);
            
            SetLEDForSystem(0x00, 0x01, imgOutputFreeComp1);
            SetLEDForSystem(0x00, 0x02, imgOutputFreeComp2);
            SetLEDForSystem(0x00, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x20, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x40, imgOutputRegenHeater1);
            SetLEDForSystem(0x00, 0x80, imgOutputRegenHeater2);
            SetLEDForSystem(0x00, 0x01, imgOutputRegenHeater3);
            SetLEDForSystem(0x00, 0x02, imgOutputRegenHeater4);
            SetLEDForSystem(0x00, 0x04, imgOutputDehumi);
            
            // With a data byte of 0x00 the mask bit is clear whatever it is, so these calls all
            // use 0x04.
            SetLEDForSystem(0x00, 0x04, imgSystemCooling);
            SetLEDForSystem(0x00, 0x04, imgSystemDehumi);
            SetLEDForSystem(0x00, 0x04, imgSystemFreeCooling);
            SetLEDForSystem(0x00, 0x04, imgSystemHeating);
            SetLEDForSystem(0x00, 0x04, imgSystemRegenHeating);
            SetLEDForSystem(0x00, 0x04, imgSystemSchedule);
            SetLEDForSystem(0x00, 0x04, imgWarnBackupSensor);
            // Alarm LEDs are reset through SetLEDForWarning, the same call UpdateUI uses for them.
            SetLEDForWarning(0x00, 0x01, imgWarnMainFan);
            SetLEDForWarning(0x00, 0x02, imgWarnProcessingFan);
            SetLEDForWarning(0x00, 0x04, imgWarnRegenFan);
            SetLEDForWarning(0x00, 0x08, imgWarnGearMotor);
            SetLEDForWarning(0x00, 0x10, imgWarnComp1);
            SetLEDForWarning(0x00, 0x20, imgWarnComp2);
            SetLEDForWarning(0x00, 0x40, imgWarnFreeComp1);
            SetLEDForWarning(0x00, 0x80, imgWarnFreeComp2);
            SetLEDForWarning(0x00, 0x01, imgWarnReheatHeater);
            SetLEDForWarning(0x00, 0x02, imgWarnRegenHeater);
            SetLEDForWarning(0x00, 0x04, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x08, imgWarnFilter);
            SetLEDForWarning(0x00, 0x10, imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x20, imgWarnHIghTemper);
            SetLEDForWarning(0x00, 0x40, imgWarnLowHumid);
            SetLEDForWarning(0x00, 0x80, imgWarnHighHumid);
            SetLEDForWarning(0x00, 0x01, imgWarnControlTemperSensor);
            SetLEDForWarning(0x00, 0x02, imgWarnControlHumidSensor);
            SetLEDForWarning(0x00, 0x04, imgWarnOutletTemperSensor);
            SetLEDForWarning(0x00, 0x08, imgWarnOutletHumidSensor);
            SetLEDForWarning(0x00, 0x10, imgWarnFreeSensor);
            SetLEDForWarning(0x00, 0x20, imgWarnRotorSensor);
            SetLEDForWarning(0x00, 0x80, imgWarnRegenSensor);
            SetLEDForWarning(0x00, 0x01, imgWarnRegenOverHeat);
            // The sleep-mode LED uses its 0x40 mask, as in UpdateUI.
            SetLEDForSystem(0x00, 0x40, imgSystemSleepMode);
        }        
        #endregion




    }
}
