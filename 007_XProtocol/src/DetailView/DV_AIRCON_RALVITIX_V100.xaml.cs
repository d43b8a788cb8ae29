/*
 * Shows the live and configured state of one HVAC controller and lets the user change its
 * settings. UpdateUI receives a raw byte frame. It finds each value by passing a register number
 * plus nOffset to CalAddress, then scales or maps the value to display text. It also lights status
 * and warning LEDs from bit masks, drives named animations for running equipment, and finally
 * feeds the measured temperature and humidity into a two-line rolling graph. The click handlers
 * work the other way: each builds a range text or a choice list and hands a register number and
 * the current value from controller.recent_data to the base class's setup helpers. bMode, set
 * while UpdateUI decodes the dehumidify type, later decides which choices the dehumidify-step
 * dialog offers.
 */
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using System.Windows.Media;
using System.Windows.Media.Effects;

using System.Windows.Threading;

using Util;
using Common;
using Facilities;

/* HVAC 전용 */
namespace XProtocol.DetailView
{
    public partial class DV_AIRCON_RALVITIX_V100 : BaseDetailView
    {
        /// <summary>
        /// Delegate signatures for Dispatcher.BeginInvoke; the marshalling helpers below wrap
        /// themselves or their worker method in these so the same call, with the same arguments,
        /// can be re-posted to the dispatcher that owns the target element.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Samples for the temperature line and the humidity line. UpdateRealtimeGraphCall appends
        /// to both together with one shared timestamp and trims both by age, and the plotter reads
        /// them through the data sources that Init builds once.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Line colors for the graph: index 0 is used for the temperature series and index 1 for
        /// the humidity series, in the order Init adds them.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Border styles taken from this view's resources in Init; SetAirConStateCall swaps between
        /// them to show whether the cooling, heating, humidify and dehumidify indicators are on.
        /// </summary>
        private Style AirConOnStyle  = null;
        private Style AirConOffStyle = null;

        /// <summary>
        /// One-second blink timers for the remote-stop and halon-stop notices. UpdateUI enables
        /// each while its flag byte is non-zero, and disables it and hides the text when the flag
        /// is zero.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        private DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// Added to the register numbers that UpdateUI reads. It starts at 0 and nothing here
        /// changes it, so by default the register numbers are used exactly as written.
        /// </summary>
        private int nOffset = 0;

        /// <summary>
        /// Dehumidify type as last decoded by UpdateUI: a controller byte of 0 maps to UNUSERD, 1
        /// to COOLING and 2 to HEATING. btnSetupDehumidStep_Click reads it to choose between the
        /// short and the long step list. Before any frame arrives it stays at COOLING.
        /// </summary>
        private enum MODE { COOLING=0, HEATING=1, UNUSERD=2 };
        private MODE bMode = MODE.COOLING;

