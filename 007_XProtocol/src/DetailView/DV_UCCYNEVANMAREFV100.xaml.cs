/*
 * Decodes one controller's register block onto a WPF detail view and lets the user write settings
 * back to it. UpdateUI receives a raw byte buffer and reads fixed register addresses through
 * CalAddress. From them it sets LEDs, equipment animations, scaled text values and an eight-series
 * live chart, handing every visual change to the UI dispatcher. A background thread blinks the
 * remote-stop label while one status bit is set, and two shared bool fields start and stop it. The
 * click handlers pair each register address with its range and scale and pass the write to
 * base-class helpers, reading current values from controller.recent_data at index address minus
 * 200.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using Facilities;

using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UCCYNEVANMAREFV100.xaml
    /// </summary>
    public partial class DV_UCCYNEVANMAREFV100 : BaseDetailView
    {
        /// <summary>
        /// Point buffers for the eight chart series, in the same order as gragh and rt_colors: col1
        /// current temperature, col2 humidity, col3 indoor temperature, col4 LP, col5 HP, col6
        /// defrost temperature, col7 and col8 the two discharge temperatures.
        /// UpdateRealtimeGraphCall appends to the tail and trims from the head, so each buffer
        /// stays in time order.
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
        /// The eight line graphs, each created once in Init and bound to one buffer above.
        /// UpdateRealtimeGraphCall hides or shows a series by detaching the graph from the plotter
        /// or attaching it again, so these objects are reused and not rebuilt.
        /// </summary>
        private LineGraph[] gragh = new LineGraph[8];
        /// <summary>
        /// Series colours, indexed like gragh; Init fills all eight slots before any graph is
        /// added.
        /// </summary>
        private Color[] rt_colors = null;
        #region event Method
        /// <summary>
        /// This constructor does not assign controller, so while controller stays null UpdateUI
        /// returns at once and the power and defrost clicks show an error.
        /// </summary>
        public DV_UCCYNEVANMAREFV100()
        {
            // InitializeComponent must run first, because Init reads resources and the
            // realtimePlotter and dateAxis elements that the XAML creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Binds the view to one controller. The controller name goes into the header text, and the
        /// controller is stored before Init runs.
        /// </summary>
        public DV_UCCYNEVANMAREFV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the chart and loads the two HVAC styles. It must run once per instance: a second
        /// call would add another eight line graphs to the plotter.
        /// </summary>
        private void Init()
        {
            // SetHVACStateCall switches a border between these two styles. If either resource key
            // is missing, the 'as' cast leaves the field null.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;


            // Fixed colour per series, in the same index order as the buffers and gragh.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x36);
            rt_colors[2] = Color.FromRgb(0x2A, 0x00, 0xFF);
            rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);
            rt_colors[4] = Color.FromRgb(0xFB, 0x5F, 0xFF);
            rt_colors[5] = Color.FromRgb(0x5A, 0xAA, 0x6B);
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x00);
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00);
            // The buffers must exist before the graphs are created, because each data source below
            // wraps its buffer. Later Add and RemoveAt calls on these same collections are what
            // change the plotted lines.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            // Each series is drawn with a line thickness of 2 and titled for the legend. Most
            // titles come from resource strings, while LP and HP use literal text.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("indoor_temp"));
            gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "LP");
            gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "HP");
            gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("defrost_temper"));
            gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("discharge1_temper"));
            gragh[7] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("discharge2_temper"));
            // Moves the legend to the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a buffer as a plot source. X is the item's timestamp converted through dateAxis,
        /// so points line up with the date axis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

		/// <summary>
		/// Called with each new register snapshot. It reads registers by address in a fixed order:
		/// outputs 207–208, sensor values 213–224, timers 227–231, status 250, warnings 251–252,
		/// settings 253–345. Each reading drives labels, LEDs or animations, and the last steps
		/// feed the chart and show or hide sensor rows. Null input, an empty buffer or a missing
		/// controller returns before anything changes.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null) return;
			if (data.Length == 0) return;
			if (controller == null) return;
            // nByte and the locals declared next are scratch variables shared by the many reads
            // below; bitData in particular is overwritten at almost every step.
            byte[] nByte = new byte[2];
            short nVal;
			ushort bitData, bitData1, bitData2;

            // 운전정보 2
            int add_pos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[add_pos + 1], 0x01, this.imgOutputAirbow);
            SetLEDForSystem(data[add_pos + 1], 0x02, this.imgOutputSV);
            SetLEDForSystem(data[add_pos + 1], 0x04, this.imgOutputComp1);
            SetLEDForSystem(data[add_pos + 1], 0x08, this.imgOutputComp2);
            SetLEDForSystem(data[add_pos + 1], 0x10, this.imgOutputHotgasSV);
            SetLEDForSystem(data[add_pos + 1], 0x20, this.imgOutputHeater1);
            SetLEDForSystem(data[add_pos + 1], 0x40, this.imgOutputHeater2);
            SetLEDForSystem(data[add_pos + 1], 0x80, this.imgOutputHeater3);
            bool solenoidValve1On, solenoidValve2On, compressor1Running, compressor2Running;
            bool defroster1Running, defroster2Running, defroster3Running, defrostRunning;
            bool condenserFan1Running, condenserFan2Running, condenserFan3Running;
            // The same byte is read again as booleans for the animations. SV follows bit 0x02, the
            // compressors 0x04 and 0x08, solenoid valve 2 follows bit 0x10 (the bit shown on the
            // hot-gas SV LED), and the three heater bits 0x20 to 0x80 feed the defroster flags.
            solenoidValve1On = (data[add_pos + 1] & 0x02) > 0;
            compressor1Running = (data[add_pos + 1] & 0x04) > 0;
            compressor2Running = (data[add_pos + 1] & 0x08) > 0;
            solenoidValve2On = (data[add_pos + 1] & 0x10) > 0;
			defroster1Running = (data[add_pos + 1] & 0x20) > 0;
			defroster2Running = (data[add_pos + 1] & 0x40) > 0;
			defroster3Running = (data[add_pos + 1] & 0x80) > 0;

            // 운전정보 3
            add_pos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[add_pos + 1], 0x01, this.imgOutputDefrost);
            SetLEDForSystem(data[add_pos + 1], 0x02, this.imgOutputInjection1);
            SetLEDForSystem(data[add_pos + 1], 0x04, this.imgOutputInjection2);
            SetLEDForSystem(data[add_pos + 1], 0x08, this.imgOutputCondenserFan1);
            SetLEDForSystem(data[add_pos + 1], 0x10, this.imgOutputCondenserFan2);
            SetLEDForSystem(data[add_pos + 1], 0x20, this.imgOutputCondenserFan3);
            SetLEDForSystem(data[add_pos + 1], 0x40, this.imgOutputEadoor);
            // Bit 0x01 is both the Defrost LED and defrostRunning, and bits 0x08 to 0x20 are the
            // three condenser fans.
            defrostRunning = (data[add_pos + 1] & 0x01) > 0;
            condenserFan1Running = (data[add_pos + 1] & 0x08) > 0;
			condenserFan2Running = (data[add_pos + 1] & 0x10) > 0;
			condenserFan3Running = (data[add_pos + 1] & 0x20) > 0;

			// The Defrost animation runs if the defrost output or any of the three heater outputs
			// is on. It stops only when all four bits are clear.
			if (defrostRunning || defroster1Running || defroster2Running || defroster3Running)
			{
				UpdateAnimation(ani, "Defrost", true);
			}
			else
			{
				UpdateAnimation(ani, "Defrost", false);
			}
			// Each animation element is set on or off on every snapshot, so an element that was
			// running stops as soon as its bit clears.
			if (solenoidValve1On)
			{
				UpdateAnimation(ani, "SolenoidValve1", true);
			}
			else
			{
				UpdateAnimation(ani, "SolenoidValve1", false);
			}
			if (solenoidValve2On)
			{
				UpdateAnimation(ani, "SolenoidValve2", true);
			}
			else
			{
				UpdateAnimation(ani, "SolenoidValve2", false);
			}
			// A running compressor also animates its condenser element. Both follow the same bit,
			// so they always start and stop together.
			if (compressor1Running)
			{
				UpdateAnimation(ani, "Compressor1", true);
				UpdateAnimation(ani, "Condensor1", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor1", false);
				UpdateAnimation(ani, "Condensor1", false);
			}
			if (compressor2Running)
			{
				UpdateAnimation(ani, "Compressor2", true);
				UpdateAnimation(ani, "Condensor2", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor2", false);
				UpdateAnimation(ani, "Condensor2", false);
			}
			// Pipe 1 moves when either its solenoid valve or compressor 1 is active, and Pipe 2
			// does the same for solenoid valve 2 or compressor 2.
			if (solenoidValve1On || compressor1Running)
			{
				UpdateAnimation(ani, "Pipe1", true);
			}
			else
			{
				UpdateAnimation(ani, "Pipe1", false);
			}
			if (solenoidValve2On || compressor2Running)
			{
				UpdateAnimation(ani, "Pipe2", true);
			}
			else
			{
				UpdateAnimation(ani, "Pipe2", false);
			}
			// The Evaporator animation follows the condenser fans: any one of the three fan bits
			// running turns it on.
			if (condenserFan1Running || condenserFan2Running || condenserFan3Running)
			{
				UpdateAnimation(ani, "Evaporator", true);
			}
			else
			{
				UpdateAnimation(ani, "Evaporator", false);
			}

            // 압력
            nVal = CalAddress.mGetConverterAddrToInt16(data, 213);
			UpdateString(curLP, nVal, Emulty.mul01, "bar");
			// Each scaled reading is stored in a local so it can be passed to UpdateRealtimeGraph
			// at the end of this method.
			double curLp = nVal * 0.1;

            nVal = CalAddress.mGetConverterAddrToInt16(data, 214);
			UpdateString(curHP, nVal, Emulty.mul01, "bar");
			double curHp = nVal * 0.1;

            // Registers 215 and 216 are the two discharge temperatures, which become chart series
            // 7 and 8.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 215);
			UpdateString(curDisTemp1, nVal, Emulty.mul01, "℃");
			double dischargeTemp1 = nVal * 0.1;

            nVal = CalAddress.mGetConverterAddrToInt16(data, 216);
			UpdateString(curDisTemp2, nVal, Emulty.mul01, "℃");
			double dischargeTemp2 = nVal * 0.1;

            // Register 217 (indoor temperature) and register 218 (defrost temperature) feed chart
            // series 3 and 6. Whether those series actually receive points depends on the
            // sensor-usage bits read later from register 294.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 217);
			UpdateString(curIndoorTemp, nVal, Emulty.mul01, "℃");
            double indoorTemp = nVal * 0.1;

            nVal = CalAddress.mGetConverterAddrToInt16(data, 218);
			UpdateString(curDefrostTemp, nVal, Emulty.mul01, "℃");
            double defrostTemp = nVal * 0.1;

            // Registers 221 and 222 are analog outputs shown as percent in tenths; they are
            // displayed but not charted.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 221);
			UpdateString(txtOutAO1, nVal, Emulty.mul01, "%");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 222);
			UpdateString(txtOutAO2, nVal, Emulty.mul01, "%");

            // Registers 223 and 224 are the controlled temperature and humidity. They become chart
            // series 1 and 2, which are always plotted.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 223);
			UpdateString(curTemper, nVal, Emulty.mul01, "℃");
            double curtemper = nVal * 0.1;

            nVal = CalAddress.mGetConverterAddrToInt16(data, 224);
			UpdateString(curHumi, nVal, Emulty.mul01, "%");
            double curhumi = nVal * 0.1;

            // Registers 227 and 228 hold two countdowns in seconds. Only one is shown at a time,
            // in the same panel.
            bitData1 = CalAddress.mGetConverterAddrToUInt16(data, 227);
            bitData2 = CalAddress.mGetConverterAddrToUInt16(data, 228);
            // With both at zero the panel is hidden. A non-zero 227 wins even when 228 is also
            // non-zero, so the stop-delay countdown appears only once 227 has reached zero.
            if (bitData1 == 0 && bitData2 == 0)
            {
                ShowControl(this.grdPowerRemain, false);
            }
            else if (bitData1 != 0)
            {
                ShowControl(this.grdPowerRemain, true);
                UpdateTextBlock(txtPowerRemainTimeTitle, Res2Str("remain_time_outage_recovery"));
                UpdateString(txtPowerRemainTime, bitData1, Emulty.mul0, Res2Str("sec"));
            }
            else
            {
                ShowControl(this.grdPowerRemain, true);
                UpdateTextBlock(txtPowerRemainTimeTitle, Res2Str("remain_time_stop_delay"));
                UpdateString(txtPowerRemainTime, bitData2, Emulty.mul0, Res2Str("sec"));
            }

            // Register 250 is the run-status word. It is read both as a 16-bit value and byte by
            // byte at its offset, and the code uses each form for different bits.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 250);

            // Byte offset+1 of register 250 gives the power state (bit 0x01) and the
            // forced-defrost state (bit 0x10) for the two button images.
            add_pos = CalAddress.mGetConverterAddressPos(250);
            SetImagePowerButton(this.imgPower, data[add_pos + 1], 0x01);            // 전원
            SetImageDefrostButton(this.imgForcedDefrost, data[add_pos + 1], 0x10);  // 제상
            bool isDefrosting;
            // isDefrosting is kept for the defrost countdown below, which picks its register from
            // it.
            isDefrosting = (data[add_pos + 1] & 0x10) > 0;

            // The cooling and heating indicators come from bits 0x04 and 0x08 of the whole word.
            // SetHVACState queues the style change on the border's dispatcher.
            SetHVACState(bdCooing, (bitData & 0x04) > 0);
            SetHVACState(bdHeating, (bitData & 0x08) > 0);
            // Bit 0x80 of the byte at offset+0 is the remote-stop flag. While it is set, the label
            // blinks through RemoteFlicker on a separate thread.
            if ((data[add_pos] & 0x80) > 0)
            {
                // A new thread starts only if none exists or the previous one has ended, so
                // repeated snapshots with the bit set do not stack blinkers. Both flags are set
                // before Start so the first pass of the loop shows the label.
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    // The thread is a background thread, so it does not keep the process alive on
                    // exit.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // The label is hidden first, and then clearing bthFlicker makes the loop exit at
                // its next check.
                RemoteVisibility(false);
                // threa stop
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    // The thread may be inside a 1.5-second sleep, so this wait can time out after
                    // 500 ms. The thread then ends on its own when it wakes and sees bthFlicker
                    // cleared. The caller is blocked for up to half a second.
                    thFlicker.Join(500);    // 기다린다
                }
            }

            // Register 230 counts down to the next defrost in minutes, and register 231 counts
            // down to the end of the running defrost in seconds.
            bitData1 = CalAddress.mGetConverterAddrToUInt16(data, 230);
            bitData2 = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (isDefrosting)
            {
                UpdateTextBlock(txtDefrostRemainTitle, Res2Str("remain_time_stop_to_defrost"));
                // During defrost, seconds at or above 60 are split into minutes and seconds, for
                // example 125 gives 2 and 5; below 60 only the seconds are shown.
                if (bitData2 >= 60)
                {
                    UpdateTextBlock(txtDefrostRemainTime, string.Format("{0}분 {1}초", bitData2 / 60, bitData2 % 60));
                }
                else
                {
                    UpdateTextBlock(txtDefrostRemainTime, string.Format("{0}초", bitData2));
                }
            }
            else
            {
                // Outside defrost, register 230 is shown as a plain number with the minute unit,
                // because mul0 prints the raw integer.
                UpdateTextBlock(txtDefrostRemainTitle, Res2Str("remain_time_to_defrost"));
                UpdateString(txtDefrostRemainTime, bitData1, Emulty.mul0, Res2Str("minute"));
            }

            // Warning register 251 uses both bytes: offset+1 holds the six sensor alarms, offset+0
            // the eight equipment alarms.
            add_pos = CalAddress.mGetConverterAddressPos(251);
            SetLEDForWarning(data[add_pos + 1], 0x01, this.imgWarnLP);
            SetLEDForWarning(data[add_pos + 1], 0x02, this.imgWarnHP);
            SetLEDForWarning(data[add_pos + 1], 0x04, this.imgWarnDIchargeTemp1);
            SetLEDForWarning(data[add_pos + 1], 0x08, this.imgWarnDIchargeTemp2);
            SetLEDForWarning(data[add_pos + 1], 0x10, this.imgWarnIndoorTemp);
            SetLEDForWarning(data[add_pos + 1], 0x20, this.imgWarnDefrostTemp);
            SetLEDForWarning(data[add_pos + 0], 0x01, this.imgWarnAirBow);
            SetLEDForWarning(data[add_pos + 0], 0x02, this.imgWarnComp1);
            SetLEDForWarning(data[add_pos + 0], 0x04, this.imgWarnComp2);
            SetLEDForWarning(data[add_pos + 0], 0x08, this.imgWarnOilLevel1);
            SetLEDForWarning(data[add_pos + 0], 0x10, this.imgWarnOilLevel2);
            SetLEDForWarning(data[add_pos + 0], 0x20, this.imgWarnINT);
            SetLEDForWarning(data[add_pos + 0], 0x40, this.imgWarnHeater);
            SetLEDForWarning(data[add_pos + 0], 0x80, this.imgWarnDefrost);
            // Warning register 252 follows the same layout: eight bits in offset+1 and five in
            // offset+0.
            add_pos = CalAddress.mGetConverterAddressPos(252);
            SetLEDForWarning(data[add_pos + 1], 0x01, this.imgWarnDoor);
            SetLEDForWarning(data[add_pos + 1], 0x02, this.imgWarnOverCooling);
            SetLEDForWarning(data[add_pos + 1], 0x04, this.imgWarnCondenserFan1);
            SetLEDForWarning(data[add_pos + 1], 0x08, this.imgWarnCondenserFan2);
            SetLEDForWarning(data[add_pos + 1], 0x10, this.imgWarnCondenserFan3);
            SetLEDForWarning(data[add_pos + 1], 0x20, this.imgWarnLowTemp);
            SetLEDForWarning(data[add_pos + 1], 0x40, this.imgWarnHighTemp);
            SetLEDForWarning(data[add_pos + 1], 0x80, this.imgWarnLowHumi);
            SetLEDForWarning(data[add_pos + 0], 0x01, this.imgWarnHighHUmi);
            SetLEDForWarning(data[add_pos + 0], 0x02, this.imgWarnLowPress);
            SetLEDForWarning(data[add_pos + 0], 0x04, this.imgWarnHighPress);
            SetLEDForWarning(data[add_pos + 0], 0x08, this.imgWarnControlTemp);
            SetLEDForWarning(data[add_pos + 0], 0x10, this.imgWarnControlHumi);

            // Registers 253–257 are setpoints and deviations in signed tenths, displayed the same
            // way as the sensor values.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 253);
			UpdateString(txtSetupTemper, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 254);
			UpdateString(txtSetupCoolingDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 255);
			UpdateString(txtSetupHeatingDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 256);
			UpdateString(txtSetupHumi, nVal, Emulty.mul01, "%");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 257);
			UpdateString(txtSetupHumiDev, nVal, Emulty.mul01, "%");
            // For the delay registers 259–263 a raw 0 is shown as the "unused" text instead of
            // "0sec". Any other value prints as whole seconds.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 259);
			UpdateString(txtSetupRecoverStop, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 260);
			UpdateString(txtSetupStopDelay, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 261);
			UpdateString(txtSetupCoolingDelay, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 262);
			UpdateString(txtSetupHeatingDelay, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 263);
			UpdateString(txtSetupCompDelay, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 264);
			// For pump-down, the value 0 is labelled "LP" instead of "unused".
			UpdateString(txtSetupPumpDown, nVal, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, "LP"));
            // Register 265 is a bit field of manual run/stop states: bits 0x01 and 0x02 are the
            // compressors, and 0x0100 to 0x0400 the three heaters.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 265);
            UpdateTextBlock(txtSetupContolComp1, (bitData & 0x01) > 0 ? Res2Str("run") : Res2Str("stop2"));
            UpdateTextBlock(txtSetupContolComp2, (bitData & 0x02) > 0 ? Res2Str("run") : Res2Str("stop2"));
            UpdateTextBlock(txtSetupContolHeater1, (bitData & 0x0100) > 0 ? Res2Str("run") : Res2Str("stop2"));
            UpdateTextBlock(txtSetupContolHeater2, (bitData & 0x0200) > 0 ? Res2Str("run") : Res2Str("stop2"));
            UpdateTextBlock(txtSetupContolHeater3, (bitData & 0x0400) > 0 ? Res2Str("run") : Res2Str("stop2"));
            // Registers 266–270 are enumerations. This UpdateString overload prints the matching
            // label, or "unknown" for any value without one, for example 4 on register 266.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 266);
			UpdateString(this.txtSetupCompSwitch, bitData,
                new UpdateTextItem(0, Res2Str("sequencial")), new UpdateTextItem(1, Res2Str("normal")),
                new UpdateTextItem(2, Res2Str("runtime")), new UpdateTextItem(3, Res2Str("simultaneous")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 267);
			UpdateString(this.txtSetupHeaterSwitch, bitData,
                new UpdateTextItem(0, Res2Str("sequencial")), new UpdateTextItem(1, Res2Str("normal")),
                new UpdateTextItem(2, Res2Str("runtime")), new UpdateTextItem(3, Res2Str("simultaneous")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 268);
			UpdateString(this.txtSetupAirBlowType, bitData,
                new UpdateTextItem(0, Res2Str("always")), new UpdateTextItem(1, Res2Str("interlock2")));
            // Register 269 is a step count in whole steps, with 0 shown as unused. Because bitData
            // is a ushort, the unsigned overload is used.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 269);
			UpdateString(this.txtSetupCondenserFanStep, bitData, Emulty.mul0, Res2Str("step"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 270);
			UpdateString(this.txtSetupCondenserFanType, bitData,
                new UpdateTextItem(0, Res2Str("manual")), new UpdateTextItem(1, Res2Str("auto")));
            // Registers 271–278 are thresholds and deviations in signed tenths of bar or °C.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 271);
			UpdateString(this.txtSetupCondenserFanHp, nVal, Emulty.mul01, "bar");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 272);
			UpdateString(this.txtSetupCondenserFanHpDev, nVal, Emulty.mul01, "bar");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 273);
			UpdateString(this.txtSetupComp1DischargeTempHigh, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 274);
			UpdateString(this.txtSetupComp1DischargeTempDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 275);
			UpdateString(this.txtSetupComp2DischargeTempHigh, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 276);
			UpdateString(this.txtSetupComp2DischargeTempDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 277);
			UpdateString(this.txtSetupCompLp, nVal, Emulty.mul01, "bar");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 278);
			UpdateString(this.txtSetupCompLpDev, nVal, Emulty.mul01, "bar");
            // Defrost type: 0 to 3 map to unused, heater, natural and hot gas, and anything else
            // shows "unknown".
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 279);
			UpdateString(this.txtSetupDefrostType, bitData,
                new UpdateTextItem(0, Res2Str("unused")), new UpdateTextItem(1, Res2Str("heater")),
                new UpdateTextItem(2, Res2Str("natural")), new UpdateTextItem(3, Res2Str("hotgas")));
            // The defrost run time in 280 and the cycle in 283 are whole minutes and whole hours,
            // printed unscaled.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 280);
			UpdateString(this.txtSetupDefrostRunTime, bitData, Emulty.mul0, Res2Str("minute"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 281);
			// The defrost start method in 281 has three choices, and the stop method in 282 has
			// four.
			UpdateString(this.txtSetupDefrostStart, bitData,
                new UpdateTextItem(0, Res2Str("cycle")), new UpdateTextItem(1, Res2Str("temper")),
                new UpdateTextItem(2, Res2Str("input")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 282);
			UpdateString(this.txtSetupDefrostStop, bitData,
                new UpdateTextItem(0, Res2Str("time")), new UpdateTextItem(1, Res2Str("temper")),
                new UpdateTextItem(2, Res2Str("time_temp")), new UpdateTextItem(3, Res2Str("input")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 283);
			UpdateString(this.txtSetupDefrostCycle, bitData, Emulty.mul0, Res2Str("hours"));
            // Registers 284 and 285 are the defrost start and stop temperatures in signed tenths.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 284);
			UpdateString(this.txtSetupDefrostStartTemp, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 285);
			UpdateString(this.txtSetupDefrostStopTemp, nVal, Emulty.mul01, "℃");
            // Registers 286–288 are post-defrost delays in seconds, with 0 shown as unused.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 286);
			UpdateString(this.txtSetupDefrostStopAirblowDelay, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 287);
			UpdateString(this.txtSetupDefrostStopCoolingDelay, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 288);
			UpdateString(this.txtSetupDefrostStopHighTempDelay, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            // Registers 289 and 290 choose what each analog output follows: 0 unused, 1 cooling, 2
            // heating.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 289);
			UpdateString(this.txtSetupAO1, bitData,
                new UpdateTextItem(0, Res2Str("unused")), new UpdateTextItem(1, Res2Str("cooling")),
                new UpdateTextItem(2, Res2Str("heating")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 290);
			UpdateString(this.txtSetupAO2, bitData,
                new UpdateTextItem(0, Res2Str("unused")), new UpdateTextItem(1, Res2Str("cooling")),
                new UpdateTextItem(2, Res2Str("heating")));
            // The analog output deviations 291 and 292 are whole percent, so mul0 prints them
            // unscaled.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 291);
			UpdateString(this.txtSetupAO1Dev, bitData, Emulty.mul0, "%");
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 292);
			UpdateString(this.txtSetupAO2Dev, bitData, Emulty.mul0, "%");
            // The control sensor in 293 is 0 or 1. This line labels 0 "CP01", while
            // btnSetupControlSensor_Click offers "CP03" for the same value.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 293);
			UpdateString(this.txtSetupControlSensor, bitData,
                new UpdateTextItem(0, "CP01"), new UpdateTextItem(1, "AI"));
            // Register 294 is the sensor-usage mask. Bits 0x01 to 0x20 are LP, HP, discharge 1,
            // discharge 2, indoor and defrost temperature, and the same bits later choose the
            // chart series and the visible sensor rows.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 294);
            UpdateTextBlock(txtSetupLP, (bitData & 0x01) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupHP, (bitData & 0x02) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupDisTemp1, (bitData & 0x04) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupDisTemp2, (bitData & 0x08) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupIndoorTemp, (bitData & 0x10) > 0 ? Res2Str("used") : Res2Str("unused"));
            UpdateTextBlock(txtSetupDefrostTemp, (bitData & 0x20) > 0 ? Res2Str("used") : Res2Str("unused"));
			// The mask is copied because bitData is overwritten by the next reads, and the copy is
			// needed at the end of the method.
			ushort temp = bitData;
            // Registers 295–300, 303 and 304 are sensor offset and control deviations in signed
            // tenths.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 295);
			UpdateString(this.txtSetupLPDev, nVal, Emulty.mul01, "bar");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 296);
			UpdateString(this.txtSetupHPDev, nVal, Emulty.mul01, "bar");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 297);
			UpdateString(this.txtSetupDisTemp1Dev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 298);
			UpdateString(this.txtSetupDisTemp2Dev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 299);
			UpdateString(this.txtSetupIndoorTempDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 300);
			UpdateString(this.txtSetupDefrostTempDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 303);
			UpdateString(this.txtSetupControlTempDev, nVal, Emulty.mul01, "℃");
            nVal = CalAddress.mGetConverterAddrToInt16(data, 304);
			UpdateString(this.txtSetupControlHumiDev, nVal, Emulty.mul01, "%");
            // Register 305 holds the contact type per input: a set bit shows "N.C", a clear bit
            // "N.O". Bits 0x20 and 0x40 are not displayed here.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 305);
            UpdateTextBlock(txtConnAirBlow, (bitData & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnComp1, (bitData & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnComp2, (bitData & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnOilLevel1, (bitData & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnOilLevel2, (bitData & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnInt, (bitData & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnDefrostStart, (bitData & 0x100) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnHeater, (bitData & 0x200) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnDefrostWarn, (bitData & 0x400) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnVeDoor, (bitData & 0x800) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnDoor, (bitData & 0x1000) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnOverCooling, (bitData & 0x2000) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnCondenserFan1, (bitData & 0x4000) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(txtConnCondenserFan2, (bitData & 0x8000) > 0 ? "N.C" : "N.O");
            // Register 306 continues the contact types for condenser fan 3 (0x01) and the remote
            // input (0x02).
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 306);
            UpdateTextBlock(txtConnCondenserFan3, (bitData & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtConnRemote, (bitData & 0x02) > 0 ? "N.C" : "N.O");
            // Registers 307–311 and 314–324 are input delay times in seconds, with 0 shown as
            // unused.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 307);
			UpdateString(this.txtConnAirBlowTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 308);
			UpdateString(this.txtConnComp1Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 309);
			UpdateString(this.txtConnComp2Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 310);
			UpdateString(this.txtConnOilLevel1Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 311);
			UpdateString(this.txtConnOilLevel2Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 314);
			UpdateString(this.txtConnIntTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 315);
			UpdateString(this.txtConnDefrostStartTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 316);
			UpdateString(this.txtConnHeaterTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 317);
			UpdateString(this.txtConnDefrostWarnTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 318);
			UpdateString(this.txtConnVeDoorTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 319);
			UpdateString(this.txtConnDoorTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 320);
			UpdateString(this.txtConnOverCoolingTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 321);
			UpdateString(this.txtConnCondenserFan1Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 322);
			UpdateString(this.txtConnCondenserFan2Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 323);
			UpdateString(this.txtConnCondenserFan3Time, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 324);
			UpdateString(this.txtRemoteTime, bitData, Emulty.mul0, Res2Str("sec"),
                new UpdateTextItem(0, Res2Str("unused")));
            // The alarm limits use sentinels one step below their setting range, shown as unused.
            // Low and high temperature use raw -351, one below the minimum -35 × 10 = -350.
            // Humidity uses -1, just under 0, and LP/HP use -11, one below -1 × 10 = -10.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 325);
			UpdateString(this.txtSetupWarnLowTemp, nVal, Emulty.mul01, "℃",
                new UpdateTextItem(-351, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 326);
			UpdateString(this.txtSetupWarnHighTemp, nVal, Emulty.mul01, "℃",
                new UpdateTextItem(-351, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 327);
			UpdateString(this.txtSetupWarnLowHumi, nVal, Emulty.mul01, "%",
                new UpdateTextItem(-1, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 328);
			UpdateString(this.txtSetupWarnHighHumi, nVal, Emulty.mul01, "%",
                new UpdateTextItem(-1, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 329);
			UpdateString(this.txtSetupWarnLP, nVal, Emulty.mul01, "bar",
                new UpdateTextItem(-11, Res2Str("unused")));
            nVal = CalAddress.mGetConverterAddrToInt16(data, 330);
			UpdateString(this.txtSetupWarnHP, nVal, Emulty.mul01, "bar",
                new UpdateTextItem(-11, Res2Str("unused")));

            // Registers 331–339 are accumulated run hours per output, shown as whole numbers.
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 331);
			UpdateString(this.txtAccumTimeAIrBlow, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 332);
			UpdateString(this.txtAccumTimeComp1, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 333);
			UpdateString(this.txtAccumTimeComp2, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 334);
			UpdateString(this.txtAccumTimeHeater1, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 335);
			UpdateString(this.txtAccumTimeHeater2, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 336);
			UpdateString(this.txtAccumTimeHeater3, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 337);
			UpdateString(this.txtAccumTimeCondenserFan1, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 338);
			UpdateString(this.txtAccumTimeCondenserFan2, bitData, Emulty.mul0, Res2Str("hours"));
            bitData = CalAddress.mGetConverterAddrToUInt16(data, 339);
			UpdateString(this.txtAccumTimeCondenserFan3, bitData, Emulty.mul0, Res2Str("hours"));

            // The pump-down pressure in register 345 is in signed tenths of bar.
            nVal = CalAddress.mGetConverterAddrToInt16(data, 345);
            UpdateString(this.txtSetupPumpDownPressure, nVal, Emulty.mul01, "bar");

            // Arguments follow the buffer order, and the sensor mask from 294 decides which
            // optional series get a point. The call is queued on the plotter's dispatcher.
            UpdateRealtimeGraph(curtemper, curhumi, indoorTemp, curLp, curHp, defrostTemp, dischargeTemp1, dischargeTemp2, temp);
            
            #region showHide Row Controls
            // A sensor row is 45 units high when its usage bit is set and collapses to zero height
            // otherwise, using the same bits as the chart series.
            ShowSensorRowDefinition(rdfLP, (temp & 0x01) > 0);
            ShowSensorRowDefinition(rdfHP, (temp & 0x02) > 0);
            ShowSensorRowDefinition(rdfDisTemp1, (temp & 0x04) > 0);
            ShowSensorRowDefinition(rdfDisTemp2, (temp & 0x08) > 0);
            ShowSensorRowDefinition(rdfIndoorTemp, (temp & 0x10) > 0);
            ShowSensorRowDefinition(rdfDefrost, (temp & 0x20) > 0);

            #endregion
        }
        /// <summary>
        /// Sets the row height directly when already on the row's UI thread, and otherwise queues
        /// the same work through the dispatcher. This lets UpdateUI be called from any thread.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }
        /// <summary>
        /// A height of 0 hides the row while keeping it in the grid, so it can be shown again by
        /// setting 45.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new System.Windows.GridLength(45);
            else
                rdf.Height = new System.Windows.GridLength(0);
        }        
        /// <summary>
        /// Can be called from the blink thread. Off the UI thread it queues itself on the label's
        /// dispatcher with the same argument. Hidden, not Collapsed, keeps the label's layout
        /// space, so the blinking does not shift other elements.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Loop run by the flicker thread until bthFlicker is cleared. Each pass flips bFlicker:
        /// the label is shown for 1.5 s and then hidden for 0.5 s, a two-second cycle, so it is
        /// visible three quarters of the time.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    // on
                    RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500); // sleep for 1.5 sec
                }
                else
                {
                    // off
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);  // sleep for 0.5 sec
                }
            }
        }

		/// <summary>
		/// Styles loaded from resources in Init and applied by SetHVACStateCall; they stay null if
		/// the resource lookup fails.
		/// </summary>
		private Style hvacOnStyle = null;
		private Style hvacOffStyle = null;
		/// <summary>
		/// Always queues the change with BeginInvoke, even on the UI thread, so the style is
		/// applied after the caller returns.
		/// </summary>
		private void SetHVACState(Border bd, bool bHVACState)
		{
			bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
		}
		/// <summary>
		/// Picks the ON or OFF style for the border. Setting a null style clears any explicit style
		/// on that border.
		/// </summary>
		private void SetHVACStateCall(Border bd, bool bHVACState)
		{
			if (bHVACState)
				bd.Style = hvacOnStyle;
			else
				bd.Style = hvacOffStyle;
		}

        /// <summary>
        /// Typed delegates for the BeginInvoke calls above. Their parameter lists must match the
        /// target methods exactly, or the dispatcher call throws when it runs.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, ushort bShowValues);

        /// <summary>
        /// Prints an unsigned value and its unit with no scaling, for example 30 and "%" give
        /// "30%".
        /// </summary>
        private void UpdateString(TextBlock element, ushort data, string unit)
        {
            UpdateTextBlock(element, string.Format("{0}{1}", data, unit));
        }

        /// <summary>
        /// mul0 prints the raw integer with "{0}{1}". mul01 multiplies by 0.1 and prints one
        /// decimal, for example 305 gives "30.5".
        /// </summary>
        private void UpdateString(TextBlock element, ushort data, Emulty mul, string unit)
        {
            bool bEqual = (mul == Emulty.mul0);
            UpdateTextBlock(element, string.Format(GetUpdateStringFormat(mul), bEqual ? data : data * GetMulty(mul), unit));
        }
        /// <summary>
        /// Signed version, so negative tenths print correctly, for example -20 with mul01 and "℃"
        /// gives "-2.0℃".
        /// </summary>
        private void UpdateString(TextBlock element, short data, Emulty mul, string unit)
        {
            bool bEqual = (mul == Emulty.mul0);
            UpdateTextBlock(element, string.Format(GetUpdateStringFormat(mul), bEqual ? data : data * GetMulty(mul), unit));
        }
        /// <summary>
        /// Checks the special values in the order given and uses the first matching label instead
        /// of the number, leaving out the unit. With no match, or a null label, it falls back to
        /// the scaled format. Example: -351 matching a sentinel gives "unused", while -350 gives
        /// "-35.0℃".
        /// </summary>
        private void UpdateString(TextBlock element, short data, Emulty mul, string unit,
            params UpdateTextItem[] datatoString)
        {
            bool bEqual = (mul == Emulty.mul0);
            bool bMatched = false;
            string mathedString = null;
            foreach (UpdateTextItem ti in datatoString)
            {
                if (data == ti.data)
                {
                    bMatched = true;
                    mathedString = ti.str;
                    break;
                }
            }
            if (bMatched && mathedString != null)
            {
                UpdateTextBlock(element, mathedString);
            }
            else
            {
                UpdateTextBlock(element, string.Format(GetUpdateStringFormat(mul), bEqual ? data : data * GetMulty(mul), unit));
            }
        }
		/// <summary>
		/// Unsigned version of the matching overload. The value is compared with the int in each
		/// item, so only non-negative entries can ever match here.
		/// </summary>
		private void UpdateString(TextBlock element, ushort data, Emulty mul, string unit, 
			params UpdateTextItem[] datatoString)
        {
            bool bEqual = (mul == Emulty.mul0);
			bool bMatched = false;
			string mathedString = null;
			foreach (UpdateTextItem ti in datatoString)
			{
				if (data == ti.data)
				{
					bMatched = true;
					mathedString = ti.str;
					break;
				}
			}
			if (bMatched && mathedString != null)
			{
				UpdateTextBlock(element, mathedString);
			}
			else
			{
				UpdateTextBlock(element, string.Format(GetUpdateStringFormat(mul), bEqual ? data : data * GetMulty(mul), unit));
			}
        }
        /// <summary>
        /// Matching overload with no scaling. Values without a matching label print as number and
        /// unit.
        /// </summary>
        private void UpdateString(TextBlock element, ushort data, string unit, 
			params UpdateTextItem[] datatoString)
        {
			bool bMatched = false;
			string mathedString = null;
			foreach(UpdateTextItem ti in datatoString)
			{
				if (data == ti.data)
				{
					bMatched = true;
					mathedString = ti.str;
					break;
				}
			}
			if (bMatched && mathedString != null)
			{
				UpdateTextBlock(element, mathedString);
			}
			else
			{
				UpdateTextBlock(element, string.Format("{0}{1}", data, unit));
			}
        }
        /// <summary>
        /// Pure enumeration display: a value with no matching label becomes the literal text
        /// "unknown" instead of a number.
        /// </summary>
        private void UpdateString(TextBlock element, ushort data, params UpdateTextItem[] datatoString)
        {
            bool bMatched = false;
            string mathedString = null;
            foreach (UpdateTextItem ti in datatoString)
            {
                if (data == ti.data)
                {
                    bMatched = true;
                    mathedString = ti.str;
                    break;
                }
            }
            if (bMatched && mathedString != null)
            {
                UpdateTextBlock(element, mathedString);
            }
            else
            {
                UpdateTextBlock(element, "unknown");
            }
        }
        /// <summary>
        /// Returns an integer format for mul0 and a fixed one-decimal format for every other Emulty
        /// value.
        /// </summary>
        private string GetUpdateStringFormat(Emulty mul)
        {
            if (mul == Emulty.mul0)
                return "{0}{1}";
            else
                return "{0:F1}{1}";
        }
        /// <summary>
        /// Scale factor paired with GetUpdateStringFormat: 1 for mul0, 0.1 otherwise. The two must
        /// stay in step, or values print with the wrong magnitude.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1 : 0.1;
        }

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher, because the observable buffers are
        /// tied to the UI and must not be changed from the data thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, ushort bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8, bShowValues);
        }
        /// <summary>
        /// Runs on the UI thread. It trims old points from every buffer, adds one point per visible
        /// series stamped with the same time, and attaches or detaches line graphs to match the
        /// sensor mask. Any exception inside is caught and discarded, so a failed update leaves the
        /// chart as it was at the point of failure.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, 
            double value4, double value5, double value6, double value7, double value8, ushort bShowValues)
        {
            // One timestamp is taken here and used for every new point, so all series share the
            // same X value for this snapshot.
            DateTime now = DateTime.Now;
            try
            {
                // Drops points from the head of the buffer while they are older than the
                // configured width in minutes × 60 seconds; for example a width of 10 keeps the
                // last 600 s. Because points are appended in time order, the first point still
                // inside the window ends the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // Series 1 gets a point on every accepted update, so its last timestamp is the
                // reference. If that timestamp is not before now (a repeat within the same clock
                // tick, or the clock moved back), the whole update is skipped and no series gets a
                // point.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                // Series 1 and 2 are always shown. The others follow the register 294 bits: indoor
                // 0x10, LP 0x01, HP 0x02, defrost 0x20, discharge 1 0x04, discharge 2 0x08.
                bool[] bShowGraph = new bool[8];
                bShowGraph[0] = true;
                bShowGraph[1] = true;
                bShowGraph[2] = (bShowValues & 0x10) > 0;
                bShowGraph[3] = (bShowValues & 0x01) > 0;
                bShowGraph[4] = (bShowValues & 0x02) > 0;
                bShowGraph[5] = (bShowValues & 0x20) > 0;
                bShowGraph[6] = (bShowValues & 0x04) > 0;
                bShowGraph[7] = (bShowValues & 0x08) > 0;

                //--- add Value
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                // A series that is switched off gets no point while it is hidden, so its buffer
                // keeps only older points until they age out.
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                if (bShowGraph[2]) rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                if (bShowGraph[3]) rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
                if (bShowGraph[4]) rtgraph_col5.Add(new RealtimeGraphItem { Date = now, Rate = value5 });
                if (bShowGraph[5]) rtgraph_col6.Add(new RealtimeGraphItem { Date = now, Rate = value6 });
                if (bShowGraph[6]) rtgraph_col7.Add(new RealtimeGraphItem { Date = now, Rate = value7 });
                if (bShowGraph[7]) rtgraph_col8.Add(new RealtimeGraphItem { Date = now, Rate = value8 });

                //--- add LineGraph
                bool bgraphChanged = false;
                // graphIdx holds the graph's index in the plotter's children, with -1 meaning the
                // graph is not attached.
                int graphIdx = -1;
                // Compares the wanted visibility of each series with whether its graph is
                // currently a child of the plotter. Any mismatch marks the set as changed.
                for (int i = 0; i < 8; i++)
                {
                    if (bShowGraph[i] && realtimePlotter.Children.IndexOf(gragh[i]) == -1)
                        bgraphChanged = true;
                    else
                        if (bShowGraph[i] == false && realtimePlotter.Children.IndexOf(gragh[i]) > -1)
                            bgraphChanged = true;
                }
                // On a change, every attached graph is removed and the wanted ones are added back
                // in index order. This keeps the plot and legend order the same no matter which
                // series toggled.
                if (bgraphChanged)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        graphIdx = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (graphIdx > -1)
                        {
                            gragh[i].RemoveFromPlotter();
                        }
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        graphIdx = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (bShowGraph[i] && graphIdx == -1)
                        {
                            gragh[i].AddToPlotter(realtimePlotter);
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion
        #region Animation spin/stop on/off
        /// <summary>
        /// A pair of a special raw value and the label shown in its place. The value is an int, so
        /// it can hold negative sentinels such as -351.
        /// </summary>
        public class UpdateTextItem
        {
            public int data;
            public string str;
            public UpdateTextItem(int data, string str)
            {
                this.data = data;
                this.str = str;
            }
        }
        /// <summary>
        /// Shared by UpdateUI and the flicker thread without locking. bFlicker is the current blink
        /// phase, thFlicker the running thread, and bthFlicker the flag that keeps the loop alive.
        /// </summary>
        private bool bFlicker = false;
        private Thread thFlicker = null;
        private bool bthFlicker = false;
        private enum Eunit
        {
            tem, per, co2, step, sec, hour, min, count, hours, unused
        }
        /// <summary>
        /// Display scaling: mul0 for raw integers, mul01 for values stored in tenths.
        /// </summary>
        private enum Emulty
        {
            mul0, mul01
        }
        #endregion

		/// <summary>
		/// Asks to toggle power through register 250, passing the last known value of that register
		/// (recent_data index 250 - 200 = 50) and the power bit 0x01.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so the click ends with an
			// error message.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			SetupChangePowerValue(250, (ushort)controller.recent_data[50], 0x01);
		}

		/// <summary>
		/// Returns the view to a blank state: animations stopped, LEDs off and every value text
		/// emptied. UpdateUI fills them again from the next snapshot.
		/// </summary>
		public override void InitializeUI()
		{
			// Stops every animation element at once instead of switching them one by one as
			// UpdateUI does.
			RunAnimation(ani, false);
			UpdateTextBlock(curDefrostTemp, "");
			UpdateTextBlock(curHumi, "");
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(txtPowerRemainTimeTitle, "");
			UpdateTextBlock(txtPowerRemainTime, "");
			// A zero byte with a zero mask turns each LED off. The warning images are reset
			// through the same call as the output LEDs.
			SetLEDForSystem(0, 0, this.imgOutputAirbow);
			SetLEDForSystem(0, 0, this.imgOutputSV);
			SetLEDForSystem(0, 0, this.imgOutputComp1);
			SetLEDForSystem(0, 0, this.imgOutputComp2);
			SetLEDForSystem(0, 0, this.imgOutputHotgasSV);
			SetLEDForSystem(0, 0, this.imgOutputHeater1);
			SetLEDForSystem(0, 0, this.imgOutputHeater2);
			SetLEDForSystem(0, 0, this.imgOutputHeater3);

			SetLEDForSystem(0, 0, this.imgOutputDefrost);
			SetLEDForSystem(0, 0, this.imgOutputInjection1);
			SetLEDForSystem(0, 0, this.imgOutputInjection2);
			SetLEDForSystem(0, 0, this.imgOutputCondenserFan1);
			SetLEDForSystem(0, 0, this.imgOutputCondenserFan2);
			SetLEDForSystem(0, 0, this.imgOutputCondenserFan3);
			SetLEDForSystem(0, 0, this.imgOutputEadoor);

			SetLEDForSystem(0, 0, this.imgWarnLP);
			SetLEDForSystem(0, 0, this.imgWarnHP);
			SetLEDForSystem(0, 0, this.imgWarnDIchargeTemp1);
			SetLEDForSystem(0, 0, this.imgWarnDIchargeTemp2);
			SetLEDForSystem(0, 0, this.imgWarnIndoorTemp);
			SetLEDForSystem(0, 0, this.imgWarnDefrostTemp);
			SetLEDForSystem(0, 0, this.imgWarnAirBow);
			SetLEDForSystem(0, 0, this.imgWarnComp1);
			SetLEDForSystem(0, 0, this.imgWarnComp2);
			SetLEDForSystem(0, 0, this.imgWarnOilLevel1);
			SetLEDForSystem(0, 0, this.imgWarnOilLevel2);
			SetLEDForSystem(0, 0, this.imgWarnINT);
			SetLEDForSystem(0, 0, this.imgWarnHeater);
			SetLEDForSystem(0, 0, this.imgWarnDefrost);
			SetLEDForSystem(0, 0, this.imgWarnDoor);
			SetLEDForSystem(0, 0, this.imgWarnOverCooling);
			SetLEDForSystem(0, 0, this.imgWarnCondenserFan1);
			SetLEDForSystem(0, 0, this.imgWarnCondenserFan2);
			SetLEDForSystem(0, 0, this.imgWarnCondenserFan3);
			SetLEDForSystem(0, 0, this.imgWarnLowTemp);
			SetLEDForSystem(0, 0, this.imgWarnHighTemp);
			SetLEDForSystem(0, 0, this.imgWarnLowHumi);
			SetLEDForSystem(0, 0, this.imgWarnHighHUmi);
			SetLEDForSystem(0, 0, this.imgWarnLowPress);
			SetLEDForSystem(0, 0, this.imgWarnHighPress);
			SetLEDForSystem(0, 0, this.imgWarnControlTemp);
			SetLEDForSystem(0, 0, this.imgWarnControlHumi);

			// The accumulated-time and settings texts are cleared so no stale values stay visible
			// between connections.
			UpdateTextBlock(this.txtAccumTimeAIrBlow, "");
			UpdateTextBlock(this.txtAccumTimeComp1, "");
			UpdateTextBlock(this.txtAccumTimeComp2, "");
			UpdateTextBlock(this.txtAccumTimeHeater1, "");
			UpdateTextBlock(this.txtAccumTimeHeater2, "");
			UpdateTextBlock(this.txtAccumTimeHeater3, "");
			UpdateTextBlock(this.txtAccumTimeCondenserFan1,"");
			UpdateTextBlock(this.txtAccumTimeCondenserFan2,"");
			UpdateTextBlock(this.txtAccumTimeCondenserFan3,"");

			UpdateTextBlock(this.txtSetupContolComp1, "");
			UpdateTextBlock(this.txtSetupContolComp2, "");
			UpdateTextBlock(this.txtSetupContolHeater1, "");
			UpdateTextBlock(this.txtSetupContolHeater2, "");
			UpdateTextBlock(this.txtSetupContolHeater3, "");
			UpdateTextBlock(this.txtSetupTemper, "");
			UpdateTextBlock(this.txtSetupHumi, "");
			UpdateTextBlock(this.txtSetupCoolingDev, "");
			UpdateTextBlock(this.txtSetupHumiDev, "");
			UpdateTextBlock(this.txtSetupHeatingDev, "");
			UpdateTextBlock(this.txtSetupRecoverStop, "");
			UpdateTextBlock(this.txtSetupStopDelay, "");
			UpdateTextBlock(this.txtSetupCoolingDelay, "");
			UpdateTextBlock(this.txtSetupHeatingDelay, "");
			UpdateTextBlock(this.txtSetupCompDelay, "");
			UpdateTextBlock(this.txtSetupPumpDown, "");
			UpdateTextBlock(this.txtSetupCompSwitch, "");
			UpdateTextBlock(this.txtSetupHeaterSwitch, "");
			UpdateTextBlock(this.txtSetupAirBlowType, "");
			UpdateTextBlock(this.txtSetupCondenserFanStep, "");
			UpdateTextBlock(this.txtSetupCondenserFanType, "");
			UpdateTextBlock(this.txtSetupCondenserFanHp, "");
			UpdateTextBlock(this.txtSetupCondenserFanHpDev, "");
			UpdateTextBlock(this.txtSetupComp1DischargeTempHigh, "");
			UpdateTextBlock(this.txtSetupComp1DischargeTempDev, "");
			UpdateTextBlock(this.txtSetupComp2DischargeTempHigh, "");
			UpdateTextBlock(this.txtSetupComp2DischargeTempDev, "");
			UpdateTextBlock(this.txtSetupCompLp, "");
			UpdateTextBlock(this.txtSetupCompLpDev, "");
			UpdateTextBlock(this.txtSetupDefrostType, "");
			UpdateTextBlock(this.txtSetupDefrostRunTime, "");
			UpdateTextBlock(this.txtSetupDefrostStart, "");
			UpdateTextBlock(this.txtSetupDefrostStop, "");
			UpdateTextBlock(this.txtSetupDefrostStartTemp, "");
			UpdateTextBlock(this.txtSetupDefrostStopTemp, "");
			UpdateTextBlock(this.txtSetupDefrostCycle, "");
			UpdateTextBlock(this.txtSetupDefrostStopAirblowDelay, "");
			UpdateTextBlock(this.txtSetupDefrostStopCoolingDelay, "");
			UpdateTextBlock(this.txtSetupDefrostStopHighTempDelay, "");
			UpdateTextBlock(this.txtSetupWarnLowTemp, "");
			UpdateTextBlock(this.txtSetupWarnHighTemp, "");
			UpdateTextBlock(this.txtSetupWarnLowHumi, "");
			UpdateTextBlock(this.txtSetupWarnHighHumi, "");
			UpdateTextBlock(this.txtSetupWarnLP, "");
			UpdateTextBlock(this.txtSetupWarnHP, "");
			UpdateTextBlock(this.txtSetupAO1, "");
			UpdateTextBlock(this.txtSetupAO2, "");
			UpdateTextBlock(this.txtSetupAO1Dev, "");
			UpdateTextBlock(this.txtSetupAO2Dev, "");
			UpdateTextBlock(this.txtSetupControlSensor, "");
			UpdateTextBlock(this.txtSetupLP, "");
			UpdateTextBlock(this.txtSetupLPDev, "");
			UpdateTextBlock(this.txtSetupHP, "");
			UpdateTextBlock(this.txtSetupHPDev, "");
			UpdateTextBlock(this.txtSetupDisTemp1, "");
			UpdateTextBlock(this.txtSetupDisTemp1Dev, "");
			UpdateTextBlock(this.txtSetupDisTemp2, "");
			UpdateTextBlock(this.txtSetupDisTemp2Dev, "");
			UpdateTextBlock(this.txtSetupIndoorTemp, "");
			UpdateTextBlock(this.txtSetupIndoorTempDev, "");
			UpdateTextBlock(this.txtSetupDefrostTemp, "");
			UpdateTextBlock(this.txtSetupDefrostTempDev, "");
			UpdateTextBlock(this.txtSetupControlTempDev, "");
			UpdateTextBlock(this.txtSetupControlHumiDev, "");
			UpdateTextBlock(this.txtConnAirBlow, "");
			UpdateTextBlock(this.txtConnAirBlowTime, "");
			UpdateTextBlock(this.txtConnComp1, "");
			UpdateTextBlock(this.txtConnComp1Time, "");
			UpdateTextBlock(this.txtConnComp2, "");
			UpdateTextBlock(this.txtConnComp2Time, "");
			UpdateTextBlock(this.txtConnOilLevel1, "");
			UpdateTextBlock(this.txtConnOilLevel1Time, "");
			UpdateTextBlock(this.txtConnOilLevel2, "");
			UpdateTextBlock(this.txtConnOilLevel2Time, "");
			UpdateTextBlock(this.txtConnInt, "");
			UpdateTextBlock(this.txtConnIntTime, "");
			UpdateTextBlock(this.txtConnDefrostStart, "");
			UpdateTextBlock(this.txtConnDefrostStartTime, "");
			UpdateTextBlock(this.txtConnHeater, "");
			UpdateTextBlock(this.txtConnHeaterTime, "");
			UpdateTextBlock(this.txtConnDefrostWarn, "");
			UpdateTextBlock(this.txtConnDefrostWarnTime, "");
			UpdateTextBlock(this.txtConnVeDoor, "");
			UpdateTextBlock(this.txtConnVeDoorTime, "");
			UpdateTextBlock(this.txtConnDoor, "");
			UpdateTextBlock(this.txtConnDoorTime, "");
			UpdateTextBlock(this.txtConnOverCooling, "");
			UpdateTextBlock(this.txtConnOverCoolingTime, "");
			UpdateTextBlock(this.txtConnCondenserFan1, "");
			UpdateTextBlock(this.txtConnCondenserFan1Time, "");
			UpdateTextBlock(this.txtConnCondenserFan2, "");
			UpdateTextBlock(this.txtConnCondenserFan2Time, "");
			UpdateTextBlock(this.txtConnCondenserFan3, "");
			UpdateTextBlock(this.txtConnCondenserFan3Time, "");
			UpdateTextBlock(this.txtConnRemote, "");
			UpdateTextBlock(this.txtRemoteTime, "");

			// Both buttons are reset with zero data and a zero mask, which shows them in their off
			// state.
			SetImagePowerButton(this.imgPower, 0, 0x00);												// 전원
			SetImageDefrostButton(this.imgForcedDefrost, 0, 0x00);										// 제상
		}
        /// <summary>
        /// Each numeric setup handler states the register, the allowed range in display units and
        /// the scale. multy 10 matches the tenths display used by UpdateUI. The guide text here
        /// reads "range : -35.0 ~ 80.0℃", with the label coming from resources.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 253;
            double min = -35;
            double max = 80;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// The deviation settings allow 0.1 to 9.9 in display units, which is 1 to 99 as stored
        /// tenths when multy is 10.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 254;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 255;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Humidity setpoint from 0 to 100 % in tenths.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 256;
            double min = 0;
            double max = 100;
            double multy = 10;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 257;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Delay settings accept 1 to 250 s, with 0 reserved as the "unused" value. The call passes
        /// that special value and its label, a false flag, and whether recent_data (index address -
        /// 200) currently holds 0.
        /// </summary>
        private void btnSetupRecoverStop_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 259;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 260;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 261;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 262;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 263;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        /// <summary>
        /// Same as the delay handlers, but the special value 0 is labelled "LP", matching how
        /// UpdateUI displays register 264.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 264;
            double min = 1;
            double max = 250;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, "LP", controller.recent_data[nAddress - 200] == 0);
        }
        /// <summary>
        /// Flips one bit of register 265. The same mask is passed both as the bit to change and as
        /// the bit to test, with labels for the set and clear states.
        /// </summary>
        private void btnSetupContolComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 265;
            ushort bitData = 0x01;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("run"), Res2Str("stop2"));
        }
        private void btnSetupContolComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 265;
            ushort bitData = 0x02;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("run"), Res2Str("stop2"));
        }
        /// <summary>
        /// The heater run bits sit in the upper byte of register 265: 0x0100, 0x0200 and 0x0400.
        /// </summary>
        private void btnSetupContolHeater1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 265;
            ushort bitData = 0x0100;
			SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("run"), Res2Str("stop2"));
        }
        private void btnSetupContolHeater2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 265;
            ushort bitData = 0x0200;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("run"), Res2Str("stop2"));
        }
        private void btnSetupContolHeater3_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 265;
            ushort bitData = 0x0400;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("run"), Res2Str("stop2"));
        }
        /// <summary>
        /// Offers the same value-to-label list that UpdateUI uses for register 266, with the
        /// current value from recent_data[66] preselected.
        /// </summary>
        private void btnSetupCompSwitch_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 266;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("sequencial"));
            li.Add(1, Res2Str("normal"));
            li.Add(2, Res2Str("runtime"));
            li.Add(3, Res2Str("simultaneous"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        private void btnSetupHeaterSwitch_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 267;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("sequencial"));
            li.Add(1, Res2Str("normal"));
            li.Add(2, Res2Str("runtime"));
            li.Add(3, Res2Str("simultaneous"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// Air-blow type: 0 means always, 1 interlocked, as shown for register 268.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 268;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("always"));
            li.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// Condenser fan steps from 0 to 3, where 0 shows as unused.
        /// </summary>
        private void btnSetupCondenserFanStep_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 269;
            double min = 0;
            double max = 3;
            double multy = 1;
            string unit = Res2Str("step");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , false, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupCondenserFanType_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 270;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("manual"));
            li.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// Pressure and discharge thresholds go through ParameterSetupControllerValue with the same
        /// range and scale arguments as the other numeric handlers.
        /// </summary>
        private void btnSetupCondenserFanHp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 271;
            double min = -1;
            double max = 50;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupCondenserFanHpDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 272;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupComp1DischargeTempHigh_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 273;
            double min = 0;
            double max = 130;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupComp1DischargeTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 274;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupComp2DischargeTempHigh_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 275;
            double min = 0;
            double max = 130;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupComp2DischargeTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 276;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// LP threshold range -1 to 50 bar in tenths, which is raw -10 to 500.
        /// </summary>
        private void btnSetupCompLp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 277;
            double min = -1;
            double max = 50;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupCompLpDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 278;
            double min = 0.1;
            double max = 9.9;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Lists the same four defrost types that UpdateUI displays for register 279.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 279;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("heater"));
            li.Add(2, Res2Str("natural"));
            li.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// Defrost run time is set in whole minutes from 1 to 60.
        /// </summary>
        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 280;
            double min = 1;
            double max = 60;
            double multy = 1;
            string unit = Res2Str("minute");
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// The defrost start and stop methods offer the same choices that UpdateUI displays for
        /// registers 281 and 282.
        /// </summary>
        private void btnSetupDefrostStart_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 281;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("cycle"));
            li.Add(1, Res2Str("temper"));
            li.Add(2, Res2Str("input"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 282;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("time"));
            li.Add(1, Res2Str("temper"));
            li.Add(2, Res2Str("time_temp"));
            li.Add(3, Res2Str("input"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// Defrost cycle from 1 to 24 in whole hours. The unit is a literal string here, not a
        /// resource.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 283;
            double min = 1;
            double max = 24;
            double multy = 1;
            string unit = "시간";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// The defrost start and stop temperatures share a range of -20 to 60 °C in tenths.
        /// </summary>
        private void btnSetupDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 284;
            double min = -20;
            double max = 60;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupDefrostStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 285;
            double min = -20;
            double max = 60;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Post-defrost delays accept 1 to 600 s with 0 as unused, and pass true as the flag,
        /// unlike the 259–264 delays, which pass false.
        /// </summary>
        private void btnSetupDefrostStopAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 286;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupDefrostStopCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 287;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnSetupDefrostStopHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 288;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        /// <summary>
        /// Analog output source selection, with the same three labels that UpdateUI uses for
        /// registers 289 and 290.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 289;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("cooling"));
            li.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 290;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("cooling"));
            li.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// The analog output deviations are whole percent (multy 1), from -20 to 20.
        /// </summary>
        private void btnSetupAO1Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 291;
            double min = -20;
            double max = 20;
            double multy = 1;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupAO2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 292;
            double min = -20;
            double max = 20;
            double multy = 1;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Control sensor choice for register 293, with 0 and 1 as the two options.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 293;
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, "CP03");
            li.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[nAddress - 200], nAddress, true, li);
        }
        /// <summary>
        /// The LP, HP, indoor and defrost sensor-usage bits cannot be changed from this view.
        /// Clicking only shows a message.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
			MessageBox.Show(Res2Str("cannot_change_setting"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Res2Str("cannot_change_setting"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Discharge sensors 1 and 2 can be switched: this flips bit 0x04 or 0x08 of register 294,
        /// the mask that also drives chart series 7 and 8 and their rows.
        /// </summary>
        private void btnSetupDisTemp1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 294;
            ushort bitData = 0x04;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupDisTemp2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 294;
            ushort bitData = 0x08;
            SettingBitValue2(sender, nAddress, bitData, bitData, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupIndoorTemp_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Res2Str("cannot_change_setting"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        private void btnSetupDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Res2Str("cannot_change_setting"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Sensor offsets from -20 to 20 in display units, stored as tenths.
        /// </summary>
        private void btnSetupLPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 295;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 296;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupDisTemp1Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 297;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupDisTemp2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 298;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupIndoorTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 299;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupDefrostTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 300;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupControlTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 303;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        private void btnSetupControlHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 304;
            double min = -20;
            double max = 20;
            double multy = 10;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
        /// <summary>
        /// Each contact-type handler flips one bit of register 305 between "N.C" and "N.O", using
        /// the same bit positions that UpdateUI reads.
        /// </summary>
        private void btnConnAirBlow_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x01;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x02;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x04;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnOilLevel1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x08;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnOilLevel2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x10;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        /// <summary>
        /// The Int input uses bit 0x80 of register 305; bits 0x20 and 0x40 have no handler here.
        /// </summary>
        private void btnConnInt_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x80;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnDefrostStart_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x0100;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnHeater_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x0200;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnDefrostWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x0400;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnVeDoor_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x0800;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnDoor_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x1000;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x2000;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnCondenserFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x4000;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnCondenserFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 305;
            ushort data = 0x8000;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        /// <summary>
        /// Condenser fan 3 and the remote input continue in register 306, bits 0x01 and 0x02.
        /// </summary>
        private void btnConnCondenserFan3_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 306;
            ushort data = 0x01;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        private void btnConnRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 306;
            ushort data = 0x02;
            SettingBitValue2(sender, nAddress, data, data, "N.C", "N.O");
        }
        /// <summary>
        /// Input delay times accept 1 to 600 s with 0 as unused, and follow the same pattern as the
        /// post-defrost delays.
        /// </summary>
        private void btnConnAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 307;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnComp1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 308;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnComp2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 309;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnOilLevel1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 310;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnOilLevel2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 311;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnIntTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 314;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnDefrostStartTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 315;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 316;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnDefrostWarnTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 317;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnVeDoorTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 318;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnDoorTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 319;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnOverCoolingTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 320;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnCondenserFan1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 321;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnCondenserFan2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 322;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnCondenserFan3Time_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 323;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        private void btnConnRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 324;
            double min = 1;
            double max = 600;
            double multy = 1;
            string unit = Res2Str("sec");
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, 0, Res2Str("unused"), controller.recent_data[nAddress - 200] == 0);
        }
        /// <summary>
        /// Alarm limits use a sentinel one step below the range as "unused": -351 here, since -35 ×
        /// 10 = -350 is the lowest valid raw value. The current raw value is compared with -351 to
        /// tell whether the limit is disabled.
        /// </summary>
        private void btnWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 325;
            double min = -35;
            double max = 80;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -351, Res2Str("unused"), controller.recent_data[nAddress - 200] == -351);
        }
        private void btnWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 326;
            double min = -35;
            double max = 80;
            double multy = 10;
            string unit = "℃";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -351, Res2Str("unused"), controller.recent_data[nAddress - 200] == -351);
        }
        /// <summary>
        /// Humidity limits use -1 as their sentinel, one step below 0.
        /// </summary>
        private void btnWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 327;
            double min = 0;
            double max = 100;
            double multy = 10;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -1, Res2Str("unused"), controller.recent_data[nAddress - 200] == -1);
        }
        private void btnWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 328;
            double min = 0;
            double max = 100;
            double multy = 10;
            string unit = "%";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -1, Res2Str("unused"), controller.recent_data[nAddress - 200] == -1);
        }
        /// <summary>
        /// Pressure limits use -11 as their sentinel, one step below -1 × 10 = -10.
        /// </summary>
        private void btnWarnLP_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 329;
            double min = -1;
            double max = 50;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -11, Res2Str("unused"), controller.recent_data[nAddress - 200] == -11);
        }
        private void btnWarnHP_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 330;
            double min = -1;
            double max = 50;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            SetupControllerValue_SingleMatchedValue(sender, unit, nAddress, multy, guide, min, max
                , true, -11, Res2Str("unused"), controller.recent_data[nAddress - 200] == -11);
        }

        /// <summary>
        /// Builds the range hint from the scale. multy 1 gives plain numbers, 10 or 0.1 one
        /// decimal, 100 or 0.01 two decimals, and any other factor an empty string. Example: -1 and
        /// 50 with multy 10 give "range : -1.0 ~ 50.0bar".
        /// </summary>
        private string RangeCreater(double min, double max, string unit, double multy)
        {
            if (multy == 1)
            {
                return string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else if (multy == 0.1 || multy == 10)
            {
                return string.Format("{0} : {1:f1} ~ {2:f1}{3}", Res2Str("range"), min, max, unit);
            }
            else if (multy == 0.01 || multy == 100)
            {
                return string.Format("{0} : {1:f2} ~ {2:f2}{3}", Res2Str("range"), min, max, unit);
            }

            return "";
        }

		/// <summary>
		/// Sends a forced-defrost request through register 250 with mask 0x20, based on the last
		/// known value at recent_data[50].
		/// </summary>
		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			SetupChangeDefrostValueCustom(250, (ushort)controller.recent_data[50], 0x20);
		}

		/// <summary>
		/// Refuses users with NORMAL authority. Otherwise it asks for confirmation, choosing the
		/// stop question when bit 0x10 of the current value shows a running defrost and the start
		/// question when it does not. It then writes the value with the request bit ORed in and
		/// reports success or the manager's error text.
		/// </summary>
		private void SetupChangeDefrostValueCustom(ushort address, ushort value, byte mask)
		{
			if (OwnerAuthority == UserAuthority.NORMAL)
			{
				MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Bit 0x10 is the same defrost-state bit that UpdateUI uses for the button image and
			// isDefrosting.
			bool bRunning = (value & 0x10) > 0;
			MessageBoxResult result;
			if (bRunning)
				result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo,
					 MessageBoxImage.Question);
			else
				result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo,
					 MessageBoxImage.Question);
			if (result == MessageBoxResult.No)
				return;

			// The request bit is set on top of the current value, for example 0x11 (power and
			// defrost on) | 0x20 gives 0x31, so the other bits of the word keep their values.
			ushort setValue = (ushort)(value | mask);
			Console.WriteLine(value);
			string unit = string.Format("{0} : {1}", Res2Str("defrost"), bRunning ? Res2Str("run") : Res2Str("stop"));
			// The last two arguments are 0x02 and the current defrost state as 1 or 0. The method
			// returns true when the write is accepted, and otherwise the error message comes from
			// XProtocolManager.
			if (SetValueForController(address, setValue, unit, 0x02, bRunning ? 1 : 0))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK,
					MessageBoxImage.Asterisk);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

        /// <summary>
        /// Pump-down pressure from -1 to 50 bar in tenths, written to register 345.
        /// </summary>
        private void btnSetupPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 345;
            double min = -1;
            double max = 50;
            double multy = 10;
            string unit = "bar";
            string guide = RangeCreater(min, max, unit, multy);
            ParameterSetupControllerValue(sender, unit, nAddress, multy, guide, min, max);
        }
	}
}
