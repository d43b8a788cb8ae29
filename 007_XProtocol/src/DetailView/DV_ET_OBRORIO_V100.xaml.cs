/*
 * Shows one controller's live state and setup values in a WPF detail view, and lets the user edit
 * them. UpdateUI takes the controller's raw byte frame and reads registers through CalAddress. It
 * lights LEDs from bit masks, fills text blocks with scaled values, and sets the two blink flags
 * that a one-second DispatcherTimer reads; it then queues the current temperature and humidity
 * onto a two-line chart that keeps only a recent time window. The click handlers open base-class
 * setup dialogs seeded from controller.recent_data, which every handler here indexes by register
 * address minus 200 (register 252 reads recent_data[52]). The schedule handler writes only the
 * registers the user changed, and refuses while the power bit is on; InitializeUI puts every
 * indicator back to blank or off.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_ET_OBRORIO_V100 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the chart, filled in Init: index 0 is the temperature line and index 1
        /// the humidity line.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Time-ordered points for the temperature line; rtgraph_col2 holds the humidity line.
        /// UpdateRealtimeGraphCall always appends to both together, so they carry the same
        /// timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Builds the view with no controller or name, so controller stays unset and handlers that
        /// read controller.recent_data need it assigned before they run.
        /// </summary>
        public DV_ET_OBRORIO_V100()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Stores the controller whose recent_data the setup handlers read and show, after writing
        /// the controller name into the header text block. Init runs last, so the chart, styles and
        /// blink timer are set up the same way as in the parameterless constructor.
        /// </summary>
        public DV_ET_OBRORIO_V100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;

            Init();

        }

        /// <summary>
        /// Shared setup for both constructors: builds the chart lines, loads the HVAC state styles
        /// from the view's resources and starts the blink timer. It must run after
        /// InitializeComponent, because it uses realtimePlotter, dateAxis and the Resources
        /// dictionary defined in XAML.
        /// </summary>
        private void Init()
        {

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line is bound to its live ObservableCollection through
            // CreateRealtimeGraphDataSource, drawn 2 units thick, and gets a legend caption from
            // Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // Moves the chart legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;


            // The `as` casts leave the fields null if a key holds something other than a Style.
            // SetHVACStateCall then assigns null, which drops back to the border's default look.
            hvacOnStyle = this.Resources["HVACStateON"] as System.Windows.Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as System.Windows.Style;

            // A one-second DispatcherTimer drives the blinking stop labels; because it is a
            // DispatcherTimer, its Tick runs on the UI thread and can touch the text blocks
            // directly.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // The timer stops while the view is unloaded and starts again when it is loaded, so
            // hidden views do no blinking work. The Start call just above makes it tick before the
            // first Loaded event as well.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
            
        }

        /// <summary>
        /// Delegate used to re-post ShowGrid onto the row's dispatcher when it is called from
        /// another thread.
        /// </summary>
        delegate void ShowGridDelegate(RowDefinition control, bool b);
        private void ShowGrid(RowDefinition control, bool b)
        {
            // On the UI thread the row height is set at once, 45 pixels to show it and 0 to hide
            // it. From any other thread the same call is queued with BeginInvoke and runs later on
            // the dispatcher.
            if (control.CheckAccess())
            {
                if (b) control.Height = new GridLength(45);
                else control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control,b);
            }
        }

        /// <summary>
        /// Blink flags set by UpdateUI from registers 243 and 242 and read by
        /// stopFlickerTimer_Tick. They are the only state the data path and the timer share.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Runs once a second. While a flag is set, each tick flips its label between Visible and
        /// Collapsed, giving one second on and one second off. Once the flag clears, the next tick
        /// collapses the label, so a label can stay visible up to a second after the stop ends.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Handles the label tied to register 243; the second block does the same for register
            // 242 and txtRemoteStop.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible) txtHaronStop.Visibility = Visibility.Collapsed;
                else txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Collapsed;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible) txtRemoteStop.Visibility = Visibility.Collapsed;
                else txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Wraps a live ObservableCollection in a chart data source, so points added or removed
        /// later in UpdateRealtimeGraphCall are what move the plotted line.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X values go through dateAxis.ConvertToDouble so that each point lines up with the
            // chart's date axis; Y is the stored Rate value.
            graph.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(y => y.Rate);
            return graph;
        }


        /// <summary>
        /// Decodes one full data frame into the view. A register value comes from CalAddress by
        /// register number; bit flags come from single bytes located with mGetConverterAddressPos.
        /// A frame shorter than the highest register read makes data[addr] throw
        /// IndexOutOfRangeException, which this method does not catch.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns before anything is touched, so the display keeps its
            // previous values.
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 i16;
            UInt16 u1;
            string str = string.Empty;
            int addr = 0;

            // val1 and val2 hold the scaled current temperature and humidity until the end of the
            // method, where they feed the chart. If the reads never run they stay 0.
            double val1 = 0;
            double val2 = 0;
            #region Output Contact
            addr = CalAddress.mGetConverterAddressPos(207) + 1;
            SetLEDForSystem(data[addr], 1, imgOutputMain);
            SetLEDForSystem(data[addr], 2, imgOutputCool);
            SetLEDForSystem(data[addr], 4, imgOutputHeat);
            SetLEDForSystem(data[addr], 8, imgOutputHumi);
            SetLEDForSystem(data[addr], 16, imgOutputDeHumi);
            SetLEDForSystem(data[addr], 32, imgOutputAo1);
            SetLEDForSystem(data[addr], 64, imgOutputAo2);
            SetLEDForSystem(data[addr], 128, imgOutputAo3);

            // Register 208 carries the AO4 to AO8 outputs in masks 1 to 16; mask 128 is the alarm
            // output, and masks 32 and 64 are not shown.
            addr = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[addr], 1, imgOutputAo4);
            SetLEDForSystem(data[addr], 2, imgOutputAo5);
            SetLEDForSystem(data[addr], 4, imgOutputAo6);
            SetLEDForSystem(data[addr], 8, imgOutputAo7);
            SetLEDForSystem(data[addr], 16, imgOutputAo8);
            SetLEDForSystem(data[addr], 128, imgOutputAlarm);

            #endregion

            #region Input Contact


            // Register 210 holds the input contacts for main, cool, heat, humidify and dehumidify
            // in masks 1 to 16. Register 211 holds only the inputs at masks 4 and 8.
            addr = CalAddress.mGetConverterAddressPos(210) + 1;
            SetLEDForSystem(data[addr], 1, imgInputMain);
            SetLEDForSystem(data[addr], 2, imgInputCool);
            SetLEDForSystem(data[addr], 4, imgInputHeat);
            SetLEDForSystem(data[addr], 8, imgInputHumi);
            SetLEDForSystem(data[addr], 16, imgInputDeHumi);
            addr = CalAddress.mGetConverterAddressPos(211) + 1;
            SetLEDForSystem(data[addr], 4, imgInputHaron);
            SetLEDForSystem(data[addr], 8, imgInputRM);
            


            // Current temperature is a signed 16-bit value in tenths: a raw -52 becomes -5.2 and
            // is shown as "-5.2℃" with one decimal.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 213);
            val1 = (double)i16 * 0.1;
            str = string.Format("{0:F1}℃", val1);

            UpdateTextBlock(curTemper, str);

            // Current humidity uses the same tenths scaling: a raw 453 is shown as "45.3%".
            i16 = CalAddress.mGetConverterAddrToInt16(data, 214);
            val2 = (double)i16 * 0.1;
            str = string.Format("{0:F1}%", val2);
            
            UpdateTextBlock(curHumid, str);

            // The AO1 to AO4 readings are unsigned and shown as whole percents with no scaling, so
            // a raw 75 reads "75%".
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", u1));

            // Registers 240 and 241 are shown as raw second counts followed by the localized
            // seconds text.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 240);
            str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(stopRvalue, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(truceRvalue, str);

            // Any nonzero value in register 242 turns on blinking for txtRemoteStop; register 243
            // does the same for txtHaronStop. The timer picks up the new flags on its next tick.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 242);
            if (i16 == 0)
            {
                bRemoteStop = false;
            }
            else
            {
                bRemoteStop = true;
            }

            i16 = CalAddress.mGetConverterAddrToInt16(data, 243);
            if (i16 == 0)
            {
                bHaronStop = false;
            }
            else
            {
                bHaronStop = true;
            }
            
            // These two warning LEDs test bit 1 of bytes 88 and 90 of the frame, read by fixed
            // offset instead of through CalAddress.
            SetLEDForWarning(data[88], 1, imgWarnRM);
            SetLEDForWarning(data[90], 1, imgWarnHaron);

            // The AO5 to AO8 readings come from registers 244 to 247 and use the same
            // whole-percent format as AO1 to AO4.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtAO5, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtAO6, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtAO7, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtAO8, string.Format("{0}%", u1));

            // POWER & START/STOP
            addr = CalAddress.mGetConverterAddressPos(248) + 1;
            // Register 248 is the run register. Bit 1 drives the power button image and is also
            // the bit that imgPower_MouseUp toggles and btnSchedule_Click checks before writing.
            SetImagePowerButton(imgPower, data[addr], 1);

            // Bits 2, 4, 8 and 16 of register 248 switch the cooling, heating, humidify and
            // dehumidify borders between the ON and OFF styles. Each call is queued on the
            // dispatcher, so the styles change after this method returns.
            if ((data[addr] & 2) > 0) SetHVACState(bdCooing, true);            
            else SetHVACState(bdCooing, false);
            if ((data[addr] & 4) > 0) SetHVACState(bdHeating, true);            
            else SetHVACState(bdHeating, false);
            if ((data[addr] & 8) > 0) SetHVACState(bdHumid, true);            
            else SetHVACState(bdHumid, false);
            if ((data[addr] & 16) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Error Contact
            addr = CalAddress.mGetConverterAddressPos(249) + 1;
            // The low byte of register 249 carries eight error flags: main, cool, heat, humidify,
            // dehumidify, the two sensors, and high temperature.
            SetLEDForWarning(data[addr], 1, imgWarnMain);
            SetLEDForWarning(data[addr], 2, imgWarnCool);
            SetLEDForWarning(data[addr], 4, imgWarnHeat);
            SetLEDForWarning(data[addr], 8, imgWarnHumi);
            SetLEDForWarning(data[addr], 16, imgWarnDehumi);
            SetLEDForWarning(data[addr], 32, imgWarnTemperSensor);
            SetLEDForWarning(data[addr], 64, imgWarnHumiSensor);
            SetLEDForWarning(data[addr], 128, imgWarnHighTemper);
            // Without the + 1 this reads the other byte of register 249, which holds bits 8-15.
            // Masks 1, 2 and 4 here are register bits 0x100, 0x200 and 0x400: low temperature, low
            // humidity and high humidity.
            addr = CalAddress.mGetConverterAddressPos(249);
            SetLEDForWarning(data[addr], 1, imgWarnLowTemper);
            SetLEDForWarning(data[addr], 2, imgWarnLowHumi);
            SetLEDForWarning(data[addr], 4, imgWarnHighHumi);
            



            // Setup

            u1 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            // The delay registers 252 to 257 use 0 to mean the feature is off and show the
            // localized "unused" text; any other value is whole seconds, so 30 shows as "30" plus
            // the seconds text.
            if(u1==0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPowerReturn, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (u1 == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStopDelay, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (u1 == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolingDelay, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (u1 == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHeatingDelay, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (u1 == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupHumidDelay, str);
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (u1 == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", u1, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDehumiDelay, str);

            i16 = CalAddress.mGetConverterAddrToInt16(data, 258);
            // The temperature alarm limits use -201 as the "unused" marker. Other values are
            // tenths, so 255 shows "25.5℃" and -200 shows "-20.0℃", which is the bottom of the
            // range the setup dialog allows.
            if (i16 == -201) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(this.txtSetupHighTempAlarm, str);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 259);
            if (i16 == -201) str = Res2Str("unused");
            else str = string.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(this.txtSetupLowTempAlarm, str);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 260);
            // The humidity alarm limits use -1 as the "unused" marker, since valid values start at
            // 0. A raw 800 shows "80.0%".
            if (i16 == -1) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(this.txtSetupHighHumidAlarm, str);
            i16 = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (i16 == -1) str = Res2Str("unused");
            else str = string.Format("{0:F1}%", i16 * 0.1);
            UpdateTextBlock(this.txtSetuplowHumidAlarm, str);

            // The temperature and humidity setpoints are signed tenths with no "unused" marker.
            // Their setup dialogs pass a scale of 10, which matches this 0.1 display factor.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", i16 * 0.1));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", i16 * 0.1));

            // The four deviation values are read through the IgnoreHighBit variant and shown in
            // tenths, so a raw 15 shows "1.5℃" or "1.5%".
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", u1 * 0.1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", u1 * 0.1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", u1 * 0.1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 268);
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", u1 * 0.1));
            
            // Register 296 holds one contact type per input: a set bit shows "N.C" and a clear bit
            // shows "N.O". Its low byte (position + 1) carries main through dehumidify in bits
            // 0x01 to 0x10.
            addr = CalAddress.mGetConverterAddressPos(296);
            UpdateTextBlock(this.txtDImain, ((data[addr + 1] & 0x01) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtDIcool, ((data[addr + 1] & 0x02) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtDIheat, ((data[addr + 1] & 0x04) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtDIhumi, ((data[addr + 1] & 0x08) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtDIdehumi, ((data[addr + 1] & 0x10) > 0) ? "N.C" : "N.O");
            // The halon and remote inputs sit in the high byte, so masks 0x04 and 0x08 here are
            // register bits 0x400 and 0x800, the same masks btnDIhalon_Click and btnDIrm_Click
            // write.
            UpdateTextBlock(this.txtDIhalon, ((data[addr] & 0x04) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(this.txtDIrm, ((data[addr] & 0x08) > 0) ? "N.C" : "N.O");

            // The alarm time registers 298 to 302, 308 and 309 use the same convention as the
            // delays: 0 shows "unused" and other values are whole seconds.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (u1 == 0) UpdateTextBlock(this.txtSetupMainAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupMainAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (u1 == 0) UpdateTextBlock(this.txtSetupCoolAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupCoolAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (u1 == 0) UpdateTextBlock(this.txtSetupHeatingAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHeatingAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 301);
            if (u1 == 0) UpdateTextBlock(this.txtSetupHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHumidAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (u1 == 0) UpdateTextBlock(this.txtSetupDeHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDeHumidAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (u1 == 0) UpdateTextBlock(this.txtSetupHalonAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupHalonAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (u1 == 0) UpdateTextBlock(this.txtSetupRemoteAlarm, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupRemoteAlarm, string.Format("{0}{1}", u1, Res2Str("sec")));

            // The sensor corrections are signed tenths: a raw -15 shows "-1.5℃" and a raw 20 shows
            // "2.0%".
            i16 = CalAddress.mGetConverterAddrToInt16(data, 316);
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", i16 * 0.1));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", i16 * 0.1));

            // Running hours from registers 318 to 322 are shown unscaled, followed by the
            // localized hours text.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(this.txtMainAccumTime, string.Format("{0}{1}", u1, Res2Str("hours")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(this.txtCoolAccumTime, string.Format("{0}{1}", u1, Res2Str("hours")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(this.txtHeatAccumTime, string.Format("{0}{1}", u1, Res2Str("hours")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(this.txtHumiAccumTime, string.Format("{0}{1}", u1, Res2Str("hours")));
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(this.txtDehumiAccumTime, string.Format("{0}{1}", u1, Res2Str("hours")));

            // The AO corrections are signed whole percents, so a raw -5 shows "-5%". AO5 to AO8
            // come from registers 384 to 387 further down.
            i16 = CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", i16));

            // The AO settings (349-356), upper limits (358-365) and lower limits (388-395) are all
            // read through the IgnoreHighBit variant and shown as whole percents.
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            UpdateTextBlock(this.txtSetupAo1, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
            UpdateTextBlock(this.txtSetupAo2, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 351);
            UpdateTextBlock(this.txtSetupAo3, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 352);
            UpdateTextBlock(this.txtSetupAo4, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            UpdateTextBlock(this.txtSetupAo5, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(this.txtSetupAo6, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(this.txtSetupAo7, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(this.txtSetupAo8, string.Format("{0}%", u1));

            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            UpdateTextBlock(this.txtSetupAo1High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            UpdateTextBlock(this.txtSetupAo2High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            UpdateTextBlock(this.txtSetupAo3High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            UpdateTextBlock(this.txtSetupAo4High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            UpdateTextBlock(this.txtSetupAo5High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            UpdateTextBlock(this.txtSetupAo6High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 364);
            UpdateTextBlock(this.txtSetupAo7High, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 365);
            UpdateTextBlock(this.txtSetupAo8High, string.Format("{0}%", u1));
            // The schedule enable register maps 0 to "unused" and 1 to "used"; the schedule dialog
            // writes exactly these two values to register 366.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 366);
            if(u1== 0)    str = Res2Str("unused");
            else if(u1== 1)    str = Res2Str("used");
            UpdateTextBlock(this.txtSchedule, str);


            // The AO delay in register 379 follows the 0-means-unused rule of the other delays.
            u1 = CalAddress.mGetConverterAddrToUInt16(data, 379);
            if (u1 == 0) UpdateTextBlock(this.txtSetupAOdelay, Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupAOdelay, string.Format("{0}{1}", u1, Res2Str("sec")));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 384);
            UpdateTextBlock(this.txtSetupAO5Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 385);
            UpdateTextBlock(this.txtSetupAO6Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 386);
            UpdateTextBlock(this.txtSetupAO7Correction, string.Format("{0}%", i16));
            i16 = CalAddress.mGetConverterAddrToInt16(data, 387);
            UpdateTextBlock(this.txtSetupAO8Correction, string.Format("{0}%", i16));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 388);
            UpdateTextBlock(this.txtSetupAo1Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 389);
            UpdateTextBlock(this.txtSetupAo2Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 390);
            UpdateTextBlock(this.txtSetupAo3Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            UpdateTextBlock(this.txtSetupAo4Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(this.txtSetupAo5Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 393);
            UpdateTextBlock(this.txtSetupAo6Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 394);
            UpdateTextBlock(this.txtSetupAo7Low, string.Format("{0}%", u1));
            u1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 395);
            UpdateTextBlock(this.txtSetupAo8Low, string.Format("{0}%", u1));
            #endregion

            // The chart is updated last, with the current temperature and humidity decoded above.
            // The call only queues the work on the plotter's dispatcher, so UpdateUI does not wait
            // for the chart.
            UpdateRealtimeGraph(val1, val2);
        }

        /// <summary>
        /// Queues one chart point pair on the plotter's dispatcher, so the collections bound to the
        /// chart are changed only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);

        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Trims both lines to the configured time window, then appends a new point pair stamped
        /// with the current time. Any exception is logged and swallowed, so one failed update does
        /// not stop later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt_now = DateTime.Now;

            try
            {

                // Points are appended in time order, so the oldest is at index 0. The loop removes
                // points from the front while they are older than RealtimeGraphWidth minutes and
                // stops at the first one still inside. With a width of 5, the limit is 300
                // seconds, and a point 301 seconds old is dropped.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem ci = rtgraph_col1[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // Same trimming for the humidity line; it checks its own entries, so both lines
                // age out by the same rule.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem ci = rtgraph_col2[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }


                // Only the temperature line's last timestamp is checked, which works because both
                // lines always receive the same dt_now. If the clock has not moved past that
                // point, or has gone back, nothing is added, which keeps X values strictly
                // increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last_ci = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt_now <= last_ci.Date)
                        return;
                }

                // Both points share dt_now, so the two lines stay the same length with matching
                // timestamps.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt_now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt_now, Rate = value2 });

            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }


        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Marshals the row-height change the same way ShowGrid does: it sets the height directly
        /// on the UI thread and otherwise queues ShowTHCurrentInCurValuesPanelCall on the row's
        /// dispatcher.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);

        }
        /// <summary>
        /// A height of 45 pixels shows the row and 0 collapses it.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change with BeginInvoke, even when called on the UI thread, so
        /// the border changes after the caller's current dispatcher work. Calls queued at the same
        /// priority run in order, so the last state requested wins.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);

        }
        /// <summary>
        /// Styles for the HVAC state borders, loaded in Init from the HVACStateON and HVACStateOFF
        /// resources; they stay null until Init runs.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// Picks the ON or OFF style; no other state is kept, so the border shows only the latest
        /// request.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }


        #region <<Setup BEMS Dialogs>>
        //Power Recover


        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Edits register 252 through the base-class dialog at scale 1 with a 1-250 second
            // range. The trailing arguments pair the marker 0 with the "unused" label, and tell
            // the dialog whether the current value, recent_data[52], already equals that marker.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 252, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }


        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // The stop, cooling, heating, humidify and dehumidify delay handlers follow the same
            // pattern for registers 253 to 257, each checking its own recent_data[52 + n] slot
            // against 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 253, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 254, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 255, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 256, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
        private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제습지연", txtSetupDehumiDelay.Text, Res2Str("sec"), 257, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm limits use scale 10, matching UpdateUI's tenths display, with a
            // -20.0 to 90.0 range. They use -201 as the "unused" marker, the same value UpdateUI
            // checks for registers 258 and 259.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 259, 10f, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20d, 90d, true, -201, Res2Str("unused"), controller.recent_data[59] == -201);
        }
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 258, 10f, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20d, 90d, true, -201, Res2Str("unused"), controller.recent_data[58] == -201);
        }
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm limits use scale 10, a 0.0 to 100.0 range and the marker -1, matching
            // how UpdateUI shows registers 260 and 261.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 261, 10f, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0d, 100d, true, -1, Res2Str("unused"), controller.recent_data[61] == -1);
        }
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 260, 10f, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0d, 100d, true, -1, Res2Str("unused"), controller.recent_data[60] == -1);
        }

        //Preset value dialog
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setpoints go through SetupControllerValue, which takes no "unused" marker. The scale
            // 10 and the -20.0 to 80.0 range apply to the tenths value shown in txtSetupTemper.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 263, 10f, string.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20d, 80d);
            
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 264, 10f, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation handlers use scale 10 and a 0.1 to 9.9 range for registers 265 to
            // 268, the same registers UpdateUI shows in tenths.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 265, 10f, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1d, 9.9d);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 266, 10f, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1d, 9.9d);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 267, 10f, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1d, 9.9d);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 268, 10f, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1d, 9.9d);
        }

        /// <summary>
        /// Each DI handler writes one bit of register 296 through SettingBitValue2, with the mask
        /// equal to the on value, so the chosen bit is either set or cleared. "N.C" and "N.O" are
        /// passed in the same order UpdateUI uses: a set bit means N.C.
        /// </summary>
        private void btnDImain_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 0x1;
            ushort on_val = 0x1;
            
            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");

        }
        private void btnDIcool_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 2;
            ushort on_val = 2;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }
        private void btnDIheat_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 4;
            ushort on_val = 4;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }
        private void btnDIhumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 8;
            ushort on_val = 8;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }
        private void btnDIdehumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 0x10;
            ushort on_val = 0x10;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }
        /// <summary>
        /// 0x400 is bit 0x04 of register 296's high byte, the bit UpdateUI reads as data[addr]
        /// &amp; 0x04 for the halon input; 0x800 below matches &amp; 0x08 for the remote input.
        /// </summary>
        private void btnDIhalon_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 0x400;
            ushort on_val = 0x400;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }
        private void btnDIrm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ushort mask = 0x800;
            ushort on_val = 0x800;

            SettingBitValue2(sender, addr, mask, on_val, "N.C", "N.O");
        }

        private void btnSetupMainAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm time handlers edit registers 298 to 302, 308 and 309 with 0 as the
            // "unused" marker, each checking recent_data at the register address minus 200.
            SetupControllerValue_SingleMatchedValue("Main경보시간", txtSetupMainAlarm.Text, Res2Str("sec"), 298, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }
        private void btnSetupCoolAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("냉방 경보시간", txtSetupCoolAlarm.Text, Res2Str("sec"), 299, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }
        private void btnSetupDeHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제습 경보시간", txtSetupDeHumidAlarm.Text, Res2Str("sec"), 302, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }
        
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 308, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 309, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor corrections go through ParameterSetupControllerValue at scale 10: -9.9 to 9.9
            // for temperature in register 316 and -20.0 to 20.0 for humidity in register 317.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 316, 10f, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9d, 9.9d);
        }
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 317, 10f, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The AO corrections use scale 1 and a -20 to 20 percent range: AO1-4 in registers 333
            // to 336 and AO5-8 in registers 384 to 387.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 333, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 334, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 335, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 336, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }

        /// <summary>
        /// The AO setting dialogs build their current text from recent_data[149 + n] formatted as a
        /// percent rather than from the text block, and write registers 349 to 356 with a 0-100
        /// range.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO1설정", string.Format("{0}%", controller.recent_data[149]), "%", 349, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO2설정", string.Format("{0}%", controller.recent_data[150]), "%", 350, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO3설정", string.Format("{0}%", controller.recent_data[151]), "%", 351, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO4설정", string.Format("{0}%", controller.recent_data[152]), "%", 352, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO5설정", string.Format("{0}%", controller.recent_data[153]), "%", 353, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO6_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO6설정", string.Format("{0}%", controller.recent_data[154]), "%", 354, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO7_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO7설정", string.Format("{0}%", controller.recent_data[155]), "%", 355, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO8_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO8설정", string.Format("{0}%", controller.recent_data[156]), "%", 356, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }


        /// <summary>
        /// The AO upper limit dialogs read recent_data[158 + n] and write registers 358 to 365,
        /// range 0-100 percent.
        /// </summary>
        private void btnSetupAO1High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO1상한", string.Format("{0}%", controller.recent_data[158]), "%", 358, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO2High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO2상한", string.Format("{0}%", controller.recent_data[159]), "%", 359, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO3High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO3상한", string.Format("{0}%", controller.recent_data[160]), "%", 360, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO4High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO4상한", string.Format("{0}%", controller.recent_data[161]), "%", 361, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO5High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO5상한", string.Format("{0}%", controller.recent_data[162]), "%", 362, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO6High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO6상한", string.Format("{0}%", controller.recent_data[163]), "%", 363, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO7High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO7상한", string.Format("{0}%", controller.recent_data[164]), "%", 364, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO8High_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO8상한", string.Format("{0}%", controller.recent_data[165]), "%", 365, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        
        /// <summary>
        /// Register 379 is the AO delay; 0 is treated as "unused", like the other delays.
        /// </summary>
        private void btnSetupAOdelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("AO지연설정", txtSetupAOdelay.Text, Res2Str("sec"), 379, 1f, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 0d, 250d, true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }
        
        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao5_cal"), txtSetupAO5Correction.Text, "%", 384, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao6_cal"), txtSetupAO6Correction.Text, "%", 385, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao7_cal"), txtSetupAO7Correction.Text, "%", 386, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }
        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao8_cal"), txtSetupAO8Correction.Text, "%", 387, 1f, string.Format("{0}:-20~20%", Res2Str("range")), -20d, 20d);
        }


        /// <summary>
        /// The AO lower limit dialogs read recent_data[188 + n] and write registers 388 to 395,
        /// range 0-100 percent.
        /// </summary>
        private void btnSetupAO1Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO1하한", string.Format("{0}%", controller.recent_data[188]), "%", 388, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO2Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO2하한", string.Format("{0}%", controller.recent_data[189]), "%", 389, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO3Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO3하한", string.Format("{0}%", controller.recent_data[190]), "%", 390, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO4Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO4하한", string.Format("{0}%", controller.recent_data[191]), "%", 391, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO5Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO5하한", string.Format("{0}%", controller.recent_data[192]), "%", 392, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO6Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO6하한", string.Format("{0}%", controller.recent_data[193]), "%", 393, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO7Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO7하한", string.Format("{0}%", controller.recent_data[194]), "%", 394, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        private void btnSetupAO8Low_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("AO8하한", string.Format("{0}%", controller.recent_data[195]), "%", 395, 1f, string.Format("{0}:0~100%", Res2Str("range")), 0d, 100d);
        }
        #endregion

        /// <summary>
        /// Toggles the run bit. With no controller it shows an error box and writes nothing, since
        /// the current register value must come from controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes register 248, its current value from recent_data[48], and the power bit 0x01.
            // This is the same bit UpdateUI uses for the power image and the schedule dialog
            // checks.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 0x01);        
        }

        
        /// <summary>
        /// Fills the schedule dialog from recent_data, keeps the starting values, and after OK
        /// writes only the registers whose values changed. Nothing is written while the power bit
        /// in recent_data[48] is set.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC dlg = new XProtocol.SetupWindows.ScheduleWndForHVAC();

            bool bChanged = false;

            // Initial check states: index 0 is the schedule enable from recent_data[166], and
            // indexes 1 to 7 are the Sunday to Saturday enables from recent_data[89] to [95].
            bool[] bPresetSchedule = new bool[8];

            // Initial start and end hours, indexed 0 to 6 for Sunday to Saturday, taken from the
            // combo boxes after they are loaded.
            int[] startTime = new int[7];
            int[] endTime = new int[7];

            // Any nonzero value counts as enabled. A zero leaves the box unchecked and the preset
            // false, both set by default.
            if (controller.recent_data[166] > 0)
            {
                dlg.chkUseSchedule.IsChecked = true;
                bPresetSchedule[0] = true;
            }

            if (controller.recent_data[89] > 0)
            {
                dlg.chkSundayUse.IsChecked = true;
                bPresetSchedule[1] = true;
            }
            // Start times come from recent_data[75] to [81] and end times from [82] to [88], used
            // as combo box indexes. The baseline is read back from SelectedIndex, so later
            // comparisons are against what the combo accepted.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[75];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[82];
            startTime[0] = dlg.cmbSundayStartTime.SelectedIndex;
            endTime[0] = dlg.cmbSundayEndTime.SelectedIndex;
            if (controller.recent_data[90] > 0)
            {
                dlg.chkMondayUse.IsChecked = true;
                bPresetSchedule[2] = true;
            }

            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[83];
            startTime[1] = dlg.cmbMondayStartTime.SelectedIndex;
            endTime[1] = dlg.cmbMondayEndTime.SelectedIndex;
            if (controller.recent_data[91] > 0)
            {
                dlg.chkTuesdayUse.IsChecked = true;
                bPresetSchedule[3] = true;
            }

            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[84];
            startTime[2] = dlg.cmbTuesdayStartTime.SelectedIndex;
            endTime[2] = dlg.cmbTuesdayEndTime.SelectedIndex;

            if (controller.recent_data[92] > 0)
            {
                dlg.chkWednsdayUse.IsChecked = true;
                bPresetSchedule[4] = true;
            }

            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[78];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[85];
            startTime[3] = dlg.cmbWednsdayStartTime.SelectedIndex;
            endTime[3] = dlg.cmbWednsdayEndTime.SelectedIndex;

            if (controller.recent_data[93] > 0)
            {
                dlg.chkThursdayUse.IsChecked = true;
                bPresetSchedule[5] = true;
            }

            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[79];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[86];
            startTime[4] = dlg.cmbThursdayStartTime.SelectedIndex;
            endTime[4] = dlg.cmbThursdayEndTime.SelectedIndex;

            if (controller.recent_data[94] > 0)
            {
                dlg.chkFridayUse.IsChecked = true;
                bPresetSchedule[6] = true;
            }

            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[80];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[87];
            startTime[5] = dlg.cmbFridayStartTime.SelectedIndex;
            endTime[5] = dlg.cmbFridayEndTime.SelectedIndex;

            if (controller.recent_data[95] > 0)
            {
                dlg.chkSaturdayUse.IsChecked = true;
                bPresetSchedule[7] = true;
            }

            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[81];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[88];
            startTime[6] = dlg.cmbSaturdayStartTime.SelectedIndex;
            endTime[6] = dlg.cmbSaturdayEndTime.SelectedIndex;


            // Nothing is written unless the dialog returns true.
            if (dlg.ShowDialog().Value)
            {

                // Bit 0x01 of register 248 (recent_data[48]) is the run bit. While it is set, the
                // user only gets a message and every change in the dialog is discarded.
                int bit = controller.recent_data[48];
                bool bPower = (bit & 0x01) > 0 ? true : false;

                if (bPower)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // str is the change message. It goes only with the first write; bChanged then
                    // switches the later writes to the overload without a message.
                    ushort nValue = 0;
                    ushort addr = 0;
                    string str = Res2Str("changed_schedule");
                    

                    // Register 366 is the schedule enable, written as 1 or 0. A change here is
                    // always the first possible write, so it always carries the message.
                    addr = 366;
                    if (bPresetSchedule[0] != dlg.chkUseSchedule.IsChecked.Value)
                    {
                        SetValueForController(addr, dlg.chkUseSchedule.IsChecked.Value ? 1 : 0, str);
                        bChanged = true;
                    }


                    //sunday
                    addr = 275;
                    // Start hours go to registers 275 to 281 for Sunday to Saturday. If only the
                    // Tuesday start and the Friday end changed, register 277 gets the message and
                    // register 287 is written without it.
                    if (startTime[0] != dlg.cmbSundayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbSundayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // monday
                    addr = 276;
                    if (startTime[1] != dlg.cmbMondayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbMondayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // tuesday
                    addr = 277;
                    if (startTime[2] != dlg.cmbTuesdayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // wednsday
                    addr = 278;
                    if (startTime[3] != dlg.cmbWednsdayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // thursday
                    addr = 279;
                    if (startTime[4] != dlg.cmbThursdayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }


                    // friday
                    addr = 280;
                    if (startTime[5] != dlg.cmbFridayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbFridayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }


                    // satureday
                    addr = 281;
                    if (startTime[6] != dlg.cmbSaturdayStartTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }




                    //sunday
                    addr = 282;
                    // End hours go to registers 282 to 288 for Sunday to Saturday, compared
                    // against the baseline in endTime.
                    if (endTime[0] != dlg.cmbSundayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbSundayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // monday
                    addr = 283;
                    if (endTime[1] != dlg.cmbMondayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbMondayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // tuesday
                    addr = 284;
                    if (endTime[2] != dlg.cmbTuesdayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // wednsday
                    addr = 285;
                    if (endTime[3] != dlg.cmbWednsdayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    // thursday
                    addr = 286;
                    if (endTime[4] != dlg.cmbThursdayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }


                    // friday
                    addr = 287;
                    if (endTime[5] != dlg.cmbFridayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbFridayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }


                    // satureday
                    addr = 288;
                    if (endTime[6] != dlg.cmbSaturdayEndTime.SelectedIndex)
                    {
                        nValue = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }








                    // The day enable flags go to registers 289 to 295 for Sunday to Saturday,
                    // written as 1 when checked and 0 when not, and only when they differ from
                    // bPresetSchedule.
                    addr = 289;
                    if (bPresetSchedule[1] != dlg.chkSundayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    addr = 290;
                    if (bPresetSchedule[2] != dlg.chkMondayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    addr = 291;
                    if (bPresetSchedule[3] != dlg.chkTuesdayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    addr = 292;
                    if (bPresetSchedule[4] != dlg.chkWednsdayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    addr = 293;
                    if (bPresetSchedule[5] != dlg.chkThursdayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }

                    addr = 294;
                    if (bPresetSchedule[6] != dlg.chkFridayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                        bChanged = true;
                    }
                    addr = 295;
                    // Saturday is the last possible write, so bChanged is not updated after it.
                    if (bPresetSchedule[7] != dlg.chkSaturdayUse.IsChecked.Value)
                    {
                        nValue = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);

                        if (bChanged) SetValueForController(addr, nValue);
                        else SetValueForController(addr, nValue, str);
                    }
                    

                }
                
            }

        }
        
        

        /// <summary>
        /// Resets the view to a blank, all-off state: HVAC borders off, power image off, stop
        /// labels hidden, readouts cleared, and every LED driven from a zero byte.
        /// </summary>
        public override void InitializeUI()
        {

            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // A zero value with a zero mask puts the power image into its off state.
            SetImagePowerButton(imgPower, 0, 0);
            // Hides both stop labels now; the blink timer keeps them hidden until UpdateUI sets a
            // flag again.
            this.ShowControl(txtHaronStop, false);
            this.ShowControl(txtRemoteStop, false);


            // Only these readouts are cleared; the setup alarm, delay, correction and AO limit
            // fields keep their last text until the next UpdateUI call.
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupHumid, "");

            UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            
            UpdateTextBlock(this.truceRvalue, "");
            UpdateTextBlock(this.stopRvalue, "");
            UpdateTextBlock(this.txtDImain, "");
            UpdateTextBlock(this.txtDIcool, "");
            UpdateTextBlock(this.txtDIheat, "");
            UpdateTextBlock(this.txtDIhumi, "");
            UpdateTextBlock(this.txtDIdehumi, "");
            UpdateTextBlock(this.txtDIhalon, "");
            UpdateTextBlock(this.txtDIrm, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(this.txtSchedule, "");


            // Passing 0 as the byte clears every mask, so each LED shows off. The masks mirror
            // those in UpdateUI, and the repeated masks for AO4 onward match their place in
            // register 208.
            SetLEDForSystem(0, 1, imgOutputMain);
            SetLEDForSystem(0, 2, imgOutputCool);
            SetLEDForSystem(0, 4, imgOutputHeat);
            SetLEDForSystem(0, 8, imgOutputHumi);
            SetLEDForSystem(0, 16, imgOutputDeHumi);
            SetLEDForSystem(0, 32, imgOutputAo1);
            SetLEDForSystem(0, 64, imgOutputAo2);
            SetLEDForSystem(0, 128, imgOutputAo3);
            SetLEDForSystem(0, 1, imgOutputAo4);
            SetLEDForSystem(0, 2, imgOutputAo5);
            SetLEDForSystem(0, 4, imgOutputAo6);
            SetLEDForSystem(0, 8, imgOutputAo7);
            SetLEDForSystem(0, 16, imgOutputAo8);
            SetLEDForSystem(0, 128, imgOutputAlarm);

            SetLEDForSystem(0, 1, imgInputMain);
            SetLEDForSystem(0, 2, imgInputCool);
            SetLEDForSystem(0, 4, imgInputHeat);
            SetLEDForSystem(0, 8, imgInputHumi);
            SetLEDForSystem(0, 16, imgInputDeHumi);
            SetLEDForSystem(0, 4, imgInputHaron);
            SetLEDForSystem(0, 8, imgInputRM);

            SetLEDForWarning(0, 1, imgWarnMain);
            SetLEDForWarning(0, 2, imgWarnCool);
            SetLEDForWarning(0, 4, imgWarnHeat);
            SetLEDForWarning(0, 8, imgWarnHumi);
            SetLEDForWarning(0, 16, imgWarnDehumi);
            SetLEDForWarning(0, 32, imgWarnTemperSensor);
            SetLEDForWarning(0, 64, imgWarnHumiSensor);
            SetLEDForWarning(0, 128, imgWarnHighTemper);
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnLowHumi);
            SetLEDForWarning(0, 4, imgWarnHighHumi);
            // The halon and remote warning LEDs get mask 0, so no bit of the zero byte can light
            // them.
            SetLEDForWarning(0, 0, imgWarnHaron);
            SetLEDForWarning(0, 0, imgWarnRM);


            
            

            // Clears the AO readings and running hour texts that UpdateUI fills from registers 215
            // to 218, 244 to 247, and 318 to 322.
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");
            UpdateTextBlock(this.txtAO5, "");
            UpdateTextBlock(this.txtAO6, "");
            UpdateTextBlock(this.txtAO7, "");
            UpdateTextBlock(this.txtAO8, "");
            UpdateTextBlock(this.txtMainAccumTime, "");
            UpdateTextBlock(this.txtCoolAccumTime, "");
            UpdateTextBlock(this.txtHeatAccumTime, "");
            UpdateTextBlock(this.txtHumiAccumTime, "");
            UpdateTextBlock(this.txtDehumiAccumTime, "");

        }




        
    }
}
