/*
 * Shows the live state of one HVAC controller and lets the operator change its settings. UpdateUI
 * takes a raw byte array and reads each register through Util.CalAddress by its address, which
 * starts at 200. It turns bit flags into LEDs and state borders and scaled numbers into text. It
 * also adds temperature and humidity points to a rolling chart and, while one is open, feeds a
 * defrost schedule window. Click handlers work the other way: they read the register's current
 * value from controller.recent_data at index address minus 200 and pass address, scale and range
 * to base-class setup helpers that write the value back. A one-second timer blinks two stop labels
 * using flags that UpdateUI sets.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Util;
using Common;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrlSylenixHeatpump_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrlSylenixHeatpump_V110 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the chart. Index 0 (red) draws the temperature series and index 1
        /// (green) the humidity series, in the order Init adds them to realtimePlotter.
        /// </summary>
        protected Color[] rt_colors = null;
        /// <summary>
        /// Chart points for temperature (register 229). rtgraph_col2 holds humidity (register 230).
        /// UpdateRealtimeGraphCall appends to both in the same call with the same timestamp, so the
        /// two collections stay the same length.
        /// </summary>
        protected ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        protected ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Border styles loaded from this view's resources in Init and applied by SetHVACStateCall.
        /// Until Init runs they are null.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Blink requests for the halon-stop and remote-stop labels. UpdateUI rewrites both from
        /// register 245 on every frame, and stopFlickerTimer_Tick reads them. Nothing else changes
        /// them except InitializeUI, which clears them.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// One-second timer that drives the stop-label blinking. It is created in Init and tied to
        /// Loaded and Unloaded.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Parameterless constructor. It leaves controller unset, so click handlers that use
        /// controller need it assigned elsewhere before they run.
        /// </summary>
        public DV_HVACCO2VentCtrlSylenixHeatpump_V110()
        {
            // InitializeComponent must come first because Init uses realtimePlotter, the XAML
            // resources and the named text blocks it creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor. It shows the controller name and keeps the controller that click
        /// handlers read recent_data from and write settings to.
        /// </summary>
        public DV_HVACCO2VentCtrlSylenixHeatpump_V110(Common.Controller ctrl, string controllerName)
        {
            // The named elements must exist before UpdateTextBlock can write txtDetailController
            // and before Init wires the chart.
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// One-time setup shared by both constructors: chart series, state styles and the blink
        /// timer. It runs once per instance, so each series and timer handler is attached once.
        /// </summary>
        private void Init()
        {            
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);

            // The collections are created before AddLineGraph so that each data source wraps the
            // same collection UpdateRealtimeGraphCall later adds to and trims.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The resource strings "temper" and "humi" become the legend titles. Series order
            // follows rt_colors.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));

            // Moves the chart legend to the right side of the plot.
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // `as Style` yields null instead of throwing when a resource key is missing.
            // SetHVACStateCall would then assign a null style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Ticks once per second. The handler only flips visibility, so a blinking label is
            // visible one second and hidden the next.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded restarts the timer after Unloaded has stopped it. As a result the blinking
            // runs only while the view is in the visual tree, and a hidden view does not keep
            // ticking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Flips each stop label while its flag is set, so it appears every other tick. When the
        /// flag is clear the label is forced to Hidden, so it never stays visible after the
        /// condition ends. Hidden keeps the label's layout space, so surrounding controls do not
        /// shift while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible) txtHaronStop.Visibility = Visibility.Hidden;
                else txtHaronStop.Visibility = Visibility.Visible;
            }
            else
                txtHaronStop.Visibility = Visibility.Hidden;

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible) txtRemoteStop.Visibility = Visibility.Hidden;
                else txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
                txtRemoteStop.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Wraps a point collection as a chart data source. X comes from the date axis conversion
        /// of each item's Date and Y from its Rate. The caller keeps the collection, so later adds
        /// and removals on it are what the chart reads.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis turns DateTime into the double the plotter uses, so X positions line
            // up with that axis's tick labels.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Shows "N.C." when the masked bit of src[index] is set and "N.O." otherwise. The caller
        /// must pass an index inside src.
        /// </summary>
        private void SetContactPoint(Byte[] src, int index, byte mask, TextBlock txt)
        {
            if( (src[index] & mask) > 0 ) UpdateTextBlock(txt, "N.C.");
            else UpdateTextBlock(txt, "N.O.");
        }

        /// <summary>
        /// Decodes one frame from the controller and refreshes every field of the view. Word
        /// registers go through mGetConverterAddrToInt16 or mGetConverterAddrToUInt16. Bit
        /// registers use mGetConverterAddressPos, where the byte at pos + 1 and the byte at pos
        /// each carry eight flags. Signed reads hold values that can go below zero, such as
        /// temperatures and offsets. Unsigned reads hold counts, seconds and percentages. The chart
        /// is updated last with the temperature and humidity read along the way.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // A null or empty frame leaves every control showing its previous value.
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 i16;
            UInt16 u16;
            string s;

            // The current temperature and humidity are kept in these so they can be sent to the
            // chart at the end of the method.
            double t = 0.0, h = 0.0;

            int temp_pos = 0;
            // Register 207 is a bit register: the byte at pos + 1 holds eight output flags, tested
            // from 0x01 up to 0x80.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(207);

            SetLEDForSystem(data[temp_pos + 1], 0x01, imgOutputSupplyFan);
            SetLEDForSystem(data[temp_pos + 1], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[temp_pos + 1], 0x04, imgOutputCSV1);
            SetLEDForSystem(data[temp_pos + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[temp_pos + 1], 0x10, imgOutputCSV2);
            SetLEDForSystem(data[temp_pos + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[temp_pos + 1], 0x40, imgOutputHSV1);
            SetLEDForSystem(data[temp_pos + 1], 0x80, imgOutputHeater1);   

            // Register 208 carries the second group of eight output flags in its byte at pos + 1.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(208);

            SetLEDForSystem(data[temp_pos + 1], 0x01, imgOutputHSV2);
            SetLEDForSystem(data[temp_pos + 1], 0x02, imgOutputHeater2);
            SetLEDForSystem(data[temp_pos + 1], 0x04, imgOutputDHHeater1);
            SetLEDForSystem(data[temp_pos + 1], 0x08, imgOutputDHHeater2);
            SetLEDForSystem(data[temp_pos + 1], 0x10, imgOutputHumi1);
            SetLEDForSystem(data[temp_pos + 1], 0x20, imgOutputHumi2);
            SetLEDForSystem(data[temp_pos + 1], 0x40, imgOutputWaterSupply);
            SetLEDForSystem(data[temp_pos + 1], 0x80, imgOutputFreezeProtectionHeater);  

            // Temperatures are signed tenths of a degree. For example, a raw value of 235 shows as
            // "23.5℃" and a raw value of -45 shows as "-4.5℃".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(curFreezeProtection, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(curSA, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(curEA, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(curMix, s);

            // Analog output levels are shown as whole percentages without scaling, so a raw 75
            // shows as "75%".
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO1, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO2, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtAO3, string.Format("{0}%", u16));
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtAO4, string.Format("{0}%", u16));

            // Stage counts are shown as the raw number followed by the localized "step" text.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            s = string.Format("{0}{1}", i16, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            s = string.Format("{0}{1}", i16, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            s = string.Format("{0}{1}", i16, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            s = string.Format("{0}{1}", i16, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            s = string.Format("{0}{1}", i16, Res2Str("step"));
            UpdateTextBlock(txtDehumiHeaterStep, s);

            // Registers 229 and 230 are the live temperature and humidity. Their scaled values
            // also go to the chart, so t and h are assigned here, not only formatted.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            t = i16 * 0.1;
            s = string.Format("{0:F1}℃", t);
            UpdateTextBlock(curTemper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            h = i16 * 0.1;
            s = string.Format("{0:F1}%", h);
            UpdateTextBlock(curHumid, s);

            // Register 245 is the operating status. At pos + 1, bit 0x01 drives the power image,
            // 0x40 the forced-defrost image and 0x02 through 0x20 the run and mode borders. At pos
            // + 0, 0x20 drives the schedule-stop border, and 0x40 and 0x80 drive the two blink
            // flags.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(245);

            // The same bits (0x01 for power, 0x40 for defrost) are what imgPower_MouseUp and
            // imgForcedDefrost_MouseUp pass to the setup helpers, so the image and the toggle act
            // on one flag.
            SetImagePowerButton(imgPower, data[temp_pos + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[temp_pos + 1], 0x40);
            // SetHVACState only queues a style change on the dispatcher, so the borders update
            // after this method returns.
            if ((data[temp_pos + 1] & 0x02) > 0) SetHVACState(bdRun, true);
            else SetHVACState(bdRun, false);
            if ((data[temp_pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[temp_pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[temp_pos + 1] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[temp_pos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);
            // These flags come from the other byte of register 245 (pos + 0), not the byte used
            // for the mode borders above.
            if ((data[temp_pos + 0] & 0x20) > 0) SetHVACState(bdScheduleStop, true);
            else SetHVACState(bdScheduleStop, false);
            // The stop flags are stored, not shown directly. The next stopFlickerTimer tick,
            // within one second, starts or stops the blinking.
            if ((data[temp_pos + 0] & 0x40) > 0) bHaronStop = true;
            else bHaronStop = false;
            if ((data[temp_pos + 0] & 0x80) > 0) bRemoteStop = true;
            else bRemoteStop = false;

            // Register 246 carries warnings in both bytes: six flags at pos + 1 and eight at pos +
            // 0.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(246);

            SetLEDForWarning(data[temp_pos + 1], 0x01, imgWarnFreezeProtection);
            SetLEDForWarning(data[temp_pos + 1], 0x02, imgWarnSATemperSensor);
            SetLEDForWarning(data[temp_pos + 1], 0x04, imgWarnEATemperSensor);
            SetLEDForWarning(data[temp_pos + 1], 0x08, imgWarnMixTemperSensor);
            SetLEDForWarning(data[temp_pos + 1], 0x10, imgWarnTemper);
            SetLEDForWarning(data[temp_pos + 1], 0x20, imgWarnHumi);
            SetLEDForWarning(data[temp_pos + 0], 0x01, imgWarnLowTemper);
            SetLEDForWarning(data[temp_pos + 0], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[temp_pos + 0], 0x04, imgWarnLowHumi);
            SetLEDForWarning(data[temp_pos + 0], 0x08, imgWarnHighHumi);
            SetLEDForWarning(data[temp_pos + 0], 0x10, imgWarnCoolingComp1);
            SetLEDForWarning(data[temp_pos + 0], 0x20, imgWarnCoolingComp2);
            SetLEDForWarning(data[temp_pos + 0], 0x40, imgWarnHeatingComp1);
            SetLEDForWarning(data[temp_pos + 0], 0x80, imgWarnHeatingComp2);

            // Register 247 holds eight more warning flags in its byte at pos + 1.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(247);

            SetLEDForWarning(data[temp_pos + 1], 0x01, imgWarnHumidifier);
            SetLEDForWarning(data[temp_pos + 1], 0x02, imgWarnSAFan);
            SetLEDForWarning(data[temp_pos + 1], 0x04, imgWarnRAFan);
            SetLEDForWarning(data[temp_pos + 1], 0x08, imgWarnWaterLeak);
            SetLEDForWarning(data[temp_pos + 1], 0x10, imgWarnWaterLevel);
            SetLEDForWarning(data[temp_pos + 1], 0x20, imgWarnWaterShortage);
            SetLEDForWarning(data[temp_pos + 1], 0x40, imgWarnDP);
            SetLEDForWarning(data[temp_pos + 1], 0x80, imgWarnFreezeProtectionHeater);  

            // Setpoint registers are shown with the same 0.1 scaling that the setup click handlers
            // reverse with their factor of 10.0. A raw 240 shows as "24.0℃".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupTemper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupHumid, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupCoolingDev, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupHeatingDev, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupHumiDev, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupDehumiDev, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupHeaterDev, s);

            // Fan and damper proportions are plain whole percentages. Their setup handlers use a
            // factor of 1.0 to match.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupSAFanProp, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupRAFanProp, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupOADamper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupEADamper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupRADamper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupSADamper, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupMixDamper, s);

            // For delay registers, 0 means the feature is off and shows the "unused" text. Any
            // other value is seconds; for example, 30 shows as "30" followed by the localized
            // seconds suffix.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (u16 == 0)	UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (u16 == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (u16 == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (u16 == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (u16 == 0) UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", u16, Res2Str("sec")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDehumiHeaterDelay, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchingDelay, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, s);

            // Register 272 is a signed temperature in tenths. 0 shows as "unused", and 55 shows as
            // "5.5℃".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            if (i16 == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", i16*0.1));

            // Register 273 is an on/off selection: 0 shows as "unused" and 1 as "used".
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("used");
            UpdateTextBlock(txtSetupHumiInCooling, s);

            // Step-mode registers map 0 to "unused", 1 and 2 to that many stages, and 3 to
            // proportional control. These are the same codes the step click handlers offer.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = "1"+Res2Str("step");
            else if (u16 == 2) s = "2" + Res2Str("step");
            else if (u16 == 3) s = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = "1" + Res2Str("step");
            else if (u16 == 2) s = "2" + Res2Str("step");
            else if (u16 == 3) s = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = "1" + Res2Str("step");
            else if (u16 == 2) s = "2" + Res2Str("step");
            else if (u16 == 3) s = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = "1" + Res2Str("step");
            else if (u16 == 2) s = "2" + Res2Str("step");
            else if (u16 == 3) s = Res2Str("proportion");
            UpdateTextBlock(txtSetupDehumiStep, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = "1" + Res2Str("step");
            else if (u16 == 2) s = "2" + Res2Str("step");
            else if (u16 == 3) s = Res2Str("proportion");
            UpdateTextBlock(txtSetupDehumiHeaterStep, s);

            // Register 279 is the defrost on/off selection, decoded like the other on/off
            // registers.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("used");

            UpdateTextBlock(txtDefrostSetupOperation, s);

            int i;

            // Register 281 is the defrost duration in minutes. u16 keeps this value for the
            // schedule calls below, where it is passed as the length of every slot.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            s = string.Format("{0}{1}", u16, Res2Str("minute"));
            UpdateTextBlock(txtDefrostSetupTime, s);

            // defrostScheduleWnd is non-null only while btnDefrostSchedule_Click has its modal
            // window open, so the chart is fed live data only during that time.
            if (defrostScheduleWnd != null)
            {
                // The controller's current hour and minute come from the low bytes of registers
                // 200 and 201.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));
                // Slot n takes its hour from register 281 + n and its minute from register 291 +
                // n. For example, slot 1 uses 282 and 292, and slot 10 uses 291 and 301.
                // SetDefrostTimeForDWController writes the same pairs.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 282), Util.CalAddress.mGetConverterAddrToLowByte(data, 292), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToLowByte(data, 293), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 284), Util.CalAddress.mGetConverterAddrToLowByte(data, 294), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 285), Util.CalAddress.mGetConverterAddrToLowByte(data, 295), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 286), Util.CalAddress.mGetConverterAddrToLowByte(data, 296), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 287), Util.CalAddress.mGetConverterAddrToLowByte(data, 297), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 288), Util.CalAddress.mGetConverterAddrToLowByte(data, 298), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 289), Util.CalAddress.mGetConverterAddrToLowByte(data, 299), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 290), Util.CalAddress.mGetConverterAddrToLowByte(data, 300), u16);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, Util.CalAddress.mGetConverterAddrToLowByte(data, 291), Util.CalAddress.mGetConverterAddrToLowByte(data, 301), u16);

                // Register 280 is a bitmask of enabled slots, where bit n-1 enables slot n. The
                // register read here replaces the duration held in u16, which is no longer needed.
                u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
                for (i = 1; i <= 10; i++)
                {
                    // For example, with a mask of 0x0005, slot 1 tests 0x0001 (enabled), slot 2
                    // tests 0x0002 (disabled), and slot 3 tests 0x0004 (enabled).
                    ushort bit_val = (ushort)(1 << (i - 1));
                    defrostScheduleWnd.scheduleChart.SetDefrostTimeUsed(i, ((u16 & bit_val) > 0));
                }
            }


            // Sensor-use registers 302 to 305 also show or collapse the matching row in the
            // current-values panel. 0 hides the row and 1 shows it at full height.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (u16 == 0)
            {
                s = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdeFreezeProtection, false);
            }
            else if (u16 == 1)
            {
                s = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdeFreezeProtection, true);
            }
            UpdateTextBlock(txtSetupFreezeProtectionSensor, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (u16 == 0)
            {
                s = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefSA, false);
            }
            else if (u16 == 1)
            {
                s = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefSA, true);
            }
            UpdateTextBlock(txtSetupSATemperSensor, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (u16 == 0)
            {
                s = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefEA, false);
            }
            else if (u16 == 1)
            {
                s = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefEA, true);
            }
            UpdateTextBlock(txtSetupEATemperSensor, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (u16 == 0)
            {
                s = Res2Str("unused");
                ShowTHCurrentInCurValuesPanel(rdefMix, false);
            }
            else if (u16 == 1)
            {
                s = Res2Str("used");
                ShowTHCurrentInCurValuesPanel(rdefMix, true);
            }
            UpdateTextBlock(txtSetupMixTemperSensor, s);

            // Calibration offsets are signed tenths, so a raw -15 shows as "-1.5℃".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionCal, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupSATemperCal, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupEATemperCal, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupMixTemperCal, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupTemperCal, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupHumiCal, s);

            // A raw -451 (-45.1℃) is one step below the -45.0 lower limit that the temperature
            // alarm handlers accept. It shows as "unused" and is the special value those handlers
            // offer.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            if (i16 == -451) UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", i16 * 0.1));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            if (i16 == -451) UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", i16 * 0.1));

            // For humidity alarms the special value is -1 (-0.1%), one step below the 0.0 lower
            // limit. It shows as "unused".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            if (i16 == -1) UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", i16 * 0.1));

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            if (i16 == -1) UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", i16 * 0.1));

            // The AO function code (0 to 14) maps to the same label list that
            // btnSetupAO1Output_Click offers. One label is written to both the live AO title and
            // the setup field, so they always agree.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("cooling");
            else if (u16 == 2) s = Res2Str("heating");
            else if (u16 == 3) s = Res2Str("humidify");
            else if (u16 == 4) s = Res2Str("dehumi");
            else if (u16 == 5) s = Res2Str("heater");
            else if (u16 == 6) s = Res2Str("temper_record");
            else if (u16 == 7) s = Res2Str("humi_record");
            else if (u16 == 8) s = Res2Str("sa_fan");
            else if (u16 == 9) s = Res2Str("ra_fan");
            else if (u16 == 10) s = Res2Str("oa_damper");
            else if (u16 == 11) s = Res2Str("ea_damper");
            else if (u16 == 12) s = Res2Str("ra_damper");
            else if (u16 == 13) s = Res2Str("sa_damper");
            else if (u16 == 14) s = Res2Str("mix_damper");
            UpdateTextBlock(txtAO1Title, s);
            UpdateTextBlock(txtSetupAO1Output, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("cooling");
            else if (u16 == 2) s = Res2Str("heating");
            else if (u16 == 3) s = Res2Str("humidify");
            else if (u16 == 4) s = Res2Str("dehumi");
            else if (u16 == 5) s = Res2Str("heater");
            else if (u16 == 6) s = Res2Str("temper_record");
            else if (u16 == 7) s = Res2Str("humi_record");
            else if (u16 == 8) s = Res2Str("sa_fan");
            else if (u16 == 9) s = Res2Str("ra_fan");
            else if (u16 == 10) s = Res2Str("oa_damper");
            else if (u16 == 11) s = Res2Str("ea_damper");
            else if (u16 == 12) s = Res2Str("ra_damper");
            else if (u16 == 13) s = Res2Str("sa_damper");
            else if (u16 == 14) s = Res2Str("mix_damper");
            UpdateTextBlock(txtAO2Title, s);
            UpdateTextBlock(txtSetupAO2Output, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("cooling");
            else if (u16 == 2) s = Res2Str("heating");
            else if (u16 == 3) s = Res2Str("humidify");
            else if (u16 == 4) s = Res2Str("dehumi");
            else if (u16 == 5) s = Res2Str("heater");
            else if (u16 == 6) s = Res2Str("temper_record");
            else if (u16 == 7) s = Res2Str("humi_record");
            else if (u16 == 8) s = Res2Str("sa_fan");
            else if (u16 == 9) s = Res2Str("ra_fan");
            else if (u16 == 10) s = Res2Str("oa_damper");
            else if (u16 == 11) s = Res2Str("ea_damper");
            else if (u16 == 12) s = Res2Str("ra_damper");
            else if (u16 == 13) s = Res2Str("sa_damper");
            else if (u16 == 14) s = Res2Str("mix_damper");
            UpdateTextBlock(txtAO3Title, s);
            UpdateTextBlock(txtSetupAO3Output, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            if (u16 == 0) s = Res2Str("unused");
            else if (u16 == 1) s = Res2Str("cooling");
            else if (u16 == 2) s = Res2Str("heating");
            else if (u16 == 3) s = Res2Str("humidify");
            else if (u16 == 4) s = Res2Str("dehumi");
            else if (u16 == 5) s = Res2Str("heater");
            else if (u16 == 6) s = Res2Str("temper_record");
            else if (u16 == 7) s = Res2Str("humi_record");
            else if (u16 == 8) s = Res2Str("sa_fan");
            else if (u16 == 9) s = Res2Str("ra_fan");
            else if (u16 == 10) s = Res2Str("oa_damper");
            else if (u16 == 11) s = Res2Str("ea_damper");
            else if (u16 == 12) s = Res2Str("ra_damper");
            else if (u16 == 13) s = Res2Str("sa_damper");
            else if (u16 == 14) s = Res2Str("mix_damper");
            UpdateTextBlock(txtAO4Title, s);
            UpdateTextBlock(txtSetupAO4Output, s);

            // AO corrections are signed whole percentages without scaling, matching the factor of
            // 1.0 in their setup handlers.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupAO1Correction, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupAO2Correction, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupAO3Correction, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            s = string.Format("{0}%", i16);
            UpdateTextBlock(txtSetupAO4Correction, s);

            // The +1 picks the byte of register 324 whose bits 0x01 to 0x08 give the output
            // direction for AO1 to AO4. A set bit shows "reverse" and a clear bit shows "direct".
            // ChangeAODirection flips these bits.
            temp_pos = Util.CalAddress.mGetConverterAddressPos(324) + 1;
            UpdateTextBlock(txtSetupAO1Direction, (data[temp_pos] & 0x01) > 0 ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO2Direction, (data[temp_pos] & 0x02) > 0 ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO3Direction, (data[temp_pos] & 0x04) > 0 ? Res2Str("reverse") : Res2Str("direct"));
            UpdateTextBlock(txtSetupAO4Direction, (data[temp_pos] & 0x08) > 0 ? Res2Str("reverse") : Res2Str("direct"));

            // The recording range limits are signed tenths: temperature in ℃, humidity in %.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            s = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, s);

            // Register 329 gives the contact type of each input. The byte at pos + 1 covers eight
            // inputs; a set bit shows "N.C", a clear bit "NO".
            temp_pos = Util.CalAddress.mGetConverterAddressPos(329) + 1;
            UpdateTextBlock(txtCPSF, (data[temp_pos] & 0x01) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPRF, (data[temp_pos] & 0x02) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPCoolingComp1, (data[temp_pos] & 0x04) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPCoolingComp2, (data[temp_pos] & 0x08) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPHeatingComp1, (data[temp_pos] & 0x10) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPHeatingComp2, (data[temp_pos] & 0x20) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLeak, (data[temp_pos] & 0x40) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPDP, (data[temp_pos] & 0x80) > 0 ? "N.C" : "NO");

            // Stepping back one byte reaches the other half of register 329, whose low six bits
            // cover the remaining inputs.
            temp_pos--;

            UpdateTextBlock(txtCPHumi, (data[temp_pos] & 0x01) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPFreezeHeater, (data[temp_pos] & 0x02) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLevel1, (data[temp_pos] & 0x04) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPWaterLevel2, (data[temp_pos] & 0x08) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPHalon, (data[temp_pos] & 0x10) > 0 ? "N.C" : "NO");
            UpdateTextBlock(txtCPRemoteStop, (data[temp_pos] & 0x20) > 0 ? "N.C" : "NO");

            // Alarm delay registers 331 to 344 follow the delay rule: 0 shows as "unused",
            // anything else is seconds.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingComp1Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingComp2Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingComp1Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingComp2Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLeakAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupFreezeHeaterAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLevel1Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLevel2Alarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            if (u16 == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, s);

            // Running-hour counters are unsigned, so they show 0 to 65535 hours followed by the
            // localized "hours" text.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            UpdateTextBlock(txtSAFanAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            UpdateTextBlock(txtRAFanAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            UpdateTextBlock(txtDehumiHeater1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 356);
            UpdateTextBlock(txtDehumiHeater2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 357);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 358);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            UpdateTextBlock(txtFreezeHeaterAccumTime, string.Format("{0}{1}", u16, Res2Str("hours")));

            // Register 380 is the freeze-protection setpoint and 381 its deviation, both signed
            // tenths of a degree.
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupFreezeProtection, s);

            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 381);
            s = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionDev, s);

            // Alternation registers: 0 shows the "seq_shift" text and 1 the "integral_shift" text.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 382);
            if (u16 == 0) s = Res2Str("seq_shift");
            else if (u16 == 1) s = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, s);

            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 383);
            if (u16 == 0) s = Res2Str("seq_shift");
            else if (u16 == 1) s = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, s);

            // The chart update is queued after all fields are decoded. It uses the live
            // temperature and humidity from registers 229 and 230.
            UpdateRealtimeGraph(t, h);
        }

        /// <summary>
        /// Shows or collapses a grid row. If called on the row's own thread it resizes at once;
        /// otherwise it queues the resize through BeginInvoke, so the caller does not wait.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// A height of 45 shows the row and 0 collapses it, so the rows below move up instead of
        /// leaving a gap.
        /// </summary>
        void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Always queues the call on the plotter's dispatcher, even on that thread. The collections
        /// are then only changed on the thread that owns the chart, in the order UpdateUI called.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Adds one temperature/humidity point pair and drops points that have scrolled out of the
        /// chart window. The window length is RealtimeGraphWidth minutes. Any exception is logged
        /// so a chart error cannot break the dispatcher queue.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Captured once so both series get the same timestamp and so the duplicate check
            // compares against one instant.
            DateTime dt = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                // Removes from the front while the oldest point is older than the window. Points
                // are appended in time order, so the loop can stop at the first point that is
                // still in range. For example, with RealtimeGraphWidth = 10, points older than 600
                // seconds are dropped.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Trims the humidity series by the same rule, so both series cover the same time
                // span.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Skips the new point when it is not later than the last one, so two frames in the
                // same instant do not create duplicate X values. Only the temperature series is
                // checked because both series are always appended together.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = dt,
                    Rate = value1
                });
                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = dt,
                    Rate = value2
                });
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace and otherwise discards the error, so one failed
                // update drops only that point.
                Logging.PrintLog("DV_HVACCO2VentCtrlSylenixHeatpump_V110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" +
                   ex.StackTrace);
            }

        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Queues a border style change on the border's dispatcher, so it works from any thread but
        /// applies only after the current dispatcher work has finished.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // true uses the "HVACStateON" style and false uses "HVACStateOFF", both cached in
            // Init.
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Toggles the unit's power through the base-class helper. Without a controller it only
        /// shows an error dialog.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // recent_data[45] is register 245, the same status register UpdateUI reads. Bit 0x01
            // is the power flag shown on imgPower.
            SetupChangePowerValue((ushort)245, (ushort)this.controller.recent_data[45], 0x01);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Bit 0x40 of register 245 is the forced-defrost flag shown on imgForcedDefrost.
            SetupChangeDefrostValue((ushort)245, (ushort)this.controller.recent_data[45], 0x40);
        }

        /// <summary>
        /// Setpoint handlers pass the unit, the register address, a scale factor, the range text
        /// and the numeric limits to SetupControllerValue. The factor 10.0 matches the 0.1 scaling
        /// UpdateUI uses for register 248.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -40.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 248, 10.0, rangeStr, -40.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 249, 10.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~3000ppm", Res2Str("range"));
            // CO2 values are whole ppm, so the scale factor is 1.0.
            SetupControllerValue(sender, "ppm", 384, 1.0, rangeStr, 0, 3000);
        }

        private void btnSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -40.0~30.0℃", Res2Str("range"));
            // Freeze-protection setpoint register 380, in tenths of a degree, from -40.0 to 30.0.
            SetupControllerValue(sender, "℃", 380, 10.0, rangeStr, -40.0, 30.0);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // Deviation settings share a 0.1 to 20.0 range in tenths. A deviation of 0 cannot be
            // entered.
            SetupControllerValue(sender, "℃", 250, 10.0, rangeStr, 0.1, 20.0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 251, 10.0, rangeStr, 0.1, 20.0);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1.0~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 252, 10.0, rangeStr, 1.0, 20.0);
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1.0~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 253, 10.0, rangeStr, 1.0, 20.0);
        }

        private void btnSetupHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 254, 10.0, rangeStr, 0.1, 20.0);
        }

        private void btnSetupFreezeProtectionDev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 381, 10.0, rangeStr, 0.1, 20.0);
        }

        private void btnSetupCO2Dev_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~300ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 385, 1.0, rangeStr, 1, 300);
        }

        private void btnSetupSAFanProp_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            // Fan proportion and damper registers hold whole percentages, so the factor is 1.0 and
            // the range 0 to 100.
            SetupControllerValue(sender, "%", 255, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupRAFanProp_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 256, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 257, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 258, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 259, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 260, 1.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 261, 1.0, rangeStr, 0.0, 100.0);
        }
        /// <summary>
        /// Delay handlers use SetupControllerValue_SingleMatchedValue. It takes the allowed range
        /// (1 to 250 seconds), the special value 0.0 with its "unused" label, and whether the
        /// register currently holds that special value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // recent_data[63] is register 263. Comparing it with 0 tells the helper whether the
            // setting is currently "unused", matching what UpdateUI displays.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"),
                263, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[63] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                264, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[64] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                265, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[65] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                266, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[66] == 0);
        }
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"),
                267, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[67] == 0);
        }
        /// <summary>
        /// From here the address is held in a local, and recent_data[address - 200] finds its
        /// current value without a second hard-coded index.
        /// </summary>
        private void btnSetupDehumiHeaterDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 268;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupSwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 270;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 271;
            string rangeStr = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // Register 271 allows up to 600 seconds instead of the 250 used by the other delays. 0
            // still means "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 272;
            string rangeStr = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // Register 272 is scaled by 10 because it is shown in tenths of a degree. 0.0 is the
            // "unused" value, which is why the range starts at 0.1.
            SetupControllerValue_SingleMatchedValue(sender, "℃", address, 10.0, rangeStr, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// List settings build the code-to-label table and pass the current raw value so the dialog
        /// can preselect it. Register 273 accepts only 0 and 1.
        /// </summary>
        private void btnSetupHumiInCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 273;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Step-mode codes 0 to 3 must match the decoding UpdateUI uses for registers 274 to 278.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 274;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 276;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupDehumiHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Alternation registers 382 and 383 take code 0 or 1. UpdateUI shows these codes with the
        /// "seq_shift" and "integral_shift" texts.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 382;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 383;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 279 turns defrost on or off with codes 0 and 1.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 281 is the defrost duration in whole minutes, 1 to 200. UpdateUI also passes it
        /// to the schedule chart as each slot's length.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 281, 1.0, rangeStr, 1.0, 200.0);
        }

        /// <summary>
        /// Opens the ten-slot defrost schedule as a modal window. It is refused while the
        /// controller is running.
        /// </summary>
        private void btnDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Using Schedule Chart
            defrostScheduleWnd = new ScheduleChartWnd();
            // Configures the chart for ten slots, each with its own enable flag, under equipment
            // number 0.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.IsShowScheduleUsed = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;

            // The chart is given the converter and controller IDs. ChangeDefrostTime reads them
            // back from the first three bytes of each buffer the chart sends.
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            // Slot edits made in the chart come back through ChangeDefrostTime and are written to
            // the controller as soon as they are made.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes. Meanwhile the non-null field lets
            // UpdateUI push current time and slot data into the chart.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from writing to the closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks an edit buffer from the schedule chart. Bytes 0–1 hold the converter ID, byte 2
        /// the controller ID, byte 3 the equipment number, byte 4 the slot number, bytes 5 and 6
        /// hour and minute, and byte 7 the enable flag. The buffer needs at least 8 bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            Byte controller_id = 0;
            Byte eqpNo = 0;
            Byte cnt = 0;
            Byte hour = 0;
            Byte min = 0;
            Byte used = 0;

            // BitConverter reads the two bytes in the machine's byte order.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            cnt = buffer[4];
            hour = buffer[5];
            min = buffer[6];
            used = buffer[7];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, cnt, hour, min, used);
        }

        /// <summary>
        /// Writes one defrost slot: hour to register 281 + count, minute to register 291 + count,
        /// then updates that slot's bit in the enable mask at register 280. Errors are logged, not
        /// thrown, because this runs from the chart's event.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute, byte used)
        {
            try
            {
                if (this.controller != null)
                {
                    UInt16 addr1 = 0, addr2 = 0;
                    // count is the 1-based slot number. For example, slot 4 writes its hour to 285
                    // and its minute to 295, the same pairs UpdateUI reads.
                    switch (count)
                    {
                        case 1:
                            addr1 = 282;
                            addr2 = 292;
                            break;
                        case 2:
                            addr1 = 283;
                            addr2 = 293;
                            break;
                        case 3:
                            addr1 = 284;
                            addr2 = 294;
                            break;
                        case 4:
                            addr1 = 285;
                            addr2 = 295;
                            break;
                        case 5:
                            addr1 = 286;
                            addr2 = 296;
                            break;
                        case 6:
                            addr1 = 287;
                            addr2 = 297;
                            break;
                        case 7:
                            addr1 = 288;
                            addr2 = 298;
                            break;
                        case 8:
                            addr1 = 289;
                            addr2 = 299;
                            break;
                        case 9:
                            addr1 = 290;
                            addr2 = 300;
                            break;
                        case 10:
                            addr1 = 291;
                            addr2 = 301;
                            break;
                    }

                    // The change log text goes with the minute write only, so each slot change is
                    // logged once.
                    string logMessage = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(addr1, (double)hour);
                    SetValueForController(addr2, (double)minute, logMessage);

                    // Read-modify-write of the enable mask using recent_data[80] (register 280).
                    // For example, slot 3 gives bit 0x0004: used sets it, otherwise the mask is
                    // ANDed with 0xFFFB, leaving the other slots unchanged.
                    ushort bit_val = (ushort)controller.recent_data[80];
                    ushort u16;
                    u16 = (ushort)(1 << (count - 1));
                    if (used > 0)
                        bit_val |= u16;
                    else
                        bit_val &= (ushort)(0xffff - u16);
                    SetValueForController(280, (double)bit_val);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " + ex.Message + "\n" +
                   ex.StackTrace);
            }
        }

        /// <summary>
        /// Holds the schedule window only while btnDefrostSchedule_Click's dialog is open. UpdateUI
        /// checks it for null before using it.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;


        /// <summary>
        /// Alarm delay handlers for registers 331 to 345 share the 1 to 250 second range, with 0 as
        /// the "unused" value.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 331;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 332;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupCoolingComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 333;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupCoolingComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 334;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHeatingComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 335;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHeatingComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 336;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupWaterLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 337;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 338;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 339;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupFreezeHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 340;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 341;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 342;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupCO2FanAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 345;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 343;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 344;
            string rangeStr = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1.0, rangeStr, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Temperature alarm limits use -451 as the "unused" value, one step below the -45.0 range.
        /// recent_data[113] is register 313.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -45.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 313, 10.0, rangeStr, -45.0, 80.0, true, -451.0, Res2Str("unused"), controller.recent_data[113] == -451);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -45.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 312, 10.0, rangeStr, -45.0, 90.0, true, -451.0, Res2Str("unused"), controller.recent_data[112] == -451);
        }

        /// <summary>
        /// Humidity alarm limits use -1 as the "unused" value. recent_data[115] is register 315.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 315, 10.0, rangeStr, 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[115] == -1);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 314, 10.0, rangeStr, 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[114] == -1);
        }

        /// <summary>
        /// Recording limits go through ParameterSetupControllerValue, with the factor 10.0 matching
        /// the tenths UpdateUI shows for registers 325 to 328.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 325;
            string rangeStr = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10.0, rangeStr, -50.0, 100.0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 326;
            string rangeStr = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10.0, rangeStr, -50.0, 100.0);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 327;
            string rangeStr = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10.0, rangeStr, 0.0, 100.0);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 328;
            string rangeStr = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10.0, rangeStr, 0.0, 100.0);
        }

        /// <summary>
        /// The AO function list must keep the 0 to 14 code order that UpdateUI decodes for
        /// registers 316 to 319.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 316;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("dehumi"));
            items.Add(5, Res2Str("heater"));
            items.Add(6, Res2Str("temper_record"));
            items.Add(7, Res2Str("humi_record"));
            items.Add(8, Res2Str("sa_fan"));
            items.Add(9, Res2Str("ra_fan"));
            items.Add(10, Res2Str("oa_damper"));
            items.Add(11, Res2Str("ea_damper"));
            items.Add(12, Res2Str("ra_damper"));
            items.Add(13, Res2Str("sa_damper"));
            items.Add(14, Res2Str("mix_damper"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 317;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("dehumi"));
            items.Add(5, Res2Str("heater"));
            items.Add(6, Res2Str("temper_record"));
            items.Add(7, Res2Str("humi_record"));
            items.Add(8, Res2Str("sa_fan"));
            items.Add(9, Res2Str("ra_fan"));
            items.Add(10, Res2Str("oa_damper"));
            items.Add(11, Res2Str("ea_damper"));
            items.Add(12, Res2Str("ra_damper"));
            items.Add(13, Res2Str("sa_damper"));
            items.Add(14, Res2Str("mix_damper"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 318;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("dehumi"));
            items.Add(5, Res2Str("heater"));
            items.Add(6, Res2Str("temper_record"));
            items.Add(7, Res2Str("humi_record"));
            items.Add(8, Res2Str("sa_fan"));
            items.Add(9, Res2Str("ra_fan"));
            items.Add(10, Res2Str("oa_damper"));
            items.Add(11, Res2Str("ea_damper"));
            items.Add(12, Res2Str("ra_damper"));
            items.Add(13, Res2Str("sa_damper"));
            items.Add(14, Res2Str("mix_damper"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 319;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("dehumi"));
            items.Add(5, Res2Str("heater"));
            items.Add(6, Res2Str("temper_record"));
            items.Add(7, Res2Str("humi_record"));
            items.Add(8, Res2Str("sa_fan"));
            items.Add(9, Res2Str("ra_fan"));
            items.Add(10, Res2Str("oa_damper"));
            items.Add(11, Res2Str("ea_damper"));
            items.Add(12, Res2Str("ra_damper"));
            items.Add(13, Res2Str("sa_damper"));
            items.Add(14, Res2Str("mix_damper"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Corrections are whole percentages, so the factor is 1.0 and the range -20 to 20.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 320, 1.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 321, 1.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 322, 1.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 323, 1.0, rangeStr, -20.0, 20.0);
        }

        /// <summary>
        /// All four AO directions share register 324. Each button passes its own bit, 0x01 to 0x08.
        /// </summary>
        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao1_direction"), 324, 0x01);
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao2_direction"), 324, 0x02);
        }

        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao3_direction"), 324, 0x04);
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            ChangeAODirection(Res2Str("ao4_direction"), 324, 0x08);
        }

        /// <summary>
        /// Flips one AO direction bit after a yes/no prompt. It is refused while the controller is
        /// running. Only the chosen bit changes; the other bits of the register are written back as
        /// read.
        /// </summary>
        private void ChangeAODirection(string name, ushort address, ushort mask)
        {
            if (this.controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // The current register value comes from recent_data, so a change made elsewhere since
            // the last frame is not included.
            ushort u16 = (ushort)controller.recent_data[address - 200];
            bool direct = (u16 & mask) > 0;
            MessageBoxResult result;
            // The prompt depends on whether the bit is set: a set bit asks about switching to
            // forward, a clear bit about switching to reverse.
            if (direct) 
                result = MessageBox.Show(name + Res2Str("would_you_like_to_change_the_forward_direction"), 
                    Res2Str("direction"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else 
                result = MessageBox.Show(name + Res2Str("would_you_like_to_change_the_reverse_direction"), 
                    Res2Str("direction"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the register untouched.
            if (result == MessageBoxResult.No) return;

            // A set bit is cleared, otherwise it is set. For example, with mask 0x04 and register
            // 0x000D, the result is 0x0009. The log text names the resulting direction: a cleared
            // bit reports "direct".
            if (direct) u16 &= (ushort)(0xffff - mask); else u16 |= mask;
            // SetValueForController returns false on failure. The dialog then shows the manager's
            // last error message.
            if (!SetValueForController(address, u16,
                string.Format(Res2Str("changed_message"), name, direct ? Res2Str("direct") : Res2Str("reverse"))))
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        /// <summary>
        /// Calibration offsets for registers 306 to 311 are entered in tenths, from -20.0 to 20.0.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 310, 10.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 311, 10.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -200~200ppm", Res2Str("range"));
            ParameterSetupControllerValue(sender, "ppm", 392, 1.0, rangeStr, -200, 200);
        }

        /// <summary>
        /// Writes register 303, which UpdateUI displays in txtSetupSATemperSensor and uses to show
        /// or hide the rdefSA row.
        /// </summary>
        private void btnSetupNH3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 303;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupVOCSensor_Click(object sender, RoutedEventArgs e)
        {
            // Register 304 is the one UpdateUI displays in txtSetupEATemperSensor and links to the
            // rdefEA row.
            ushort address = 304;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupIlluminationSensor_Click(object sender, RoutedEventArgs e)
        {
            // Register 305 is the one UpdateUI displays in txtSetupMixTemperSensor and links to
            // the rdefMix row.
            ushort address = 305;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupFreezeProtectionSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 302;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Writes register 307, which UpdateUI displays in txtSetupSATemperCal.
        /// </summary>
        private void btnSetupNH3Cal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 307, 10.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupVOCCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 308, 10.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupIlluminationCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 309, 10.0, rangeStr, -20.0, 20.0);
        }

        private void btnSetupFreezeProtectionCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 306, 10.0, rangeStr, -20.0, 20.0);
        }
        /// <summary>
        /// Edits the weekly operating schedule. It loads registers 361 to 376 from recent_data into
        /// the dialog and writes them all back if the dialog is accepted.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC schedulewnd = new ScheduleWndForHVAC();
            // recent_data[161] is register 361, the schedule on/off flag. Any non-zero value
            // checks the box.
            if (controller.recent_data[161] > 0)
                schedulewnd.chkUseSchedule.IsChecked = true;

            // recent_data[162] is register 362, a day mask: 0x01 is Sunday, rising to 0x40 for
            // Saturday.
            if ((controller.recent_data[162] & 0x01) > 0)
                schedulewnd.chkSundayUse.IsChecked = true;

            // Each day has a start and end register in consecutive pairs from 363 (Sunday) to 376
            // (Saturday). Each raw value is used directly as a combo-box index.
            schedulewnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[163];
            schedulewnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[164];

            if ((controller.recent_data[162] & 0x02) > 0)
                schedulewnd.chkMondayUse.IsChecked = true;

            schedulewnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[165];
            schedulewnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[166];

            if ((controller.recent_data[162] & 0x04) > 0)
                schedulewnd.chkTuesdayUse.IsChecked = true;

            schedulewnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[167];
            schedulewnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[168];

            if ((controller.recent_data[162] & 0x08) > 0)
                schedulewnd.chkWednsdayUse.IsChecked = true;

            schedulewnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[169];
            schedulewnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[170];

            if ((controller.recent_data[162] & 0x10) > 0)
                schedulewnd.chkThursdayUse.IsChecked = true;

            schedulewnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[171];
            schedulewnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[172];

            if ((controller.recent_data[162] & 0x20) > 0)
                schedulewnd.chkFridayUse.IsChecked = true;

            schedulewnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[173];
            schedulewnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[174];

            if ((controller.recent_data[162] & 0x40) > 0)
                schedulewnd.chkSaturdayUse.IsChecked = true;

            schedulewnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[175];
            schedulewnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[176];


            // ShowDialog returns a nullable bool, and .Value is true only when the dialog was
            // accepted.
            if (schedulewnd.ShowDialog().Value)
            {
                // The running check uses bit 0x01 of recent_data[45] and happens only after the
                // dialog is accepted, so edits are discarded when the unit is running.
                int i32 = controller.recent_data[45];
                bool bRunning = (i32 & 0x01) > 0;
                if (bRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort u16 = 0;

                // The on/off flag goes to register 361 as 1 or 0.
                SetValueForController((ushort)361, schedulewnd.chkUseSchedule.IsChecked.Value ? (ushort)1 : (ushort)0);

                // Start and end times are written back as the selected combo index, the same form
                // in which they were read.
                u16 = (ushort)schedulewnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController((ushort)363, u16);

                u16 = (ushort)schedulewnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController((ushort)364, u16);

                u16 = (ushort)schedulewnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController((ushort)365, u16);

                u16 = (ushort)schedulewnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController((ushort)366, u16);

                u16 = (ushort)schedulewnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController((ushort)367, u16);

                u16 = (ushort)schedulewnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController((ushort)368, u16);

                u16 = (ushort)schedulewnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController((ushort)369, u16);

                u16 = (ushort)schedulewnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController((ushort)370, u16);

                u16 = (ushort)schedulewnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController((ushort)371, u16);

                u16 = (ushort)schedulewnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController((ushort)372, u16);

                u16 = (ushort)schedulewnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController((ushort)373, u16);

                u16 = (ushort)schedulewnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController((ushort)374, u16);

                u16 = (ushort)schedulewnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController((ushort)375, u16);

                u16 = (ushort)schedulewnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController((ushort)376, u16);

                // The day mask is rebuilt from the checkboxes, not patched, so unchecked days are
                // cleared.
                u16 = 0;

                u16 |= (ushort)(schedulewnd.chkSundayUse.IsChecked.Value ? 0x01 : 0);
                u16 |= (ushort)(schedulewnd.chkMondayUse.IsChecked.Value ? 0x02 : 0);
                u16 |= (ushort)(schedulewnd.chkTuesdayUse.IsChecked.Value ? 0x04 : 0);
                u16 |= (ushort)(schedulewnd.chkWednsdayUse.IsChecked.Value ? 0x08 : 0);
                u16 |= (ushort)(schedulewnd.chkThursdayUse.IsChecked.Value ? 0x10 : 0);
                u16 |= (ushort)(schedulewnd.chkFridayUse.IsChecked.Value ? 0x20 : 0);
                u16 |= (ushort)(schedulewnd.chkSaturdayUse.IsChecked.Value ? 0x40 : 0);

                // The mask goes to register 362 after all the times have been written.
                SetValueForController((ushort)362, u16);
            }

        }

        /// <summary>
        /// Resets the view to a blank, all-off state, such as when no data is available. Styles,
        /// images and text are cleared through the same helpers UpdateUI uses.
        /// </summary>
        public override void InitializeUI()
        {
            // Every state border is set to the off style through the dispatcher.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetHVACState(bdRun, false);
            SetHVACState(bdScheduleStop, false);
            // A source byte of 0 makes every bit test false, so both buttons show their off
            // images.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // Clearing the flags means the next timer tick keeps the stop labels hidden instead of
            // resuming the blink.
            bHaronStop = false;
            bRemoteStop = false;
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // An empty string blanks each field until the next UpdateUI call fills it again.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtDefrostSetupOperation, "");
            UpdateTextBlock(txtDefrostSetupTime, "");
            UpdateTextBlock(txtDehumiHeater1AccumTime, "");
            UpdateTextBlock(txtDehumiHeater2AccumTime, "");
            UpdateTextBlock(txtDehumiHeaterStep, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtFreezeHeaterAccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtRAFanAccumTime, "");
            UpdateTextBlock(txtSAFanAccumTime, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Direction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Direction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Direction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Direction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupCoolingComp1Alarm, "");
            UpdateTextBlock(txtSetupCoolingComp2Alarm, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDehumiHeaterDelay, "");
            UpdateTextBlock(txtSetupDehumiHeaterStep, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupFreezeHeaterAlarm, "");
            UpdateTextBlock(txtSetupFreezeProtection, "");
            UpdateTextBlock(txtSetupFreezeProtectionCal, "");
            UpdateTextBlock(txtSetupFreezeProtectionDev, "");
            UpdateTextBlock(txtSetupFreezeProtectionSensor, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeaterDev, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHeatingComp1Alarm, "");
            UpdateTextBlock(txtSetupHeatingComp2Alarm, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumiAlarm, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHumiInCooling, "");
            UpdateTextBlock(txtSetupMixTemperCal, "");
            UpdateTextBlock(txtSetupMixTemperSensor, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupEATemperCal, "");
            UpdateTextBlock(txtSetupEATemperSensor, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRAFanProp, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSAFanProp, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSwitchingDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupSATemperSensor, "");
            UpdateTextBlock(txtSetupSATemperCal, "");
            UpdateTextBlock(txtSetupWaterLeakAlarm, "");
            UpdateTextBlock(txtSetupWaterLevel1Alarm, "");
            UpdateTextBlock(txtSetupWaterLevel2Alarm, "");
            // Each LED is given a source byte of 0, so every mask tests false and all LEDs show
            // off, whatever mask is passed.
            SetLEDForSystem(0, 0x01, imgOutputComp1);
            SetLEDForSystem(0, 0x02, imgOutputComp2);
            SetLEDForSystem(0, 0x01, imgOutputCSV1);
            SetLEDForSystem(0, 0x02, imgOutputCSV2);
            SetLEDForSystem(0, 0x02, imgOutputDHHeater1);
            SetLEDForSystem(0, 0x01, imgOutputDHHeater2);
            SetLEDForSystem(0, 0x02, imgOutputFreezeProtectionHeater);
            SetLEDForSystem(0, 0x02, imgOutputHeater1);
            SetLEDForSystem(0, 0x01, imgOutputHeater2);
            SetLEDForSystem(0, 0x02, imgOutputHSV1);
            SetLEDForSystem(0, 0x02, imgOutputHSV2);
            SetLEDForSystem(0, 0x01, imgOutputHumi1);
            SetLEDForSystem(0, 0x02, imgOutputHumi2);
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x02, imgOutputWaterSupply);
            // Warning LEDs are cleared the same way: source 0 turns each one off regardless of its
            // mask.
            SetLEDForWarning(0, 0x10, imgWarnCoolingComp1);
            SetLEDForWarning(0, 0x20, imgWarnCoolingComp2);
            SetLEDForWarning(0, 0x40, imgWarnDP);
            SetLEDForWarning(0, 0x01, imgWarnFreezeProtection);
            SetLEDForWarning(0, 0x02, imgWarnFreezeProtectionHeater);
            SetLEDForWarning(0, 0x10, imgWarnHeatingComp1);
            SetLEDForWarning(0, 0x20, imgWarnHeatingComp2);
            SetLEDForWarning(0, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0, 0x01, imgWarnHighTemper);
            SetLEDForWarning(0, 0x02, imgWarnHumi);
            SetLEDForWarning(0, 0x10, imgWarnHumidifier);
            SetLEDForWarning(0, 0x20, imgWarnSATemperSensor);
            SetLEDForWarning(0, 0x40, imgWarnLowHumi);
            SetLEDForWarning(0, 0x01, imgWarnLowTemper);
            SetLEDForWarning(0, 0x02, imgWarnEATemperSensor);
            SetLEDForWarning(0, 0x10, imgWarnRAFan);
            SetLEDForWarning(0, 0x20, imgWarnSAFan);
            SetLEDForWarning(0, 0x40, imgWarnTemper);
            SetLEDForWarning(0, 0x01, imgWarnMixTemperSensor);
            SetLEDForWarning(0, 0x02, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x10, imgWarnWaterLevel);
            SetLEDForWarning(0, 0x20, imgWarnWaterShortage);
            // The AO values and titles are blanked. UpdateUI refills the titles from registers 316
            // to 319.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO1Title, "");
            UpdateTextBlock(txtAO2Title, "");
            UpdateTextBlock(txtAO3Title, "");
            UpdateTextBlock(txtAO4Title, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtDehumiHeaterStep, "");
            // Contact-type fields are cleared until the next frame decodes register 329.
            UpdateTextBlock(txtCPCoolingComp1, "");
            UpdateTextBlock(txtCPCoolingComp2, "");
            UpdateTextBlock(txtCPDP, "");
            UpdateTextBlock(txtCPFreezeHeater, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPHeatingComp1, "");
            UpdateTextBlock(txtCPHeatingComp2, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPRemoteStop, "");
            UpdateTextBlock(txtCPRF, "");
            UpdateTextBlock(txtCPSF, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPWaterLevel1, "");
            UpdateTextBlock(txtCPWaterLevel2, "");
        }
    }
}
