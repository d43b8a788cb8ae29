/*
 * Decodes each status packet from one HVAC controller into the text, LED and style changes of this
 * detail view, and lets the operator change controller settings. UpdateUI reads fixed offsets of
 * the packet. Most values are 16-bit words stored high byte first. Scaling and "unused" sentinels
 * turn them into display strings. The last step feeds eight readings to a scrolling real-time
 * plot. The click handlers pair a write address with the matching recent_data byte, which UpdateUI
 * never touches, and pass both to base-class setup helpers. The schedule dialog sends its values
 * as a series of 8-byte write frames. A one-second DispatcherTimer blinks the two stop indicators
 * from flags that UpdateUI sets.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using System.Collections.ObjectModel;

using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVAC_DDC470_PELBEVIA_V100 : BaseDetailView
    {
        /// <summary>
        /// Backing stores for the eight plotted series, in the same order as the AddLineGraph calls
        /// in Init. UpdateRealtimeGraphCall appends one item to every collection with a shared
        /// timestamp, so all eight always hold the same number of points.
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
        /// One colour per series, indexed 0 to 7 to match rtgraph_col1 to rtgraph_col8.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Looked up once from the control's resources and then reused by SetHVACStateCall for
        /// every mode border. A missing resource key leaves the field null, because the lookup uses
        /// "as".
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Written by UpdateUI from the two low bits of data[82] and read only by the blink timer.
        /// The text blocks therefore change at most once a second, not on every packet.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;

        /// <summary>
        /// Drives the once-a-second blinking of txtHaronStop and txtRemoteStop.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
                
        #region Constructor
        /// <summary>
        /// Builds the view without a controller, so controller stays at whatever the base class
        /// gives it. Handlers such as btnSchedule_Click read controller.recent_data directly and
        /// need the other constructor to have been used.
        /// </summary>
        public DV_HVAC_DDC470_PELBEVIA_V100()
        {
            InitializeComponent();                        
            Init();
        }

        /// <summary>
        /// The controller name is shown before controller is stored. Init runs last, so the plot,
        /// styles and timer are set up whichever constructor is used.
        /// </summary>
        public DV_HVAC_DDC470_PELBEVIA_V100(Common.Controller ctrl, string controllerName)
        {            
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// One-time setup shared by both constructors. It creates the series and attaches them to
        /// the plotter, caches the two mode styles and starts the blink timer. It must run after
        /// InitializeComponent, because it touches realtimePlotter, dateAxis and the resource
        /// dictionary.
        /// </summary>
        void Init()
        {
            // Fixed RGB values, one per line graph, in the same order as the series added below.
            rt_colors = new System.Windows.Media.Color[8];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(75, 95, 95);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(90, 170, 107);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(255, 186, 0);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(120, 88, 0);
            
            // Each collection starts empty. The first UpdateRealtimeGraphCall therefore skips the
            // duplicate-time check and adds directly.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Every series gets a line width of 2 and a legend text from a resource key. The order
            // here sets which colour and legend entry each of value1 to value8 in
            // UpdateRealtimeGraph ends up with.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Moves the plot legend to the right edge of the chart.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The resource keys must match the keys declared in the XAML for this control.
            // Otherwise the mode borders get a null style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The interval is one second. Each tick flips visibility, so an active stop text
            // appears for one second and disappears for one second.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Start on Loaded and Stop on Unloaded, so the timer only ticks while the view is in
            // the visual tree. Loading the view again resumes the blinking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Blinks a stop text only while its flag is set. Hidden is used rather than Collapsed, so
        /// the layout does not shift while the text blinks.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                // Toggling between Visible and Hidden on every tick makes the blink. Two ticks
                // give one full on/off cycle.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // When the flag is cleared, the text is forced hidden. It cannot stay stuck in its
                // last visible phase.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }


        /// <summary>
        /// Wraps one observable collection as a plot data source. Because the collection raises
        /// change events, adding or removing items in UpdateRealtimeGraphCall is enough to redraw
        /// the line.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The X coordinate is the item's timestamp, converted by the plot's date axis. The Y
            // coordinate is the stored reading, already scaled to degrees or percent.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        
        #endregion
        #region UI Update function

        /// <summary>
        /// Socket Communication을 통해 전달되는 data를 UI에 Update시켜 준다.
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty packets are rejected. The code below indexes fixed offsets up to
            // byte 350 without further checks, so callers must pass a full status packet.
            if (data == null) return;
            if (data.Length == 0) return;
            
            // A scratch buffer reused for every 16-bit field. Each field writes both bytes before
            // converting, so no value from a previous field leaks in.
            byte[] converter = new byte[2];
            Int16 sValue;
            UInt16 usValue;
            double dValue;
            string strValue;
            
            // These locals hold the eight values passed to the plot at the end. The outdoor,
            // exhaust and mixed values are assigned whether or not their sensor flag is set.
            double curTemperValue = 0;
            double curHumidValue = 0;

            double curOATempValue = 0;
            double curOAHumiValue = 0;
            double curEATempValue = 0;
            double curEAHumiValue = 0;
            double curMixTempValue = 0;
            double curMixHumiValue = 0;

            string strCoolingStep = string.Empty;
            string strHeatingStep = string.Empty;
            string strHumiStep = string.Empty;
            string strDehumiStep = string.Empty;

            // Marks which of the OA, EA, RA and SA modes any analog output is set to. Only the AO
            // output-mode blocks further down set entries.
            bool[] bTHSensorType = new bool[4] { false, false, false, false };


            //==================================================================
            //Device Output
            SetLEDForSystem(data[18], 1, imgOutputSupplyFan);
            // Each bit of data[18], data[20] and data[22] drives one output LED, with the byte and
            // bit mask handed to SetLEDForSystem. For example, data[18] = 0x09 sets masks 1 and 8,
            // so the supply fan and compressor 1 LEDs are on.
            SetLEDForSystem(data[18], 2, imgOutputReturnFan);
            SetLEDForSystem(data[18], 4, imgOutputSol1);
            SetLEDForSystem(data[18], 8, imgOutputComp1);
            SetLEDForSystem(data[18], 16, imgOutputSol2);
            SetLEDForSystem(data[18], 32, imgOutputComp2);
            SetLEDForSystem(data[18], 64, imgOutputSol3);
            SetLEDForSystem(data[18], 128, imgOutputComp3);
            SetLEDForSystem(data[20], 1, imgOutputSol4);
            SetLEDForSystem(data[20], 2, imgOutputComp4);
            SetLEDForSystem(data[20], 4, imgOutputSol5);
            SetLEDForSystem(data[20], 8, imgOutputComp5);            
            SetLEDForSystem(data[20], 16, imgOutputHeater1);
            SetLEDForSystem(data[20], 32, imgOutputHeater2);
            SetLEDForSystem(data[20], 64, imgOutputHeater3);            
            SetLEDForSystem(data[20], 128, imgOutputHumi1);
            SetLEDForSystem(data[22], 1, imgOutputHumi2);
            SetLEDForSystem(data[22], 2, imgOutputVariable);
            SetLEDForSystem(data[22], 4, imgOutputWaterSupply);

            bool bIsStop = false;
            // Bit 1 of data[82] (mask 2) sets the Haron stop flag and bit 0 (mask 1) sets the
            // remote stop flag. The blink timer picks these up on its next tick.
            bIsStop = ((data[82] & 2) > 0);
            if (bIsStop) bHaronStop = true;
            else bHaronStop = false;

            bIsStop = ((data[82] & 1) > 0);
            if (bIsStop) bRemoteStop = true;
            else bRemoteStop = false;

            // A 16-bit value arrives high byte first. The bytes are swapped into converter so that
            // BitConverter, on the little-endian machines WPF runs on, reads data[29] as the high
            // byte. Example: data[29] = 0x00 and data[30] = 0xFB give 251.
            converter[0] = data[30];
            converter[1] = data[29];
            sValue = BitConverter.ToInt16(converter, 0);
            // Temperatures are sent in tenths of a degree as signed values: 251 becomes 25.1℃.
            // Bytes 0xFF and 0xCE give -50, shown as -5.0℃.
            curTemperValue = sValue * 0.1;
            strValue = string.Format("{0:F1}℃", curTemperValue);
            UpdateTextBlock(curTemper, strValue);

            converter[0] = data[32];
            converter[1] = data[31];
            // Humidity is read unsigned, unlike temperature, and scaled by 0.1 as well. Bytes 0x02
            // and 0x58 give 600, shown as 60.0%.
            usValue = BitConverter.ToUInt16(converter, 0);
            curHumidValue = usValue * 0.1;
            strValue = string.Format("{0:F1}%", curHumidValue);
            UpdateTextBlock(curHumid, strValue);

            // The four analog output levels are whole percentages with no scaling. They are
            // displayed as the raw unsigned word followed by "%".
            converter[0] = data[34];
            converter[1] = data[33];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + "%";
            UpdateTextBlock(txtAO1, strValue);

            converter[0] = data[36];
            converter[1] = data[35];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + "%";
            UpdateTextBlock(txtAO2, strValue);

            converter[0] = data[38];
            converter[1] = data[37];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + "%";
            UpdateTextBlock(txtAO3, strValue);

            converter[0] = data[40];
            converter[1] = data[39];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + "%";
            UpdateTextBlock(txtAO4, strValue);


            // Each analog input reading is a signed value in tenths. How it is labelled depends on
            // that input's configured type, which is read from a different part of the packet.
            converter[0] = data[44];
            converter[1] = data[43];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            // data[302] is the AI1 input type. 0 shows the "unused" text and 1 appends ℃. Any
            // other value appends "bar", so a type of 2 or higher is treated as a pressure
            // reading. The same byte also fills txtSetupAI1Input later.
            if (data[302] == 0)
                strValue = Res2Str("unused");
            else if (data[302] == 1)
                strValue = dValue.ToString() + "℃";
            else
                strValue = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI1, strValue);

            converter[0] = data[46];
            converter[1] = data[45];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            if (data[304] == 0)
                strValue = Res2Str("unused");
            else if (data[304] == 1)
                strValue = dValue.ToString() + "℃";
            else
                strValue = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI2, strValue);

            converter[0] = data[48];
            converter[1] = data[47];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            if (data[306] == 0)
                strValue = Res2Str("unused");
            else if (data[306] == 1)
                strValue = dValue.ToString() + "℃";
            else
                strValue = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI3, strValue);

            converter[0] = data[50];
            converter[1] = data[49];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            if (data[308] == 0)
                strValue = Res2Str("unused");
            else if (data[308] == 1)
                strValue = dValue.ToString() + "℃";
            else
                strValue = dValue.ToString() + "bar";
            UpdateTextBlock(txtAI4, strValue);


            // The active stage counts for dehumidify, cooling, heating and humidify are plain
            // unsigned counts. Each is followed by the localized "step" text.
            converter[0] = data[56];
            converter[1] = data[55];
            usValue = BitConverter.ToUInt16(converter, 0);
            strDehumiStep = usValue.ToString() + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, strDehumiStep);

            converter[0] = data[58];
            converter[1] = data[57];
            usValue = BitConverter.ToUInt16(converter, 0);
            strCoolingStep = usValue.ToString() + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, strCoolingStep);

            converter[0] = data[60];
            converter[1] = data[59];
            usValue = BitConverter.ToUInt16(converter, 0);
            strHeatingStep = usValue.ToString() + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, strHeatingStep);

            converter[0] = data[62];
            converter[1] = data[61];
            usValue = BitConverter.ToUInt16(converter, 0);
            strHumiStep = usValue.ToString() + Res2Str("step");
            UpdateTextBlock(txtHumiStep, strHumiStep);


            // The outdoor, exhaust and mixed readings use the same tenths scaling as the main
            // sensor.
            converter[0] = data[64];
            converter[1] = data[63];
            sValue = BitConverter.ToInt16(converter, 0);
            curOATempValue = sValue * 0.1;
            // data[310] is the outdoor-sensor "used" setting. When it is 0 the panel shows "-"
            // instead of a number, but curOATempValue still goes to the plot. Exhaust uses
            // data[312] and mixed uses data[314] the same way.
            if (data[310] == 0)
                strValue = "-";
            else
                strValue = curOATempValue.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, strValue);

            converter[0] = data[66];
            converter[1] = data[65];
            usValue = BitConverter.ToUInt16(converter, 0);
            curOAHumiValue = usValue * 0.1;
            if (data[310] == 0)
                strValue = "-";
            else
                strValue = curOAHumiValue.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, strValue);

            converter[0] = data[68];
            converter[1] = data[67];
            sValue = BitConverter.ToInt16(converter, 0);
            curEATempValue = sValue * 0.1;
            if (data[312] == 0)
                strValue = "-";
            else
                strValue = curEATempValue.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, strValue);

            converter[0] = data[70];
            converter[1] = data[69];
            usValue = BitConverter.ToUInt16(converter, 0);
            curEAHumiValue = usValue * 0.1;
            if (data[312] == 0)
                strValue = "-";
            else
                strValue = curEAHumiValue.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, strValue);

            converter[0] = data[72];
            converter[1] = data[71];
            sValue = BitConverter.ToInt16(converter, 0);
            curMixTempValue = sValue * 0.1;
            if (data[314] == 0)
                strValue = "-";
            else
                strValue = curMixTempValue.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, strValue);

            converter[0] = data[74];
            converter[1] = data[73];
            usValue = BitConverter.ToUInt16(converter, 0);
            curMixHumiValue = usValue * 0.1;
            if (data[314] == 0)
                strValue = "-";
            else
                strValue = curMixHumiValue.ToString() + "%";
            UpdateTextBlock(curMixedHumi, strValue);


            // Countdown values in whole seconds, with no scaling.
            converter[0] = data[84];
            converter[1] = data[83];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtRemainTimeStopDelay, strValue);

            converter[0] = data[86];
            converter[1] = data[85];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtRemainTimeOutageDelay, strValue);


            // Bit 0 of data[92] is passed to SetImagePowerButton together with the mask 1.
            SetImagePowerButton(imgPower, data[92], 1);

            // Bits 1 to 4 of data[92] (masks 2, 4, 8 and 16) switch the cooling, heating, humidify
            // and dehumidify borders between the ON and OFF styles. Example: data[92] = 0x03 means
            // power on and cooling on, with the other three modes off.
            if ((data[92] & 2) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[92] & 4) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[92] & 8) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[92] & 16) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // The warning LEDs come from four status bytes, 93 to 96. data[94] uses only masks 1,
            // 2 and 16 to 128, so bits 2 and 3 of that byte are not shown.
            SetLEDForWarning(data[94], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[94], 2, imgWarnReturnFan);
            SetLEDForWarning(data[94], 16, imgWarnAI1Sensor);
            SetLEDForWarning(data[94], 32, imgWarnAI2Sensor);
            SetLEDForWarning(data[94], 64, imgWarnAI3Sensor);
            SetLEDForWarning(data[94], 128, imgWarnAI4Sensor);

            // data[93] holds the main temperature and humidity sensor faults, compressors 1 to 4,
            // the heater and the humidifier.
            SetLEDForWarning(data[93], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[93], 2, imgWarnHumiSensor);
            SetLEDForWarning(data[93], 4, imgWarnComp1);
            SetLEDForWarning(data[93], 8, imgWarnComp2);
            SetLEDForWarning(data[93], 16, imgWarnComp3);
            SetLEDForWarning(data[93], 32, imgWarnComp4);
            SetLEDForWarning(data[93], 64, imgWarnHeater);
            SetLEDForWarning(data[93], 128, imgWarnHumidifier);

            // data[96] holds water and temperature or humidity limit alarms, one LED per bit.
            SetLEDForWarning(data[96], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[96], 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[96], 4, imgWarnLowWaterLevel);
            SetLEDForWarning(data[96], 8, imgWarnLowTemper);
            SetLEDForWarning(data[96], 16, imgWarnHighTemper);
            SetLEDForWarning(data[96], 32, imgWarnLowHumi);
            SetLEDForWarning(data[96], 64, imgWarnHighHumi);
            SetLEDForWarning(data[96], 128, imgWarnWaterSupply);

            // data[95] holds the differential pressure, compressor 5 and the six extra sensor
            // faults, one LED per bit.
            SetLEDForWarning(data[95], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[95], 2, imgWarnComp5);
            SetLEDForWarning(data[95], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[95], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[95], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[95], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[95], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[95], 128, imgWarnMixedHumiSensor);


            //==================================================================
            //Device Setup

            converter[0] = data[122];
            // The setpoint temperature uses the same high-byte-first, signed-tenths encoding as
            // the live temperature. The humidity setpoint below it is unsigned tenths.
            converter[1] = data[121];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strValue);

            converter[0] = data[124];
            converter[1] = data[123];
            usValue = BitConverter.ToUInt16(converter, 0);
            dValue = usValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strValue);

            // The deviations are single bytes read from the low half of their word, in tenths.
            // data[126] = 15 shows 1.5. The low byte alone caps each at 25.5.
            dValue = data[126] * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strValue);

            dValue = data[128] * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strValue);

            dValue = data[130] * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strValue);

            dValue = data[132] * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strValue);

            // Accumulated run times are unsigned whole hours. Bytes 0x01 and 0x2C show 300
            // followed by the localized "hours" text.
            converter[0] = data[232];
            converter[1] = data[231];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

            converter[0] = data[234];
            converter[1] = data[233];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

            converter[0] = data[236];
            converter[1] = data[235];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, strValue);

            converter[0] = data[238];
            converter[1] = data[237];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, strValue);

            converter[0] = data[240];
            converter[1] = data[239];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp5AccumTime, strValue);

            converter[0] = data[242];
            converter[1] = data[241];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, strValue);

            converter[0] = data[244];
            converter[1] = data[243];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, strValue);

            converter[0] = data[246];
            converter[1] = data[245];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, strValue);

            converter[0] = data[250];
            converter[1] = data[249];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, strValue);

            converter[0] = data[252];
            converter[1] = data[251];
            usValue = BitConverter.ToUInt16(converter, 0);
            strValue = usValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi2AccumTime, strValue);


            //==========================================================================
            string strUnit = string.Empty;

            // strUnit is set in both branches and appended afterwards. The "unused" case then gets
            // no unit and a real value gets "sec".
            converter[0] = data[100];
            converter[1] = data[99];
            usValue = BitConverter.ToUInt16(converter, 0);
            // A delay of 0 means the feature is off and is shown as "unused". Any other value is a
            // count of seconds, for example 120 shows "120" followed by the "sec" text.
            if (usValue == 0)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupPowerReturn, strValue);

            converter[0] = data[102];
            converter[1] = data[101];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
            {
                strValue = Res2Str("unused");                
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupStopDelay, strValue);



            converter[0] = data[104];
            converter[1] = data[103];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
            {
                strValue = Res2Str("unused");                
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            converter[0] = data[106];
            converter[1] = data[105];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
            {
                strValue = Res2Str("unused");                
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

            converter[0] = data[108];
            converter[1] = data[107];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
            {
                strValue = Res2Str("unused");                
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupHumidDelay, strValue);

            converter[0] = data[110];
            converter[1] = data[109];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
            {
                strValue = Res2Str("unused");                
                strUnit = "";
            }
            else
            {
                strValue = usValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupPumpDown, strValue);



            converter[0] = data[112];
            converter[1] = data[111];
            sValue = BitConverter.ToInt16(converter, 0);
            // -201 is the off marker for the temperature alarm thresholds. It arrives as bytes
            // 0xFF and 0x37. Any other signed value is shown in tenths, for example 0x01 and 0x2C
            // become 30.0℃.
            if (sValue == -201)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                dValue = sValue * 0.1;
                
                strValue = dValue.ToString();
                strUnit = "℃";
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupHighTempAlarm, strValue);


            converter[0] = data[114];
            converter[1] = data[113];
            sValue = BitConverter.ToInt16(converter, 0);
            if (sValue == -201)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                dValue = sValue * 0.1;

                strValue = dValue.ToString();
                strUnit = "℃";
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupLowTempAlarm, strValue);




            converter[0] = data[116];
            converter[1] = data[115];
            sValue = BitConverter.ToInt16(converter, 0);
            // The humidity alarm thresholds use -1 (bytes 0xFF and 0xFF) as their off marker, not
            // -201. Other values are shown in tenths of a percent.
            if (sValue == -1)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                dValue = sValue * 0.1;

                strValue = dValue.ToString();
                strUnit = "%";
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupHighHumidAlarm, strValue);

            converter[0] = data[118];
            converter[1] = data[117];
            sValue = BitConverter.ToInt16(converter, 0);
            if (sValue == -1)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                dValue = sValue * 0.1;

                strValue = dValue.ToString();
                strUnit = "%";
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetuplowHumidAlarm, strValue);

            converter[0] = data[120];
            converter[1] = data[119];
            sValue = BitConverter.ToInt16(converter, 0);
            // The dehumidify stop temperature has no off marker and is always shown as a signed
            // tenths value in ℃.
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeHumidStopTemp, strValue);
            


            converter[0] = data[134];
            converter[1] = data[133];
            usValue = BitConverter.ToUInt16(converter, 0);
            // Cooling stage mode: 0 is unused, 1 to 5 is a fixed step count, 6 is direct
            // proportional and 7 is inverse proportional. These are the same eight choices offered
            // by btnSetupCoolingStep_Click.
            if (usValue == 0)
                strValue = Res2Str("unused");
            else if (usValue > 0 && usValue < 6)
                strValue = usValue.ToString() + Res2Str("step");
            else if (usValue == 6)
                strValue = Res2Str("direct_prop");
            else if (usValue == 7)
                strValue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupCoolingStep, strValue);

            // A single byte selects what dehumidification alternates with: 0 unused, 1 cooling, 2
            // heating. This matches the three list items in btnSetupDehumidAlternation_Click.
            if (data[136] == 0)
                strValue = Res2Str("unused");
            else if (data[136] == 1)
                strValue = Res2Str("cooling");
            else if (data[136] == 2)
                strValue = Res2Str("heating");
            UpdateTextBlock(txtSetupDehumidAlternation, strValue);


            converter[0] = data[138];
            converter[1] = data[137];
            usValue = BitConverter.ToUInt16(converter, 0);
            // Heating stage mode uses a shorter range than cooling: 1 to 3 are steps, 4 is direct
            // and 5 is inverse proportional.
            if (usValue == 0)
                strValue = Res2Str("unused");
            else if (usValue > 0 && usValue < 4)
                strValue = usValue.ToString() + Res2Str("step");
            else if (usValue == 4)
                strValue = Res2Str("direct_prop");
            else if (usValue == 5)
                strValue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHeatingStep, strValue);

            converter[0] = data[140];
            converter[1] = data[139];
            usValue = BitConverter.ToUInt16(converter, 0);
            // Humidify stage mode: 1 and 2 are steps, 3 is direct and 4 is inverse proportional.
            // The three stage decoders differ only in where the step range ends.
            if (usValue == 0)
            {
                strValue = Res2Str("unused");
            }
            else if (usValue > 0 && usValue < 3)
            {
                strValue = usValue.ToString() + Res2Str("step");
            }
            else if (usValue == 3)
            {
                strValue = Res2Str("direct_prop");
            }
            else if (usValue == 4)
            {
                strValue = Res2Str("inverse_prop");
            }
            UpdateTextBlock(txtSetupHumidStep, strValue);


            // A 0/1 flag shown as unused or used, edited by btnSetupCoolingHumid_Click.
            if (data[142] == 0)
                strValue = Res2Str("unused");
            else if (data[142] == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strValue);


            // Each alarm delay is an unsigned count of seconds, where 0 shows "unused". The same
            // rule is used for every alarm block up to txtSetupCompAlarm5, even though their byte
            // pairs are not contiguous.
            converter[0] = data[192];
            converter[1] = data[191];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strValue);

            converter[0] = data[194];
            converter[1] = data[193];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, strValue);

            converter[0] = data[196];
            converter[1] = data[195];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm1, strValue);

            converter[0] = data[198];
            converter[1] = data[197];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm2, strValue);

            converter[0] = data[200];
            converter[1] = data[199];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm3, strValue);

            converter[0] = data[202];
            converter[1] = data[201];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm4, strValue);

            converter[0] = data[204];
            converter[1] = data[203];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strValue);

            converter[0] = data[206];
            converter[1] = data[205];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, strValue);

            converter[0] = data[208];
            converter[1] = data[207];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, strValue);

            converter[0] = data[210];
            converter[1] = data[209];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strValue);

            converter[0] = data[216];
            converter[1] = data[215];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strValue);

            converter[0] = data[218];
            converter[1] = data[217];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strValue);

            converter[0] = data[220];
            converter[1] = data[219];
            usValue = BitConverter.ToUInt16(converter, 0);
            if (usValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", usValue.ToString(), Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm5, strValue);

            // Correction offsets are signed tenths, so a value can be negative. For example, bytes
            // 0xFF and 0xF6 give -10, shown as -1.0℃.
            converter[0] = data[228];
            converter[1] = data[227];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCorrection, strValue);

            converter[0] = data[230];
            converter[1] = data[229];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, strValue);

            // converter[0] is reused here as a one-byte scratch value, not as half of a word. The
            // AO1 mode code is 0 to 8. Codes 5 to 8 print the fixed labels OA, EA, RA or SA and
            // set the matching bTHSensorType entry.
            converter[0] = data[254];
            if (converter[0] == 0)
                strValue = Res2Str("cooling");
            else if (converter[0] == 1)
                strValue = Res2Str("heating");
            else if (converter[0] == 2)
                strValue = Res2Str("humidify");
            else if (converter[0] == 3)
                strValue = Res2Str("temper");
            else if (converter[0] == 4)
                strValue = Res2Str("humi");
            else if (converter[0] == 5)
            {
                strValue = "OA";
                bTHSensorType[0] = true;
            }
            else if (converter[0] == 6)
            {
                strValue = "EA";
                bTHSensorType[1] = true;
            }
            else if (converter[0] == 7)
            {
                strValue = "RA";
                bTHSensorType[2] = true;
            }
            else if (converter[0] == 8)
            {
                strValue = "SA";
                bTHSensorType[3] = true;
            }
            UpdateTextBlock(txtSetupAO1Output, strValue);

            // AO2 output mode, decoded with the same table as AO1.
            converter[0] = data[256];
            if (converter[0] == 0)
                strValue = Res2Str("cooling");
            else if (converter[0] == 1)
                strValue = Res2Str("heating");
            else if (converter[0] == 2)
                strValue = Res2Str("humidify");
            else if (converter[0] == 3)
                strValue = Res2Str("temper");
            else if (converter[0] == 4)
                strValue = Res2Str("humi");
            else if (converter[0] == 5)
            {
                strValue = "OA";
                bTHSensorType[0] = true;
            }                
            else if (converter[0] == 6)
            {
                strValue = "EA";
                bTHSensorType[1] = true;
            }                
            else if (converter[0] == 7)
            {
                strValue = "RA";
                bTHSensorType[2] = true;
            }    
            else if (converter[0] == 8)
            {
                strValue = "SA";
                bTHSensorType[3] = true;
            }
            UpdateTextBlock(txtSetupAO2Output, strValue);

            // AO3 output mode, decoded with the same table as AO1.
            converter[0] = data[258];
            if (converter[0] == 0)
                strValue = Res2Str("cooling");
            else if (converter[0] == 1)
                strValue = Res2Str("heating");
            else if (converter[0] == 2)
                strValue = Res2Str("humidify");
            else if (converter[0] == 3)
                strValue = Res2Str("temper");
            else if (converter[0] == 4)
                strValue = Res2Str("humi");
            else if (converter[0] == 5)
            {
                strValue = "OA";
                bTHSensorType[0] = true;
            }    
            else if (converter[0] == 6)
            {
                strValue = "EA";
                bTHSensorType[1] = true;
            }
            else if (converter[0] == 7)
            {
                strValue = "RA";
                bTHSensorType[2] = true;
            }
            else if (converter[0] == 8)
            {
                strValue = "SA";
                bTHSensorType[3] = true;
            }
            UpdateTextBlock(txtSetupAO3Output, strValue);

            // AO4 output mode, decoded with the same table as AO1.
            converter[0] = data[260];
            if (converter[0] == 0)
                strValue = Res2Str("cooling");
            else if (converter[0] == 1)
                strValue = Res2Str("heating");
            else if (converter[0] == 2)
                strValue = Res2Str("humidify");
            else if (converter[0] == 3)
                strValue = Res2Str("temper");
            else if (converter[0] == 4)
                strValue = Res2Str("humi");
            else if (converter[0] == 5)
            {
                strValue = "OA";
                bTHSensorType[0] = true;
            }
            else if (converter[0] == 6)
            {
                strValue = "EA";
                bTHSensorType[1] = true;
            }
            else if (converter[0] == 7)
            {
                strValue = "RA";
                bTHSensorType[2] = true;
            }
            else if (converter[0] == 8)
            {
                strValue = "SA";
                bTHSensorType[3] = true;
            }
            UpdateTextBlock(txtSetupAO4Output, strValue);



            // The AO correction is a signed whole percent with no 0.1 scaling. Its setup button
            // uses a scale of 1 and a range of -50 to 50 to match.
            converter[0] = data[262];
            converter[1] = data[261];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, strValue);

            converter[0] = data[264];
            converter[1] = data[263];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, strValue);

            converter[0] = data[266];
            converter[1] = data[265];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, strValue);

            converter[0] = data[268];
            converter[1] = data[267];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, strValue);

            converter[0] = data[270];
            converter[1] = data[269];
            sValue = BitConverter.ToInt16(converter, 0);
            // The control limits are signed tenths: ℃ for temperature and % for humidity. The same
            // encoding applies to the lower and upper limits.
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempLowerLimit, strValue);

            converter[0] = data[272];
            converter[1] = data[271];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTempUpperLimit, strValue);

            converter[0] = data[274];
            converter[1] = data[273];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidLowerLimit, strValue);

            converter[0] = data[276];
            converter[1] = data[275];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidUpperLimit, strValue);
            

            // Selects the function of digital output 18: 0 water level, 1 dehumidify, anything
            // else run status. The one string fills both the output label and the setup field.
            if (data[278] == 0)
                strValue = Res2Str("wl");
            else if (data[278] == 1)
                strValue = Res2Str("dehumi");
            else
                strValue = Res2Str("run_status");
            UpdateTextBlock(txtVariable, strValue);
            UpdateTextBlock(txtSetupDO18Output, strValue);
            

            // Alternation modes: 0 is sequential shift and any non-zero value is integral shift.
            if (data[282] == 0)
                strValue = Res2Str("seq_shift");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, strValue);

            if (data[284] == 0)
                strValue = Res2Str("seq_shift");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strValue);

            if (data[286] == 0)
                strValue = Res2Str("seq_shift");
            else
                strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, strValue);


            // Damper positions are taken from the low byte only, as whole percent. This matches
            // the 0 to 100 range the damper buttons allow.
            UpdateTextBlock(txtSetupOADamper, data[294].ToString() + "%");
            UpdateTextBlock(txtSetupRADamper, data[296].ToString() + "%");
            UpdateTextBlock(txtSetupEADamper, data[298].ToString() + "%");
            UpdateTextBlock(txtSetupSADamper, data[300].ToString() + "%");



            // These are the same type bytes that chose the unit for txtAI1 to txtAI4 above. Here 2
            // gets its own label, and values above 2 match no branch.
            if (data[302] == 0)
                strValue = Res2Str("unused");
            else if (data[302] == 1)
                strValue = Res2Str("temper_sensor");
            else if (data[302] == 2)
                strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI1Input, strValue);

            if (data[304] == 0)
                strValue = Res2Str("unused");
            else if (data[304] == 1)
                strValue = Res2Str("temper_sensor");
            else if (data[304] == 2)
                strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Input, strValue);

            if (data[306] == 0)
                strValue = Res2Str("unused");
            else if (data[306] == 1)
                strValue = Res2Str("temper_sensor");
            else if (data[306] == 2)
                strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Input, strValue);

            if (data[308] == 0)
                strValue = Res2Str("unused");
            else if (data[308] == 1)
                strValue = Res2Str("temper_sensor");
            else if (data[308] == 2)
                strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Input, strValue);

            // 0/1 "used" flags for the outdoor, exhaust and mixed sensors. They are the same bytes
            // that decide whether the live readings above show "-".
            if (data[310] == 0)
                strValue = Res2Str("unused");
            else if (data[310] == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupOutdoorSensor, strValue);

            if (data[312] == 0)
                strValue = Res2Str("unused");
            else if (data[312] == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupExhaustSensor, strValue);

            if (data[314] == 0)
                strValue = Res2Str("unused");
            else if (data[314] == 1)
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupMixSensor, strValue);

            converter[0] = data[316];
            converter[1] = data[315];
            sValue = BitConverter.ToInt16(converter, 0);
            // The extra sensor corrections use signed tenths: ℃ for temperature and % for
            // humidity.
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTempCorrection, strValue);

            converter[0] = data[318];
            converter[1] = data[317];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, strValue);

            converter[0] = data[320];
            converter[1] = data[319];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTempCorrection, strValue);

            converter[0] = data[322];
            converter[1] = data[321];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumidCorrection, strValue);

            converter[0] = data[324];
            converter[1] = data[323];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupMixTempCorrection, strValue);

            converter[0] = data[326];
            converter[1] = data[325];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "%";
            UpdateTextBlock(txtSetupMixHumidCorrection, strValue);


            // The AO lower limits are read through CalAddress using the same numbers 365 to 368
            // that the AO lower-limit buttons write to, not a raw byte offset. The result is shown
            // as whole percent.
            sValue = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupAO1Lower, string.Format("{0}%", sValue));


            sValue = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupAO2Lower, string.Format("{0}%", sValue));


            sValue = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupAO3Lower, string.Format("{0}%", sValue));


            sValue = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupAO4Lower, string.Format("{0}%", sValue));
            


            converter[0] = data[342];
            converter[1] = data[341];
            sValue = BitConverter.ToInt16(converter, 0);
            // The AI sensor corrections are signed tenths and always carry ℃, whatever type the
            // input is set to.
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupAI1SensorCorrection, strValue);

            converter[0] = data[344];
            converter[1] = data[343];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupAI2SensorCorrection, strValue);
        
            converter[0] = data[346];
            converter[1] = data[345];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupAI3SensorCorrection, strValue);

            converter[0] = data[348];
            converter[1] = data[347];
            sValue = BitConverter.ToInt16(converter, 0);
            dValue = sValue * 0.1;
            strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupAI4SensorCorrection, strValue);

            converter[0] = data[350];
            converter[1] = data[349];
            sValue = BitConverter.ToInt16(converter, 0);
            // The damper delay is signed, unlike the other delays, but 0 still means unused. Other
            // values are shown as whole seconds.
            if (sValue == 0)
            {
                strValue = Res2Str("unused");
                strUnit = "";
            }
            else
            {
                strValue = sValue.ToString();
                strUnit = Res2Str("sec");
            }
            strValue += strUnit;
            UpdateTextBlock(txtSetupDamperdelay, strValue);




            // The plot is updated last, with the eight values decoded above, in the order the
            // series were created in Init.
            UpdateRealtimeGraph(curTemperValue, curHumidValue, curOATempValue, curOAHumiValue, curEATempValue, curEAHumiValue, curMixTempValue, curMixHumiValue);            
        }

        /// <summary>
        /// Changes a grid row height from any thread. It runs the change directly when already on
        /// the row's dispatcher thread, and otherwise queues it with BeginInvoke.
        /// </summary>
        void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess() == true)
            {
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            }
            else
            {
                // BeginInvoke does not wait, so the height changes after this method has returned.
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
            }
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// A height of 45 shows the row and 0 collapses it while keeping the row definition in
        /// place.
        /// </summary>
        void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        //====================================================================
        // Realtime Graph 갱신
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // Queued onto the plotter's dispatcher because the observable collections are bound to
            // the plot. Changing them from the socket thread would raise the change events on the
            // wrong thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>
        /// Delegate type needed for the queued call, because BeginInvoke takes a Delegate plus the
        /// argument values.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
        /// <summary>
        /// Runs on the UI thread. It first drops points older than the configured window, then
        /// appends one point per series. The whole body is wrapped so that an exception is only
        /// logged and does not escape the dispatcher callback.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // The timestamp is taken when the queued call runs, not when the packet arrived. All
            // eight series share this one time.
            DateTime date = DateTime.Now;

            try
            {
                RealtimeGraphItem graphItem;

                //==================================================================
                // Collection에 등록된 시간 중에서 RealtimeGraphWidth 분보다 오래된 Data는 삭제해준다.
                while (true)
                {
                    // Items are appended in time order, so removal only checks the head and stops
                    // at the first point still inside the window. Example: with RealtimeGraphWidth
                    // at 5, the limit is 300 seconds, so a point 301 seconds old is removed and
                    // one 299 seconds old stops the loop.
                    if (rtgraph_col1.Count > 0)
                    {
                        graphItem = rtgraph_col1[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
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
                        graphItem = rtgraph_col2[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        graphItem = rtgraph_col3[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        graphItem = rtgraph_col4[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        graphItem = rtgraph_col5[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        graphItem = rtgraph_col6[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        graphItem = rtgraph_col7[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        graphItem = rtgraph_col8[0];
                        if ((DateTime.Now - graphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                //==================================================================
                // Collection에 맨 나중에 들어기 있는 Data가 지금 Update하려는 시간보다 이후에 입력된 것이면 Update하지
                // 않고 그대로 종료한다.
                if (rtgraph_col1.Count > 0)
                {
                    // Only series 1 is checked. The series are always appended together, so its
                    // last time stands for all of them. A call whose time is not later than the
                    // last point, for example two calls within one clock tick, adds nothing to any
                    // series.
                    graphItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= graphItem.Date)
                        return;
                }

                //==================================================================
                // 현재 Update하고자 하는 시간을 Collection에 추가한다.                
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                // The same date goes to every series, which keeps the eight collections the same
                // length and aligned point for point.
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = date, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = date, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = date, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem { Date = date, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem { Date = date, Rate = value8 });
            }
            catch (Exception e)
            {
                // Failures in pruning or appending are written to the log, and the plot keeps
                // whatever state it reached.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Always queues the style change with BeginInvoke, even when called on the UI thread, so
        /// the border updates after the caller returns.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Swaps the whole style on the border between the two cached ON and OFF styles.
        /// </summary>
        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }


        #region UI Set Menu
        /// <summary>
        /// Each setup button passes the unit, write address, scale, range text and numeric bounds
        /// to a base-class helper. A scale of 10 pairs with the 0.1 factor UpdateUI uses to display
        /// the same field.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviations are edited in tenths between 0.1 and 9.9. UpdateUI reads them back
            // from single bytes.
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper positions are whole percents, so the scale is 1. The OA, RA, EA and SA
            // addresses are 345, 346, 347 and 348 in that order, not in the order of these
            // handlers.
            SetupControllerValue(sender, "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The delay handlers add the special value 0, its "unused" label and whether the
            // current register is 0. In every shown handler the recent_data index is the write
            // address minus 200: 248 pairs with recent_data[48].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling, heating, humidify, pump-down and damper delays accept 1 to 250 seconds.
            // Power return and stop delay accept up to 600.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Goes through ParameterSetupControllerValue, not SetupControllerValue, with the same
            // argument shape.
            ParameterSetupControllerValue(sender, "℃", 258, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The list values 0 to 7 match the cooling stage decoding in UpdateUI, so the
            // selection written back reads the same way when it returns in the next packet.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));
            // The current choice is recent_data[65], and the write address is 265, again 200 above
            // the index.
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("direct_prop"));
            items.Add(5, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }
        
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, items);
        }
        
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            // The three alternation handlers write to addresses 339, 340 and 341 and preselect
            // from recent_data[139] to [141].
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, items);
        }
        
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, items);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            items.Add(2, Res2Str("run_status"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, items);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delays allow 0 to 250 seconds, and 0 is also passed as the "unused" value.
            // Writing 0 turns the alarm delay off, as UpdateUI shows it.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupCompAlarm2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 297, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupCompAlarm3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 298, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupCompAlarm4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 299, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupCompAlarm5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm thresholds are entered in tenths between -20.0 and 80.0℃. Their off
            // markers of -201 and -1, as decoded in UpdateUI, fall outside these ranges.
            SetupControllerValue(sender, "℃", 255, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 254, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The temperature limits allow -50.0 to 100.0℃ in tenths. The humidity limits below
            // allow 0.0 to 100.0%.
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // The three sensor-use handlers write 0 or 1 to addresses 353 to 355, the flags that
            // gate the outdoor, exhaust and mixed readings in UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            // The input types 0 to 2 match the labels in UpdateUI. Writing 2 makes the live AI
            // value display with "bar".
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[150], 350, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_sensor"));
            items.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            // Offers the nine codes 0 to 8 that UpdateUI decodes for the AO output modes. Codes 5
            // to 8 use fixed text rather than resource strings.
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, items);
        }
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, items);
        }
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The AO corrections are whole percents from -50 to 50 with a scale of 1, matching the
            // unscaled display.
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 330, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The main temperature correction uses SetupControllerValue, while the outdoor,
            // exhaust, mixed and AI corrections use ParameterSetupControllerValue.
            SetupControllerValue(sender, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The extra sensor corrections write to addresses 356 to 361, alternating temperature
            // (±9.9℃) and humidity (±20.0%).
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupAI1SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The AI corrections write to addresses 369 to 372, all in tenths of a degree.
            ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btnSetupAI2SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI3SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI4SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 372, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDamperdelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay accepts 1 to 250 seconds, with 0 as the "unused" value. The current
            // value is judged from recent_data[173].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 373, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The power toggle is refused with an error box when no controller is attached. The
            // view can be built without one.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes address 244, the current value from recent_data[44] and the mask 1, which is
            // the run bit also checked in btnSchedule_Click.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is filled from recent_data before it is shown. Indices 71 to 77 are the
            // start times, 78 to 84 the end times and 85 to 91 the day-use flags, each stored as a
            // combo index or a non-zero flag.
            XProtocol.SetupWindows.ScheduleWndForHVAC scheduleWindow = new XProtocol.SetupWindows.ScheduleWndForHVAC();

            // A check box is only set when its flag is non-zero and is otherwise left at the
            // dialog's default.
            if (controller.recent_data[162] > 0)
                scheduleWindow.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                scheduleWindow.chkSundayUse.IsChecked = true;
            // The stored start value is used directly as the combo box index.
            scheduleWindow.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            scheduleWindow.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                scheduleWindow.chkMondayUse.IsChecked = true;
            scheduleWindow.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            scheduleWindow.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                scheduleWindow.chkTuesdayUse.IsChecked = true;
            scheduleWindow.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            scheduleWindow.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                scheduleWindow.chkWednsdayUse.IsChecked = true;
            scheduleWindow.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            scheduleWindow.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                scheduleWindow.chkThursdayUse.IsChecked = true;
            scheduleWindow.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            scheduleWindow.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                scheduleWindow.chkFridayUse.IsChecked = true;
            scheduleWindow.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            scheduleWindow.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                scheduleWindow.chkSaturdayUse.IsChecked = true;
            scheduleWindow.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            scheduleWindow.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is sent if the dialog is cancelled.
            if (scheduleWindow.ShowDialog().Value == true)
            {                
                //==========================================================
                //
                //If the current power status is RUN, changing is impossible.
                //
                int nPowerValue = controller.recent_data[44];
                // Bit 0 of recent_data[44] means running. The schedule can only be written while
                // the unit is stopped, and the check comes after the dialog closes, so the user's
                // edits are discarded with a message.
                bool bRun = ((nPowerValue & 0x01) > 0);
                if (bRun == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                
                // Each write below is an 8-byte frame: ID, function 6, address high and low, value
                // high and low, then the CRC. This is laid out like a Modbus RTU
                // write-single-register frame. Fifteen frames are sent in a fixed order.
                ushort writeValue = 0;
                ushort usWriteAddr = 0;
                byte[] cmdData;
                byte[] crcValue;
                ushort wCRCValue;
                
                //==========================================================
                //
                // Use Option Setting
                cmdData = new byte[8];
                // The schedule-use flag is written with the address bytes 1 and 106, which is 362,
                // matching recent_data[162] that the dialog was filled from.
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                cmdData[2] = 1;
                cmdData[3] = 106;
                cmdData[4] = 0;
                cmdData[5] = (byte)((scheduleWindow.chkUseSchedule.IsChecked.Value == true) ? 1 : 0);
                // The CRC covers the first six bytes. The high byte of the returned value goes
                // into byte 6 and the low byte into byte 7.
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);


                //==========================================================
                //
                // Sunday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                // Address 271 is 0x010F, split into bytes 0x01 and 0x0F. The start times use 271
                // to 277 from Sunday to Saturday.
                usWriteAddr = 271;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                // The combo index is sent as the register value, in the same form it was read from
                // recent_data.
                writeValue = (ushort)scheduleWindow.cmbSundayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Monday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 272;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbMondayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Tuesday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 273;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbTuesdayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Wednesday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 274;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbWednsdayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Thursday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 275;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbThursdayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Friday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 276;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbFridayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Saturday
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 277;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbSaturdayStartTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);


                //==========================================================
                //
                // Sunday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                // The end times use addresses 278 to 284, 200 above recent_data[78] to [84].
                usWriteAddr = 278;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbSundayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Monday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 279;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbMondayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Tuesday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 280;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbTuesdayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Wednesday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 281;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbWednsdayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Thursday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 282;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbThursdayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Friday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 283;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbFridayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Saturday End Time
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 284;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)scheduleWindow.cmbSaturdayEndTime.SelectedIndex;
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);


                //==========================================================
                //
                // Sunday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 285;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                // The day-use flags use addresses 285 to 291 and are written as 1 or 0 from the
                // check boxes.
                writeValue = (ushort)((scheduleWindow.chkSundayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Monday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 286;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkMondayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Tuesday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 287;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkTuesdayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Wednesday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 288;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkWednsdayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Thursday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 289;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkThursdayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Friday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 290;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkFridayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                SetCommandForController(cmdData, cmdData.Length);

                //==========================================================
                //
                // Saturday Use
                cmdData = new byte[8];
                cmdData[0] = controller.ID;
                cmdData[1] = 6;
                usWriteAddr = 291;
                crcValue = BitConverter.GetBytes(usWriteAddr);
                cmdData[2] = crcValue[1];
                cmdData[3] = crcValue[0];
                writeValue = (ushort)((scheduleWindow.chkSaturdayUse.IsChecked.Value == true) ? 1 : 0);
                crcValue = BitConverter.GetBytes(writeValue);
                cmdData[4] = crcValue[1];
                cmdData[5] = crcValue[0];
                wCRCValue = CRC.GetCRC16(cmdData, 6);
                crcValue = BitConverter.GetBytes(wCRCValue);
                cmdData[6] = crcValue[1];
                cmdData[7] = crcValue[0];
                // Only this last frame uses the longer SetCommandForController overload, passing
                // the first schedule address 271 and the "changed_schedule" text.
                SetCommandForController(cmdData, cmdData.Length, 271, Res2Str("changed_schedule"));
            }
        }
        #endregion
        
        #region UI 초기화
        /// <summary>
        /// Resets the view to a blank state. Text blocks are emptied, LEDs are driven from a zero
        /// byte and the mode borders get the OFF style.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            
            // A status of 0 with mask 0 puts the power image in its off state.
            SetImagePowerButton(imgPower, 0, 0);

            // Only the text blocks are hidden here. bHaronStop and bRemoteStop are left as they
            // are, and the next timer tick applies them again.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // The status byte passed is 0, so every LED goes off whichever mask is paired with it.
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);
            SetLEDForSystem(0, 1, imgOutputSol4);
            SetLEDForSystem(0, 2, imgOutputComp4);

            SetLEDForSystem(0, 4, imgOutputHeater1);
            SetLEDForSystem(0, 8, imgOutputHeater2);
            SetLEDForSystem(0, 16, imgOutputHeater3);

            SetLEDForSystem(0, 32, imgOutputSol5);
            SetLEDForSystem(0, 64, imgOutputComp5);
            SetLEDForSystem(0, 128, imgOutputHumi1);
            SetLEDForSystem(0, 1, imgOutputHumi2);
            SetLEDForSystem(0, 2, imgOutputVariable);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnAI1Sensor);
            SetLEDForWarning(0, 32, imgWarnAI2Sensor);
            SetLEDForWarning(0, 64, imgWarnAI3Sensor);
            SetLEDForWarning(0, 128, imgWarnAI4Sensor);

            SetLEDForWarning(0, 1, imgWarnTemperSensor);
            SetLEDForWarning(0, 2, imgWarnHumiSensor);
            SetLEDForWarning(0, 4, imgWarnComp1);
            SetLEDForWarning(0, 8, imgWarnComp2);
            SetLEDForWarning(0, 16, imgWarnComp3);
            SetLEDForWarning(0, 32, imgWarnComp4);
            SetLEDForWarning(0, 64, imgWarnHeater);
            SetLEDForWarning(0, 128, imgWarnHumidifier);

            SetLEDForWarning(0, 1, imgWarnWaterLeak);
            SetLEDForWarning(0, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 8, imgWarnLowTemper);
            SetLEDForWarning(0, 16, imgWarnHighTemper);
            SetLEDForWarning(0, 32, imgWarnLowHumi);
            SetLEDForWarning(0, 64, imgWarnHighHumi);
            SetLEDForWarning(0, 128, imgWarnWaterSupply);

            SetLEDForWarning(0, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 2, imgWarnComp5);
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);

            // Clears the live AO and AI values and the step counts. The accumulated run-time texts
            // are cleared below as well.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");

            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");


            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtComp5AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
        }
        #endregion

        private void btnSetupAO1Lower_Click(object sender, RoutedEventArgs e)
        {
            // The AO lower limits are whole percents from 0 to 100 at addresses 365 to 368.
            // UpdateUI reads the same numbers back through CalAddress.
            SetupControllerValue(sender, "%", 365, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupAO2Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 366, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupAO3Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 367, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupAO4Lower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 368, 1, Range2Str("0~100", "%"), 0, 100);
        }
    }
}