        /// <summary>
        /// Constructor without a controller: the view is built and initialised, but controller is
        /// not assigned here, so the setup handlers that read controller.recent_data need one set
        /// before they are used.
        /// </summary>
        public DV_AIRCON_RALVITIX_V100()
            : base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the setup handlers read, shows the given name in
        /// the header text, and then runs the shared Init.
        /// </summary>
        public DV_AIRCON_RALVITIX_V100(Controller ctrl, string controllerName)
            : base()
        {
            // InitializeComponent has to come first: UpdateTextBlock and Init both use named XAML
            // elements and resources that only exist after it has run.
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Prepares the two blink timers, the two graph series and the on/off styles. The graph
        /// lines are bound to their collections once here, so later updates only add or remove
        /// items in those collections and never rebuild the plot.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping the timer on Unloaded keeps it from toggling a notice on a view that has
            // left the visual tree; the halon timer gets the same handler below.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // Two colors, one per graph line; the array index matches the order of the
            // AddLineGraph calls below.
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these two calls fixes the legend order: temperature first, humidity
            // second. Each line uses a thickness of 2 and a caption text from Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The as casts give null when a key is missing or is not a Style; SetAirConStateCall
            // then assigns that null, leaving the border with its default style.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a sample collection as a plottable source. X is the sample time converted through
        /// dateAxis, so points line up with the graph's time axis, and Y is the stored Rate value.
        /// Both series use this same mapping.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        /// <summary>
        /// Shows a grid row by giving it a height of 40, or hides it with a height of 0. When
        /// called from a thread that does not own the row, it re-posts itself with the same
        /// arguments, so the height is always set on the row's own dispatcher.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new GridLength(40);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // BeginInvoke returns at once, so a caller on another thread continues before the
                // row height actually changes.
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), control, b);
            }              
        }

        /// <summary>
        /// Same pattern as ShowGrid for the humidifier-current row. The owning thread applies the
        /// change directly; any other thread posts the worker method and returns before the height
        /// changes.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (this.HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                this.HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        /// <summary>
        /// Worker for the row above: 45 when shown, 0 when hidden; it must run on the row's
        /// dispatcher.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                this.HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                this.HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when value shares any set bit with compare, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 gives 4, which is greater than 0,
        /// so the panel is hidden; with compare 0x02 the result is 0 and the panel is shown.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {                    
                ShowControl(this.bdParameterPanel, false);
            }
            else
            {
                ShowControl(this.bdParameterPanel, true);
            }
        }
            
        /// <summary>
        /// Decodes one full frame of controller data into the view, in three stages: setup values,
        /// live inputs and outputs, then the graph. Single-byte values are read from the byte after
        /// the position CalAddress returns. Sixteen-bit values go through buffer and BitConverter.
        /// Signed values are read as Int16 and unsigned ones as UInt16.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            #region NullCheck

            // Null or empty data leaves every control as it was. Any other array is indexed
            // directly, so it must reach the highest register position read below.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            #endregion
                
            // buffer is reused for every 16-bit read. v1 holds signed fields such as temperatures
            // and corrections, and v2 holds unsigned fields such as times and counters.
            byte[] buffer = new byte[2];
            Int16 v1;
            UInt16 v2;
            double v_double;
            string v_str;

            // tmper and humi keep the decoded measured temperature and humidity so the graph
            // update at the end of the method can use them.
            double tmper=0, humi=0;


            int converted_address = 0;

            #region SetupValue

            // Temperatures are signed tenths of a degree. A raw value of 253 becomes 25.3℃, and a
            // raw -50 becomes -5℃.
            converted_address = CalAddress.mGetConverterAddressPos(246 + nOffset); // Setup.fTemperature
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, v_str);

            // The humidity set point is read unsigned, so a raw value of 455 shows as 45.5%.
            converted_address = CalAddress.mGetConverterAddressPos(247 + nOffset); // Setup.fHumi
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_double = v2 * 0.1;
            v_str = v_double.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, v_str);

            // The deviations fit in one byte and are also tenths: a byte of 15 shows as 1.5℃. The
            // heating, humidify and dehumidify deviations below follow the same rule.
            converted_address = CalAddress.mGetConverterAddressPos(248 + nOffset) + 1; // Setup.nCoolingDeviation
            v_double = data[converted_address] * 0.1;
            v_str = v_double.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(249 + nOffset) + 1; // Setup.nHeatingDeviation
            v_double = data[converted_address] * 0.1;
            v_str = v_double.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(250 + nOffset) + 1; // Setup.nHumidifyDeviation
            v_double = data[converted_address] * 0.1;
            v_str = v_double.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(251 + nOffset) + 1; // Setup.nDehumidifyDeviation
            v_double = data[converted_address] * 0.1;
            v_str = v_double.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, v_str);

            // For these delay settings a byte of 0 means the feature is off and shows the 'unused'
            // text. Any other byte is a count of seconds; for example, 30 shows as 30 followed by
            // the seconds label.
            converted_address = CalAddress.mGetConverterAddressPos(252 + nOffset) + 1; // Setup.nPowerCutReturn
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else
                v_str = data[converted_address].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(253 + nOffset) + 1; // Setup.nStopDelay
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else
                v_str = data[converted_address].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(254 + nOffset) + 1; // Setup.nCoolingDelay
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else
                v_str = data[converted_address].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(255 + nOffset) + 1; // Setup.nHeatingDelay
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else
                v_str = data[converted_address].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(256 + nOffset) + 1; // Setup.nPumpDown
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else
                v_str = data[converted_address].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, v_str);

            // Low temperature limit for dehumidifying, as signed tenths, read the same way as the
            // set temperature.
            converted_address = CalAddress.mGetConverterAddressPos(257 + nOffset); // Setup.fDehumidLowTemp
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, v_str);

            // Registers 346 and 347 hold the temperature and humidity corrections as signed
            // tenths, so a raw -15 shows as -1.5℃ here and as -1.5% in the next block.
            converted_address = CalAddress.mGetConverterAddressPos(346 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(347 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, v_str);

            // Current correction, as signed tenths of an ampere; a raw 12 shows as 1.2A.
            converted_address = CalAddress.mGetConverterAddressPos(261 + nOffset); // Setup.fCurrent
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, v_str);

            // From here through register 272 each alarm time is an unsigned count of seconds. A
            // raw 0 shows the 'unused' text, and a raw 120 shows 120 followed by the seconds
            // label.
            converted_address = CalAddress.mGetConverterAddressPos(262 + nOffset); // Setup.nHalonTime
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(263 + nOffset); // Setup.nAirblowTime
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(264 + nOffset); // Setup.nComp1Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(265 + nOffset); // Setup.nLP1Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(266 + nOffset); // Setup.nHP1Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(267 + nOffset); // Setup.nComp2Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(268 + nOffset); // Setup.nLP2Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(269 + nOffset); // Setup.nHP2Time
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(270 + nOffset); // Setup.nHeaterTime
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(271 + nOffset); // Setup.nWaterLeak
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(272 + nOffset); // Setup.nRemote
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, v_str);
            
            // Voltage codes 0 to 3 map to 220V, 380V, 400V and 440V, the same keys
            // btnSetupVoltage_Click offers.
            converted_address = CalAddress.mGetConverterAddressPos(276 + nOffset) + 1; // Setup.nVoltage
            if (data[converted_address] == 0)
                v_str = "220V";
            else if (data[converted_address] == 1)
                v_str = "380V";
            else if (data[converted_address] == 2)
                v_str = "400V";
            else if (data[converted_address] == 3)
                v_str = "440V";
            UpdateTextBlock(txtSetupVoltage, v_str);

            // Capacity and drain count are plain single bytes shown with their unit: a byte of 12
            // shows as 12Kg.
            converted_address = CalAddress.mGetConverterAddressPos(277 + nOffset) + 1; // Setup.nCapacity
            v_str = data[converted_address].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(278 + nOffset) + 1; // Setup.nDrainCount
            v_str = data[converted_address].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, v_str);

            // Humidifier type: only a byte of 1 selects the electrode label. Every other byte,
            // including the 2 that btnSetupHumidType_Click offers, shows the heat-type label.
            converted_address = CalAddress.mGetConverterAddressPos(279 + nOffset) + 1; // Setup.nHumidType
            if (data[converted_address] == 1)
                v_str = Res2Str("electrode");
            else
                v_str = Res2Str("heat_type");

            UpdateTextBlock(txtSetupHumidType, v_str);

            // Cooling step: 0 shows unused, 1 or 2 shows that number with the step label, and 3
            // shows proportional. This is the same key set as btnSetupCoolingStep_Click.
            converted_address = CalAddress.mGetConverterAddressPos(280 + nOffset) + 1; // Setup.nCoolingStep
            if(data[converted_address]==0)
                v_str = Res2Str("unused");
            else if(data[converted_address]>0 && data[converted_address]<3)
                v_str = data[converted_address].ToString() + Res2Str("step");
            else if(data[converted_address]==3)
                v_str = Res2Str("proportion");
            
            UpdateTextBlock(txtSetupCoolingStep, v_str);
            
            // The dehumidify type sets bMode as well as the labels. In the unused case the step
            // register is not read, and the step text is set to unused directly.
            converted_address = CalAddress.mGetConverterAddressPos(281 + nOffset) + 1; // Setup.nDehumidType
            if (data[converted_address] == 0)
            {
                bMode = MODE.UNUSERD;
                v_str = Res2Str("unused");
               
                UpdateTextBlock(txtSetupDehumidType, v_str);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if(data[converted_address]==1)
            {
                bMode = MODE.COOLING;
                v_str =  Res2Str("cooling");
               
                UpdateTextBlock(txtSetupDehumidType, v_str);

                // In cooling mode the step range is 1 to 2, with 3 meaning proportional; any other
                // byte shows the literal text unknown.
                converted_address = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1; // Setup.nDehumidStep
                if (data[converted_address] == 0)
                    v_str = Res2Str("unused");
                else if (data[converted_address] > 0 && data[converted_address] < 3)
                    v_str = data[converted_address].ToString() + Res2Str("step");
                else if (data[converted_address] == 3)
                    v_str = Res2Str("proportion");
                else
                    v_str = "unknown";


                UpdateTextBlock(txtSetupDehumidStep, v_str);
            }
            else if(data[converted_address]==2)
            {
                bMode = MODE.HEATING;

                v_str = Res2Str("heating");
            
                UpdateTextBlock(txtSetupDehumidType, v_str);
            
                // In heating mode the step range is 1 to 5, with 6 meaning proportional, the same
                // coding as the heating step register.
                converted_address = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1; // Setup.nDehumidStep
                if (data[converted_address] == 0)
                    v_str = Res2Str("unused");
                else if (data[converted_address] > 0 && data[converted_address] < 6)
                    v_str = data[converted_address].ToString() + Res2Str("step");
                else if (data[converted_address] == 6)
                    v_str = Res2Str("proportion");

                UpdateTextBlock(txtSetupDehumidStep, v_str);
            }

            // Heating step: 0 shows unused, 1 to 5 shows that number with the step label, and 6
            // shows proportional, matching btnSetupHeatingStep_Click.
            converted_address = CalAddress.mGetConverterAddressPos(283 + nOffset) + 1; // Setup.nHeatingStep
            if (data[converted_address] == 0)
                v_str = Res2Str("unused");
            else if (data[converted_address] > 0 && data[converted_address] < 6)
                v_str = data[converted_address].ToString() + Res2Str("step");
            else if (data[converted_address] == 6)
                v_str = Res2Str("proportion");

            UpdateTextBlock(txtSetupHeatingStep, v_str);
            
            // Humidify step uses the short coding: 1 or 2 shows as a step, and 3 shows as
            // proportional.
            converted_address = CalAddress.mGetConverterAddressPos(284 + nOffset) + 1; // Setup.nHumidStep
            if(data[converted_address]==0)
                v_str = Res2Str("unused");
            else if(data[converted_address]>0 && data[converted_address]<3)
                v_str = data[converted_address].ToString() + Res2Str("step");
            else if(data[converted_address]==3)
                v_str = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, v_str);

            // Switching mode: 0 shows the sequential-shift label and 1 shows the integral-shift
            // label. The heating and humidify switching registers below use the same coding.
            converted_address = CalAddress.mGetConverterAddressPos(285 + nOffset) + 1; // Setup.nCoolingSwitching
            if (data[converted_address] == 0)
                v_str = Res2Str("seq_shift");
            else if (data[converted_address] == 1)
                v_str = Res2Str("integral_shift");

            UpdateTextBlock(txtSetupCoolingSwitching, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(286 + nOffset) + 1; // Setup.nHeatingSwitching
            if (data[converted_address] == 0)
                v_str = Res2Str("seq_shift");
            else if (data[converted_address] == 1)
                v_str = Res2Str("integral_shift");

            UpdateTextBlock(txtSetupHeatingSwitching, v_str);

            // Analog output assignment: a zero 16-bit value gives the cooling label; otherwise the
            // byte at converted_address selects heating (1) through humidity (5), the same order
            // as the list in btnSetupAo1_Click.
            converted_address = CalAddress.mGetConverterAddressPos(287 + nOffset) + 1; // Setup.nAO1
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("cooling_prop");
            else if (data[converted_address] == 1)
                v_str = Res2Str("heating_prop");
            else if (data[converted_address] == 2)
                v_str = Res2Str("humi_prop");
            else if (data[converted_address] == 3)
                v_str = Res2Str("air_blow_prop");
            else if (data[converted_address] == 4)
                v_str = Res2Str("temper_prop");
            else if (data[converted_address] == 5)
                v_str = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo1, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(288 + nOffset) + 1; // Setup.nAO2
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("cooling_prop");
            else if (data[converted_address] == 1)
                v_str = Res2Str("heating_prop");
            else if (data[converted_address] == 2)
                v_str = Res2Str("humi_prop");
            else if (data[converted_address] == 3)
                v_str = Res2Str("air_blow_prop");
            else if (data[converted_address] == 4)
                v_str = Res2Str("temper_prop");
            else if (data[converted_address] == 5)
                v_str = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo2, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(289 + nOffset) + 1; // Setup.nAO3
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("cooling_prop");
            else if (data[converted_address] == 1)
                v_str = Res2Str("heating_prop");
            else if (data[converted_address] == 2)
                v_str = Res2Str("humi_prop");
            else if (data[converted_address] == 3)
                v_str = Res2Str("air_blow_prop");
            else if (data[converted_address] == 4)
                v_str = Res2Str("temper_prop");
            else if (data[converted_address] == 5)
                v_str = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo3, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(290 + nOffset) + 1; // Setup.nAO4
            CalAddress.mSet2ByteData(data, buffer, converted_address - 1);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("cooling_prop");
            else if (data[converted_address] == 1)
                v_str = Res2Str("heating_prop");
            else if (data[converted_address] == 2)
                v_str = Res2Str("humi_prop");
            else if (data[converted_address] == 3)
                v_str = Res2Str("air_blow_prop");
            else if (data[converted_address] == 4)
                v_str = Res2Str("temper_prop");
            else if (data[converted_address] == 5)
                v_str = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo4, v_str);

            // Accumulated run times are unsigned hour counts; a raw 1200 shows as 1200 followed by
            // the hours label. The same read repeats for both compressors, the five heaters and
            // the two humidifiers.
            converted_address = CalAddress.mGetConverterAddressPos(291 + nOffset); // Setup.nAccumComp1
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(292 + nOffset); // Setup.nAccumComp2
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(293 + nOffset); // Setup.nAccumHeater1
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(294 + nOffset); // Setup.nAccumHeater2
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(295 + nOffset); // Setup.nAccumHeater3
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(296 + nOffset); // Setup.nAccumHeater4
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(297 + nOffset); // Setup.nAccumHeater5
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(298 + nOffset); // Setup.nAccumHumid1
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(299 + nOffset); // Setup.nAccumHumid2
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            v_str = v2.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, v_str);


            // The high and low temperature alarms use a raw -201 as their off marker, which is
            // shown as unused; any other raw value is tenths of a degree, so 350 shows as 35℃.
            converted_address = CalAddress.mGetConverterAddressPos(300 + nOffset); // Setup.nHighTemper
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            if (v1 == -201)
                v_str = Res2Str("unused");
            else
            {
                v_double = v1 * 0.1;
                v_str = v_double.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, v_str);

            // The humidity alarms use a raw 0 as their off marker instead of -201, and any other
            // raw value is tenths of a percent.
            converted_address = CalAddress.mGetConverterAddressPos(301 + nOffset); // Setup.nHighHumid
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            if (v1 == 0)
                v_str = Res2Str("unused");
            else
            {
                v_double = v1 * 0.1;
                v_str = v_double.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid , v_str);

            converted_address = CalAddress.mGetConverterAddressPos(302 + nOffset); // Setup.nLowTemper
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            if (v1 == -201)
                v_str = Res2Str("unused");
            else
            {
                v_double = v1 * 0.1;
                v_str = v_double.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(303 + nOffset); // Setup.nLowHumid
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            if (v1 == 0)
                v_str = Res2Str("unused");
            else
            {
                v_double = v1 * 0.1;
                v_str = v_double.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, v_str);

            // The coding here is inverted compared with most fields: 0 means used and 1 means
            // unused, matching the keys in btnSetupCoolingHumid_Click.
            converted_address = CalAddress.mGetConverterAddressPos(304 + nOffset) + 1; // Setup.nCoolingHumidify
            if (data[converted_address] == 0)
                v_str = Res2Str("used");
            else if (data[converted_address] == 1)
                v_str = Res2Str("unused");
                
            UpdateTextBlock(txtSetupCoolingHumid, v_str);

            // Humidify switching uses the same 0 and 1 coding as the cooling and heating switching
            // registers.
            converted_address = CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;
            if (data[converted_address] == 0)
                v_str = Res2Str("seq_shift");
            else if (data[converted_address] == 1)
                v_str = Res2Str("integral_shift");

            UpdateTextBlock(txtSetupHumidSwitching, v_str);

            // Humidify delay is an unsigned count of seconds, and 0 shows as unused.
            converted_address = CalAddress.mGetConverterAddressPos(307 + nOffset); // Setup.nHumidDelay
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v2 = BitConverter.ToUInt16(buffer, 0);
            if (v2 == 0)
                v_str = Res2Str("unused");
            else
                v_str = v2.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, v_str);

            // Dehumidify high temperature, as signed tenths: a raw 300 shows as 30℃.
            converted_address = CalAddress.mGetConverterAddressPos(308 + nOffset); // Setup.nHumidDehumidHighTemp
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "℃";

            UpdateTextBlock(txtSetupDehumidHighTemper, v_str);

            #endregion

            #region INPUTSensor Value

            // Operating-state byte. Bit 1 goes to the power button image, and bits 2, 4, 8 and 16
            // drive the cooling, heating, humidify and dehumidify borders. For example, 0x0B
            // (1+2+8) passes the power bit and turns cooling and humidify on while heating and
            // dehumidify stay off.
            converted_address = CalAddress.mGetConverterAddressPos(244 + nOffset) + 1;
            SetImagePowerButton(imgPower, data[converted_address], 1);

            if ((data[converted_address] & 2) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            if ((data[converted_address] & 4) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            
            if ((data[converted_address] & 8) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            if ((data[converted_address] & 16) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            // Warning register 242: the byte after the position and the byte at the position each
            // carry several flags, and each call tests one mask for one warning LED.
            converted_address = CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;
            SetLEDForWarning(data[converted_address], 1, imgWarnAirBlower);
            SetLEDForWarning(data[converted_address], 2, imgWarnComp1);
            SetLEDForWarning(data[converted_address], 4, imgWarnComp2);
            SetLEDForWarning(data[converted_address], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[converted_address], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[converted_address], 32, imgWarnWaterLeakCheck);

            // The byte at the position of register 242 holds the temperature, humidity and
            // low-pressure-unstable flags.
            converted_address = CalAddress.mGetConverterAddressPos(242 + nOffset);
            SetLEDForWarning(data[converted_address], 1, imgWarnHighTemper);
            SetLEDForWarning(data[converted_address], 2, imgWarnLowTemper);
            SetLEDForWarning(data[converted_address], 8, imgWarnLowHumid);
            SetLEDForWarning(data[converted_address], 16, imgWarnHighHumid);
            SetLEDForWarning(data[converted_address], 64, imgWarnLP1unstable);
            SetLEDForWarning(data[converted_address], 128, imgWarnLP2unstable);

            // Register 243, byte after the position: pressure checks, heater, current and drain
            // flags, one bit each from 1 through 128.
            converted_address =  CalAddress.mGetConverterAddressPos(243 + nOffset) +1;
            SetLEDForWarning(data[converted_address], 1, imgWarnLP1Ckeck );
            SetLEDForWarning(data[converted_address], 2, imgWarnHP1Ckeck );
            SetLEDForWarning(data[converted_address], 4, imgWarnLP2Ckeck );
            SetLEDForWarning(data[converted_address], 8, imgWarnHP2Ckeck );
            SetLEDForWarning(data[converted_address], 16, imgWarnHeater );
            SetLEDForWarning(data[converted_address], 32, imgWarnAmpereLack );
            SetLEDForWarning(data[converted_address], 64, imgWarnDrainCheck );
            SetLEDForWarning(data[converted_address], 128, imgWarnOverAmpereCheck );

            // Register 243, byte at the position: water supply, water level, water-supply error
            // and water humidifier flags.
            converted_address = CalAddress.mGetConverterAddressPos(243 + nOffset);
            SetLEDForWarning(data[converted_address], 1, imgWarnWaterSupplyP);
            SetLEDForWarning(data[converted_address], 2, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[converted_address], 4, imgWarnWaterSupplyE);
            SetLEDForWarning(data[converted_address], 8, imgWarnWaterHumid);


            // Output register 207 drives the output LEDs and is reused below for animations. Going
            // by the LED each mask lights, the byte after the position holds air blower (1),
            // solenoid 1 (2), compressor 1 (4), solenoid 2 (8), compressor 2 (16) and heaters 1 to
            // 3 (32, 64, 128).
            converted_address = CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;
            SetLEDForSystem(data[converted_address], 1, imgOutputAirBlower);
            SetLEDForSystem(data[converted_address], 2, imgOutputSol1);
            SetLEDForSystem(data[converted_address], 4, imgOutputComp1);
            SetLEDForSystem(data[converted_address], 8, imgOutputSol2);
            SetLEDForSystem(data[converted_address], 16, imgOutputComp2);
            SetLEDForSystem(data[converted_address], 32, imgOutputHeater1);
            SetLEDForSystem(data[converted_address], 64, imgOutputHeater2);
            SetLEDForSystem(data[converted_address], 128, imgOutputHeater3);

            // The byte at the position holds heaters 4 and 5 (1, 2), humidifiers 1 and 2 (4, 8),
            // water supply (16) and drain (32).
            converted_address = CalAddress.mGetConverterAddressPos(207 + nOffset);
            SetLEDForSystem(data[converted_address], 1, imgOutputHeater4);
            SetLEDForSystem(data[converted_address], 2, imgOutputHeater5);
            SetLEDForSystem(data[converted_address], 4, imgOutputHumid1);
            SetLEDForSystem(data[converted_address], 8, imgOutputHumid2);
            SetLEDForSystem(data[converted_address], 16, imgOutputWaterSupply);
            SetLEDForSystem(data[converted_address], 32, imgOutputDrain);


            // converted_address still points at that byte here, so the Stream animation runs while
            // either humidifier output is on.
            if ((data[converted_address] & 4) > 0 || (data[converted_address] & 8) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            // Switch back to the byte after the position for the blower and refrigeration-cycle
            // animations that follow.
            converted_address = CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;

            

            // All three air animations follow the air blower output bit together.
            if ((data[converted_address] & 1) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            

            // The evaporator animates while any solenoid or compressor output is on. For example,
            // 0x08 (only solenoid 2) is enough to turn it on.
            if ((data[converted_address] & 2) > 0 || (data[converted_address] & 4) > 0 || (data[converted_address] & 8) > 0 || (data[converted_address] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each cycle's pipe follows its own solenoid or compressor bit: 2 or 4 for cycle 1,
            // and 8 or 16 for cycle 2.
            if ((data[converted_address] & 2) > 0 || (data[converted_address] & 4) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[converted_address] & 8) > 0 || (data[converted_address] & 16) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            if ((data[converted_address] & 2) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[converted_address] & 8) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            
            // Compressor, condenser and condenser fan of a cycle follow only that cycle's
            // compressor bit, not its solenoid bit.
            if ((data[converted_address] & 4) > 0 )
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }

            if ((data[converted_address] & 16) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }

            // The heater animation runs if any of the five heater outputs is on. Since
            // converted_address is the position plus 1, converted_address - 1 is the other byte of
            // register 207, which holds heaters 4 and 5.
            if ((data[converted_address] & 32) > 0 || (data[converted_address] & 64) > 0 || (data[converted_address] & 128) > 0 ||
                (data[converted_address-1] & 1) > 0 || (data[converted_address-1] & 2) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // Measured temperature, as signed tenths. The scaled value is also kept in tmper for
            // the graph.
            converted_address = CalAddress.mGetConverterAddressPos(211 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            tmper = v1 * 0.1;
            v_str = tmper.ToString() + "℃";
            UpdateTextBlock(curTemper, v_str);

            // Measured humidity, as signed tenths; the scaled value is kept in humi for the graph.
            converted_address = CalAddress.mGetConverterAddressPos(212 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            humi = v1 * 0.1;
            v_str = humi.ToString() + "%";
            UpdateTextBlock(curHumid, v_str);

            // Humidifier current, as signed tenths of an ampere: a raw 35 shows as 3.5A.
            converted_address = CalAddress.mGetConverterAddressPos(213 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            v_double = v1 * 0.1;
            v_str = v_double.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, v_str);

            // The live analog outputs AO1 to AO4 are whole-percent single bytes.
            converted_address = CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;
            v_str = data[converted_address].ToString() + "%";
            UpdateTextBlock(txtAO1, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;
            v_str = data[converted_address].ToString() + "%";
            UpdateTextBlock(txtAO2, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;
            v_str = data[converted_address].ToString() + "%";
            UpdateTextBlock(txtAO3, v_str);

            converted_address = CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            v_str = data[converted_address].ToString() + "%";
            UpdateTextBlock(txtAO4, v_str);

            // A non-zero remote-stop byte enables the blink timer only when it is not already
            // running. A zero byte stops the timer and hides the text, so the notice cannot stay
            // visible from the last tick.
            converted_address = CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;
            if (data[converted_address] > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }
            
            // Halon stop uses the same enable, stop and hide handling with its own timer and text.
            converted_address = CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;
            if (data[converted_address] > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Operating mode 0 to 4 maps to the same labels that btnSetupMode_Click offers.
            converted_address = CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;
            if (data[converted_address] == 0)
            {
                v_str = Res2Str("isothermal_isohumidity");
            }
            if (data[converted_address] == 1)
            {
                v_str = Res2Str("cooling_mode");
            }
            else if (data[converted_address] == 2)
            {
                v_str = Res2Str("heating_mode");
            }
            else if (data[converted_address] == 3)
            {
                v_str = Res2Str("dehumi_mode");
            }
            else if (data[converted_address] == 4)
            {
                v_str = Res2Str("air_blow_mode");
            }

            UpdateTextBlock(txtSetupMode, v_str);

            // Air blow output is a whole-percent single byte.
            converted_address = CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;
            v_str = data[converted_address].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, v_str);

            // Schedule flag: 0 hides the schedule border and shows unused, and any non-zero value
            // shows both the border and the used label.
            converted_address = CalAddress.mGetConverterAddressPos(313 + nOffset);
            CalAddress.mSet2ByteData(data, buffer, converted_address);
            v1 = BitConverter.ToInt16(buffer, 0);
            if (v1 == 0)
            {
                v_str = Res2Str("unused");
                ShowControl(this.bdSchedule, false);
            }
            else
            {
                v_str = Res2Str("used");
                ShowControl(this.bdSchedule, true);
            }

            UpdateTextBlock(txtSchedule, v_str);

            // Compressor hunting count, a single byte followed by its unit suffix.
            converted_address = CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;
            v_str = data[converted_address].ToString()+"회";
            UpdateTextBlock(txtSetupCompHunting, v_str);

            // DI11 input mode: 0 shows the remote label and 1 shows the humidify label, matching
            // btnDI11Input_Click.
            converted_address = CalAddress.mGetConverterAddressPos(349 + nOffset) + 1; // Setup.nDI11InputMode
            if (data[converted_address] == 0)
               v_str = Res2Str("remote");
            else if(data[converted_address] == 1)
               v_str = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, v_str);

            // Each bit of the contact byte chooses N.C when set or N.O when clear for one input.
            // The bit order matches btnInputContact1_Click through btnInputContact8_Click, so 0x05
            // makes the remote and air blower inputs N.C and leaves the others N.O.
            converted_address = CalAddress.mGetConverterAddressPos(275); // 입력접점설정
            UpdateTextBlock(txtCPRemote, ((data[converted_address+1] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHalon, ((data[converted_address+1] & 2) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, ((data[converted_address+1] & 4) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, ((data[converted_address+1] & 8) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, ((data[converted_address+1] & 16) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, ((data[converted_address+1] & 32) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, ((data[converted_address+1] & 64) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, ((data[converted_address+1] & 128) > 0) ? "N.C" : "N.O");
                
            #endregion

            // The graph is updated last, after tmper and humi have both been decoded from this
            // frame.
            UpdateRealtimeGraph(tmper, humi);
        }

        /// <summary>
        /// Always posts to the plotter's dispatcher, even from the UI thread, so the sample is
        /// added after UpdateUI has returned.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1,value2 });
        }
        /// <summary>
        /// Keeps each series to a sliding time window and adds at most one sample per call. Samples
        /// older than RealtimeGraphWidth minutes are dropped from the front; with a width of 10,
        /// any point more than 600 s old is removed. The loops stop at the first point still inside
        /// the window, which relies on the samples being in time order.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is used for trimming and for both new samples, which keeps the two
            // series aligned point for point.
            DateTime now = DateTime.Now;

            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col1[0];

                        if ((now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col2[0];

                        if ((now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the clock has not moved past the newest sample, the call adds nothing, so the
                // dates stay strictly increasing. Only col1 is checked because both series are
                // always appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= ri.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
            }
            catch (Exception ex)
            {
                // A failure is only logged with its stack trace, so the exception does not leave
                // this dispatcher callback and the sample is simply skipped.
                Logging.PrintLog("DV_AIRCON_RALVITIX_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }


        /// <summary>
        /// With no controller the handler shows an error box and stops. Otherwise it asks the base
        /// class to change bit 1 of register 244, passing the current word from recent_data[44].
        /// Throughout the handlers, recent_data is indexed by register number minus 200; for
        /// example, 244 maps to 44 and 309 maps to 109.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Allows -20.0 to 80.0℃. The scale of 10 matches the 0.1 factor UpdateUI applies to
        /// register 246, so a displayed 25.3 corresponds to a raw 253.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~80.0℃", Res2Str("range")); 
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 246, 10, strRange, -20, 80);
        }

        /// <summary>
        /// Humidity set point, 0 to 99.9%, with scale 10 to match the tenths UpdateUI shows for
        /// register 247.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~99.9%", Res2Str("range")); 
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 247, 10, strRange, 0, 99.9);
        }

        /// <summary>
        /// The deviations allow 0.1 to 5.0℃ with scale 10, matching the single-byte tenths that
        /// UpdateUI reads for registers 248 and 249.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 248, 10, strRange, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~5.0℃", Res2Str("range")); 
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 249, 10, strRange, 0.1, 5.0);
        }

        /// <summary>
        /// Humidify and dehumidify deviations allow 0.1 to 9.9% for registers 250 and 251, scale
        /// 10.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 250, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 251, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// Mode keys 0 to 4 are the same ones UpdateUI decodes from register 309, and the current
        /// value comes from recent_data[109].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0,  Res2Str("isothermal_isohumidity"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("dehumi_mode"));
            items.Add(4, Res2Str("air_blow_mode"));

            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], 309, true, items);
        }


        /// <summary>
        /// The SingleMatchedValue variant takes the 1 to 250 s range. It also passes 0 with the
        /// 'unused' label as the special value, plus whether recent_data[52] currently equals 0,
        /// matching how UpdateUI shows a 0 delay.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 252, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0 ? true : false);
        }

        /// <summary>
        /// Stop delay uses the same pattern on register 253 and recent_data[53].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 253, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0 ? true : false);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 254, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0 ? true : false);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 255, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0 ? true : false);
        }

        /// <summary>
        /// Humidify delay lives at register 307, so its current value is recent_data[107].
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), 307, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0 ? true : false);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 256, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0 ? true : false);
        }

        /// <summary>
        /// Parameter settings go through ParameterSetupControllerValue instead. This range is -20.0
        /// to 85.0℃ with scale 10 for register 257.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", 257, 10, strRange, -20, 85);
        }

        /// <summary>
        /// Dehumidify high temperature uses the same range and scale, on register 308.
        /// </summary>
        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~85.0℃", Res2Str("range")); 
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", 308, 10, strRange, -20, 85);
        }

        /// <summary>
        /// Only keys 1 and 2 are offered. UpdateUI shows the electrode label just for 1.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], 279, true, items);
        }

        /// <summary>
        /// Keys 0 to 3 match UpdateUI's cooling-step decoding for register 280.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], 280, true, items);
        }

        /// <summary>
        /// Keys 0 to 6 match the heating-step decoding, where 6 means proportional.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], 283, true, items);
        }

        /// <summary>
        /// Humidify step uses the short 0 to 3 list, the same as the cooling step.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], 284, true, items);
        }

        /// <summary>
        /// Keys 0 to 2 are the values UpdateUI turns into UNUSERD, COOLING and HEATING for bMode.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], 281, true, items);
        }

        /// <summary>
        /// Offers 0 to 3 in cooling mode and 0 to 6 in heating mode. When bMode is UNUSERD no
        /// dialog opens. bMode reflects the last frame UpdateUI decoded, so a change of dehumidify
        /// type takes effect here only after the next frame arrives.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {

            if (bMode == MODE.COOLING)
            {
                SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, items);
            }
            else if (bMode == MODE.HEATING)
            {
                SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, items);
            }
        }

        /// <summary>
        /// Switching registers 285, 286 and 306 share the 0 (sequential) and 1 (integral) keys.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], 285, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], 286, true, items);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], 306, true, items);
        }

        /// <summary>
        /// Keys follow the inverted coding of register 304: 0 means used and 1 means unused.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("used"));
            items.Add(1, Res2Str("unused"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], 304, true, items);
        }

        /// <summary>
        /// Air blow output, 0 to 100% with scale 1, since UpdateUI shows the byte unscaled.
        /// </summary>
        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", 310, 1, strRange, 0, 100);
        }

        /// <summary>
        /// Compressor hunting count, 0 to 20 with scale 1, for register 348.
        /// </summary>
        private void btnSetupCompHunting_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~20회", Res2Str("range"));
            SetupControllerValue("콤프 헌팅", txtSetupCompHunting.Text, "회", 348, 1, strRange, 0, 20);
        }

        /// <summary>
        /// DI11 input mode keys 0 and 1 for register 349, read back from recent_data[149].
        /// </summary>
        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("humidify"));

            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], 349, true, items);
        }

        /// <summary>
        /// The alarm-time handlers share one pattern: register 262 through 272, a recent_data index
        /// of register minus 200, and 0 as the special value shown as unused.
        /// </summary>
        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The alarm-time handlers allow 0–600, so UpdateUI reads each alarm time as a full word.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), 262, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[62] == 0 ? true : false);
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), 263, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[63] == 0 ? true : false);
        }

        /// <summary>
        /// Compressor 1 alarm time uses register 264 and recent_data[64].
        /// </summary>
        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), 264, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[64] == 0 ? true : false);
        }

        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP1Time.Text, Res2Str("sec"), 265, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[65] == 0 ? true : false);
        }

        private void btnSetupHP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP1Time.Text, Res2Str("sec"), 266, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[66] == 0 ? true : false);
        }

        /// <summary>
        /// Compressor 2 alarm time uses register 267 and recent_data[67].
        /// </summary>
        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), 267, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[67] == 0 ? true : false);
        }

        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP2Time.Text, Res2Str("sec"), 268, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[68] == 0 ? true : false);
        }

        private void btnSetupHP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP2Time.Text, Res2Str("sec"), 269, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[69] == 0 ? true : false);
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), 270, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[70] == 0 ? true : false);
        }

        /// <summary>
        /// Water-leak alarm time uses register 271 and recent_data[71].
        /// </summary>
        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), 271, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0 ? true : false);
        }

        /// <summary>
        /// Remote alarm time uses register 272 and recent_data[72].
        /// </summary>
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 272, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0 ? true : false);
        }

        /// <summary>
        /// The lower bound -20.1 scales by 10 to -201, the raw value UpdateUI shows as unused for
        /// this alarm. The same -201 is passed as the special value and compared with
        /// recent_data[100].
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~80.0℃", Res2Str("range")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 300, 10, strRange, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[100] == -201 ? true : false);
        }

        /// <summary>
        /// Low temperature alarm uses the same -201 marker, on register 302 and recent_data[102].
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~80.0℃", Res2Str("range")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", 302, 10, strRange, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[102] == -201 ? true : false);
        }

        /// <summary>
        /// Humidity alarms use 0 as the special value, the marker UpdateUI shows as unused for
        /// registers 301 and 303.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~99.9%", Res2Str("range")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", 301, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[101] == 0 ? true : false);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~99.9%", Res2Str("range")); 
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", 303, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[103] == 0 ? true : false);
        }

        /// <summary>
        /// Keys 0 to 3 match the voltage labels that UpdateUI decodes from register 276.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0,  "220V");
            items.Add(1, "380V");
            items.Add(2, "400V");
            items.Add(3, "440V");

            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], 276, true, items);
        }

        /// <summary>
        /// Capacity is 2 to 45 kg with scale 1, since UpdateUI shows the byte unscaled.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 277, 1, strRange, 2, 45);
        }

        /// <summary>
        /// Drain count is 7 to 15 with scale 1, for register 278.
        /// </summary>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:7~15{1}", Res2Str("range"),Res2Str("count")); 
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 278, 1, strRange, 7, 15);
        }

        /// <summary>
        /// Corrections are -10.0 to 10.0 with scale 10, matching the signed tenths UpdateUI reads
        /// from registers 346 and 347.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-10.0~10.0℃", Res2Str("range")); 
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 346, 10, strRange, -10, 10);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-10.0~10.0%", Res2Str("range")); 
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 347, 10, strRange, -10, 10);
        }

        /// <summary>
        /// Current correction is -9.9 to 9.9A with scale 10, for register 261.
        /// </summary>
        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 261, 10, strRange, -9.9, 9.9);
        }


        /// <summary>
        /// AO keys 0 to 5 follow the same label order as UpdateUI's decoding of registers 287 to
        /// 290. AO2 to AO4 below repeat this list.
        /// </summary>
        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));

            SetupControllerListValue("AO1", controller.recent_data[87], 287, true, items);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO2", controller.recent_data[88], 288, true, items);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO3", controller.recent_data[89], 289, true, items);
        }

        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO4", controller.recent_data[90], 290, true, items);
        }

        

        /// <summary>
        /// Each of the eight contact buttons passes one bit of register 275 to SettingBitValue2,
        /// with N.C for a set bit and N.O for a clear one. Button n uses bit 2^(n-1), the same
        /// order as the txtCP readouts in UpdateUI.
        /// </summary>
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            // 입력접점의 값이 275 , 276 값에 비트로 나옴 
            // 스위치 비트로 값이 나오기 때문에 비트 단위로 on/off 시켜줌
            ushort pos = 275;
            ushort bit = 1;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 2;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 4;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 8;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 16;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 32;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 64;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort pos = 275;
            ushort bit = 128;

            SettingBitValue2(sender, pos, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Schedule use is register 313, with keys 0 (unused) and 1 (used), read back from
        /// recent_data[113].
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], 313, true, items);
        }

        /// <summary>
        /// Always posts to the border's dispatcher, without the access check ShowGrid makes, so the
        /// style changes after the caller continues.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        /// <summary>
        /// Worker for SetAirConState; it must run on the border's dispatcher because it assigns the
        /// border's Style.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if(bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick flips the notice between visible and hidden, giving one second on and one
        /// second off while the timer runs.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (this.txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Same blink for the halon-stop notice, driven by its own timer.
        /// </summary>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (this.txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Opens the schedule setup window modally over the main window and hands it this view's
        /// controller; ShowDialog blocks until that window closes.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100 wnd = new SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100();
            wnd.Owner = Application.Current.MainWindow;
            wnd.controller = this.controller;
            wnd.ShowDialog();
        }


        /// <summary>
        /// Returns the view to a blank state. Animations are stopped, the four state borders are
        /// set off, and the readouts are cleared. Output and warning LEDs get value 0 with mask 0,
        /// and the power button gets value 0. bMode, the blink timers and the graph samples are not
        /// touched here.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHumidSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");
            UpdateTextBlock(txtSetupHeaterTime, "");
            UpdateTextBlock(txtSetupWaterLeak, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");
            UpdateTextBlock(txtSetupLP1Time, "");
            UpdateTextBlock(txtSetupHP1Time, "");
            UpdateTextBlock(txtSetupLP2Time, "");
            UpdateTextBlock(txtSetupHP2Time, "");
            UpdateTextBlock(txtSchedule, "");

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnWaterHumid);
            SetLEDForSystem(0, 0, imgWarnLP1unstable);
            SetLEDForSystem(0, 0, imgWarnLP2unstable);
            SetLEDForSystem(0, 0, imgWarnLP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnLP2Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP2Ckeck);


            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupAo1, "");
            UpdateTextBlock(txtSetupAo2, "");
            UpdateTextBlock(txtSetupAo3, "");
            UpdateTextBlock(txtSetupAo4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPAirblower, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWL, "");
            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");
            UpdateTextBlock(txtSetupCompHunting, "");
            UpdateTextBlock(txtSetupDI11InPut, "");
            

            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
