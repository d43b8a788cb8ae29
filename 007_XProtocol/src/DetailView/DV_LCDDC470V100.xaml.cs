/*
 * Shows one lighting controller's live state in a WPF detail view and lets the user change its
 * settings. UpdateUI takes a raw register block and reads bits and 16-bit values at fixed register
 * numbers through CalAddress. It turns them into LED images and text blocks, then queues
 * temperature, humidity and illumination readings onto three time-based line graphs through the
 * plotter's dispatcher. Most button handlers read the current setting from controller.recent_data
 * at register number minus 200 and pass it to base-class setup dialogs. The schedule button fills
 * a dialog and, on OK, sends two hand-built write packets with CRC. A one-second timer blinks the
 * remote-stop text while the remote-stop bit is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using XProtocol.SetupWindows;

using Common;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Diagnostics;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_LCDDC470V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_LCDDC470V100 : BaseDetailView
    {
        #region CLASS VARIABLES

        /// <summary>
        /// Point lists for the temperature, humidity and illumination series, in that order. Each
        /// list backs one line graph added in Init, so adding or removing items here changes what
        /// that series plots.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Drives the blinking of txtRemoteStop. UpdateUI starts it when the remote-stop bit is set
        /// and stops it when the bit clears; InitializeUI and the Unloaded handler also stop it.
        /// </summary>
        private DispatcherTimer tFlicker;
        /// <summary>
        /// Last remote-stop bit that UpdateUI read. The tick handler only shows the text while this
        /// is true.
        /// </summary>
        private bool bFlickerRemoteStop;
        #endregion


        /// <summary>
        /// Init must come after InitializeComponent because it uses realtimePlotter and dateAxis,
        /// which exist only once the XAML has been loaded.
        /// </summary>
        public DV_LCDDC470V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the controller before Init runs. The click handlers and SetManualLampBit later read
        /// controller.recent_data through this field.
        /// </summary>
        public DV_LCDDC470V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the blink timer and creates the three graph series. The colors array, the three
        /// collections and the three AddLineGraph calls all use the same index order: temperature,
        /// humidity, illumination.
        /// </summary>
        private void Init()
        {
            tFlicker = new DispatcherTimer();
            // With a one-second interval, the text is shown on one tick and hidden on the next, so
            // it blinks with a two-second period.
            tFlicker.Interval = new TimeSpan(0, 0, 1); /* 2019.08.15 : 0.5초에서 1초로 변경 */
            tFlicker.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view leaves the visual tree, so ticks do not keep toggling
            // a control that is no longer shown.
            Unloaded += (s, e) => tFlicker.Stop();

            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6), Color.FromRgb(255, 3, 199) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source that wraps its collection, a 2.0 line width and
            // a localized legend name.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2.0, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2.0, Res2Str("illumination"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }


        /// <summary>
        /// Wraps a point list as a plot data source. X comes from each item's Date converted by
        /// dateAxis, and Y comes from its Rate, so the graph reads the live collection rather than
        /// a copy.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Going through dateAxis.ConvertToDouble puts the X values on the same scale the date
            // axis uses to draw its labels.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }


        /// <summary>
        /// Called once a second while the timer runs. bFlicker alternates on every tick, and the
        /// text is shown only on ticks where bFlicker is true and a remote stop is active. Every
        /// other tick hides it.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (bFlicker)
            {
                // If UpdateUI has just cleared bFlickerRemoteStop, this branch hides the text even
                // on a "show" tick.
                if (bFlickerRemoteStop) ShowControl(txtRemoteStop, true);
                else ShowControl(txtRemoteStop, false); 
            }
            else
            {
                ShowControl(txtRemoteStop, false); 
            }

            // Toggling after the check means the first tick after the field's initial false value
            // hides the text, and the second tick shows it.
            bFlicker = !bFlicker;
        }

        #region PROTOCOL

        /// <summary>
        /// Decodes one register block into the whole display. The Data section covers outputs and
        /// readings, and the Information section covers status, warnings and settings. The readings
        /// are kept and sent to the graph at the end. Register positions come from CalAddress, so
        /// this code never indexes data by a raw register number.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block is ignored and leaves the display as it was. Any shorter but
            // non-empty block is still indexed as if complete.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tmpData = new byte[2];
            Int16 tmpSigned;
            String value = String.Empty;
            UInt16 tmpUnsigned;
            double realTemper = 0;
            double realHumi = 0;
            double realIllumination = 0;
            byte bUseRealTime = 0; 
            int pos;


            #region Data Section


            // The byte at the register's position plus one holds output lamps 1–8 as bits 0x01
            // through 0x80. Each SetLEDForSystem call tests one mask against that byte.
            pos = CalAddress.mGetConverterAddressPos(207) + 1;
            SetLEDForSystem(data[pos], 1, imgOutputLamp1);
            SetLEDForSystem(data[pos], 2, imgOutputLamp2);
            SetLEDForSystem(data[pos], 4, imgOutputLamp3);
            SetLEDForSystem(data[pos], 8, imgOutputLamp4);
            SetLEDForSystem(data[pos], 16, imgOutputLamp5);
            SetLEDForSystem(data[pos], 32, imgOutputLamp6);
            SetLEDForSystem(data[pos], 64, imgOutputLamp7);
            SetLEDForSystem(data[pos], 128, imgOutputLamp8); // DO8 

            // The next register carries only lamps 9–12, in its lowest four bits of the same byte.
            pos = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[pos], 1, imgOutputLamp9);
            SetLEDForSystem(data[pos], 2, imgOutputLamp10);
            SetLEDForSystem(data[pos], 4, imgOutputLamp11);
            SetLEDForSystem(data[pos], 8, imgOutputLamp12);

            // Output values 1–4 sit in consecutive registers 217–220 and are shown as whole
            // percent with no scaling.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO1, String.Format("{0}%", tmpUnsigned));

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO2, String.Format("{0}%", tmpUnsigned));

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtAO3, String.Format("{0}%", tmpUnsigned));

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtAO4, String.Format("{0}%", tmpUnsigned));          

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 224);
            UpdateTextBlock(txtStep, String.Format("{0}", tmpUnsigned));

            // Temperature and humidity are signed tenths. For example, a raw 253 becomes 25.3℃ and
            // a raw −55 becomes −5.5℃. The scaled values are also kept for the graph.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 225);
            realTemper = (double)tmpSigned * 0.1;
            UpdateTextBlock(txtTemper, String.Format("{0:F1}℃", realTemper));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 226);
            realHumi = (double)tmpSigned * 0.1;
            UpdateTextBlock(txtHumi, String.Format("{0:F1}%", realHumi));

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Illumination is an unsigned whole lux value. It is copied as is for both the text
            // and the graph.
            realIllumination = tmpUnsigned;
            UpdateTextBlock(txtIllumination, String.Format("{0}lux", realIllumination));
            #endregion  /* Data Section */


            #region Information Section

            // One call reads both bytes of register 248. The byte at position plus one carries
            // power (0x01) and run status (0x02).
            pos = CalAddress.mGetConverterAddressPos(248) + 1;
            SetImagePowerButton(imgPower, data[pos], 0x01);
            SetLEDForSystem(data[pos], 2, imgSystemRunStatus);

            // Stepping back one byte reaches the other half of register 248, which carries the
            // schedule-stop (64) and remote-stop (128) bits.
            pos--;
            SetLEDForSystem(data[pos], 64, imgSystemScheduleStop); /* 64 */
            SetLEDForSystem(data[pos], 128, imgSystemRemoteStop);  /* 128 */
            // Saved for the tick handler so it knows whether showing the text is allowed.
            bFlickerRemoteStop = ((data[pos] & 0x80) > 0);

            // Start the timer only if it is not running, so repeated blocks with the bit set do
            // not restart the blink cycle. When the bit clears, the timer stops and the text is
            // hidden at once instead of waiting for a tick.
            if ((data[pos] & 0x80) > 0)
            {
                if (!tFlicker.IsEnabled) tFlicker.IsEnabled = true;
            }
            else { tFlicker.IsEnabled = false; ShowControl(txtRemoteStop, false); }

            // In the byte at position plus one of register 249, bit 0x01 is the illumination
            // sensor warning and bits 0x10–0x80 are lamp warnings 1–4.
            pos = CalAddress.mGetConverterAddressPos(249) + 1;
            SetLEDForWarning(data[pos], 1, imgWarnIlluminationSensor);
            SetLEDForWarning(data[pos], 16, imgWarnLamp1);
            SetLEDForWarning(data[pos], 32, imgWarnLamp2);
            SetLEDForWarning(data[pos], 64, imgWarnLamp3);
            SetLEDForWarning(data[pos], 128, imgWarnLamp4);

            // The other byte of register 249 holds lamp warnings 5–12 as bits 0x01 through 0x80.
            pos--;
            SetLEDForWarning(data[pos], 1, imgWarnLamp5);
            SetLEDForWarning(data[pos], 2, imgWarnLamp6);
            SetLEDForWarning(data[pos], 4, imgWarnLamp7);
            SetLEDForWarning(data[pos], 8, imgWarnLamp8);
            SetLEDForWarning(data[pos], 16, imgWarnLamp9);
            SetLEDForWarning(data[pos], 32, imgWarnLamp10);
            SetLEDForWarning(data[pos], 64, imgWarnLamp11);
            SetLEDForWarning(data[pos], 128, imgWarnLamp12);

            // Register 250 carries the temperature, humidity, sensor and halon warning bits in the
            // low six bits of one byte.
            pos = CalAddress.mGetConverterAddressPos(250) + 1;
            SetLEDForWarning(data[pos], 1, imgWarnLowTemper);
            SetLEDForWarning(data[pos], 2, imgWarnHighTemper);
            SetLEDForWarning(data[pos], 4, imgWarnLowHumi);
            SetLEDForWarning(data[pos], 8, imgWarnHighHumi);
            SetLEDForWarning(data[pos], 16, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 32, imgWarnHalon); 

            // 0 is manual and 1 is auto. No other value is mapped, so for any other value value
            // stays empty and an empty string is shown.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (tmpUnsigned == 0) value = Res2Str("manual");
            else if (tmpUnsigned == 1) value = Res2Str("auto");
            UpdateTextBlock(txtSetupMode, value);

            // Setpoint and deviation are read as signed whole lux, the same unit that
            // btnSetupIllumination_Click and btnSetupIlluminationDev_Click edit with scale 1.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 252);
            value = String.Format("{0}lux", tmpSigned);
            UpdateTextBlock(txtSetupIllumination, value);

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 253);
            value = String.Format("{0}lux", tmpSigned);
            UpdateTextBlock(txtSetupIlluminationDev, value);

            // Each manual lamp's ON/OFF state is one bit of register 254. Lamps 1–8 are in the
            // byte at position plus one, and lamps 9–12 are in the byte before it.
            // SetManualLampBit flips these bits through a 16-bit mask of 1 << (n−1).
            pos = CalAddress.mGetConverterAddressPos(254) + 1;
            UpdateTextBlock(txtSetupManualLamp1, (((data[pos] & 0x01) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp2, (((data[pos] & 0x02) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp3, (((data[pos] & 0x04) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp4, (((data[pos] & 0x08) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp5, (((data[pos] & 0x10) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp6, (((data[pos] & 0x20) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp7, (((data[pos] & 0x40) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp8, (((data[pos] & 0x80) > 0) ? "ON" : "OFF"));

            pos--;
            UpdateTextBlock(txtSetupManualLamp9, (((data[pos] & 0x01) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp10, (((data[pos] & 0x02) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp11, (((data[pos] & 0x04) > 0) ? "ON" : "OFF"));
            UpdateTextBlock(txtSetupManualLamp12, (((data[pos] & 0x08) > 0) ? "ON" : "OFF"));

            // A signed whole percent. btnSetupLampPropManualOuptut_Click edits it in the range
            // 0–100.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 255);
            value = String.Format("{0}%", tmpSigned);
            UpdateTextBlock(txtSetupLampPropManualOuptut, value);

            // 0 means the feature is off. Any other value is a count of seconds, for example 30
            // shows as "30" plus the seconds label.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, value);

            // 0 is unused, 1–12 are step counts, 13 and 14 are the two proportional modes.
            // btnSetupLampStep_Click offers the same list.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 393);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else if (tmpUnsigned > 0 && tmpUnsigned < 13) value = String.Format("{0}{1}", tmpUnsigned, Res2Str("step"));
            else if (tmpUnsigned == 13) value = Res2Str("direct_prop");
            else if (tmpUnsigned == 14) value = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupLampStep, value);
            
            /* 2019.08.15 : 설정1의 온도, 습도센서 설정에 따라 행 사라지게 하기 */
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 395);
            // The temperature/humidity sensor setting also controls layout. When it is 0, both
            // rows collapse to zero height; when it is 1, they return to 40 pixels. Any other
            // value leaves the rows as they were and bUseRealTime at 0.
            if (tmpUnsigned == 0)
            {
                value = Res2Str("unused");
                SetRowDefinitionHeight(rdfTemper, 0, GridUnitType.Pixel); 
                SetRowDefinitionHeight(rdfHumi, 0, GridUnitType.Pixel);
            }
            else if (tmpUnsigned == 1)
            {
                // Bit 0x01 tells UpdateRealtimeGraphCall to add temperature and humidity points.
                // Without it only illumination is plotted.
                bUseRealTime = 0x01;
                value = Res2Str("used");
                SetRowDefinitionHeight(rdfTemper, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfHumi, 40, GridUnitType.Pixel);
            }

            UpdateTextBlock(txtSetupTemperSensor, value);  

            // The same five-way mapping is used for each of the four output registers 396–399. The
            // decoded name is written both to the setup text and to the title beside that output's
            // live value.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 396);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else if (tmpUnsigned == 1) value = Res2Str("lamp2");
            else if (tmpUnsigned == 2) value = Res2Str("temper_record");
            else if (tmpUnsigned == 3) value = Res2Str("humi_record");
            else if (tmpUnsigned == 4) value = Res2Str("illumination_record");
            UpdateTextBlock(txtSetupAO1, value);
            UpdateTextBlock(txtAO1Title, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 397);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else if (tmpUnsigned == 1) value = Res2Str("lamp2");
            else if (tmpUnsigned == 2) value = Res2Str("temper_record");
            else if (tmpUnsigned == 3) value = Res2Str("humi_record");
            else if (tmpUnsigned == 4) value = Res2Str("illumination_record");
            UpdateTextBlock(txtSetupAO2, value);
            UpdateTextBlock(txtAO2Title, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 398);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else if (tmpUnsigned == 1) value = Res2Str("lamp2");
            else if (tmpUnsigned == 2) value = Res2Str("temper_record");
            else if (tmpUnsigned == 3) value = Res2Str("humi_record");
            else if (tmpUnsigned == 4) value = Res2Str("illumination_record");
            UpdateTextBlock(txtSetupAO3, value);
            UpdateTextBlock(txtAO3Title, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 399);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else if (tmpUnsigned == 1) value = Res2Str("lamp2");
            else if (tmpUnsigned == 2) value = Res2Str("temper_record");
            else if (tmpUnsigned == 3) value = Res2Str("humi_record");
            else if (tmpUnsigned == 4) value = Res2Str("illumination_record");
            UpdateTextBlock(txtSetupAO4, value);
            UpdateTextBlock(txtAO4Title, value);

            // Output calibration values 400–403 are signed whole percent. Their setup buttons
            // limit them to 0–20.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 400);
            UpdateTextBlock(txtSetupAO1Cal, String.Format("{0}%", tmpSigned));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 401);
            UpdateTextBlock(txtSetupAO2Cal, String.Format("{0}%", tmpSigned));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 402);
            UpdateTextBlock(txtSetupAO3Cal, String.Format("{0}%", tmpSigned));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 403);
            UpdateTextBlock(txtSetupAO4Cal, String.Format("{0}%", tmpSigned));

            // Limits 404–407 are signed tenths, like the live readings. Their setup buttons pass
            // scale 10, so an entry of 25.3 corresponds to the raw 253 shown here.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 404);
            UpdateTextBlock(txtSetupTemperLower, String.Format("{0:F1}℃", (double)tmpSigned * 0.1));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 405);
            UpdateTextBlock(txtSetupTemperUpper, String.Format("{0:F1}℃", (double)tmpSigned * 0.1));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 406);
            UpdateTextBlock(txtSetupHumiLower, String.Format("{0:F1}%", (double)tmpSigned * 0.1));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 407);
            UpdateTextBlock(txtSetupHumiUpper, String.Format("{0:F1}%", (double)tmpSigned * 0.1));

            // Illumination limits are whole lux. Their setup buttons use scale 1 and the range
            // 0–20000.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 408);
            UpdateTextBlock(txtSetupIlluminationLower, String.Format("{0}lux", tmpSigned));

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 409);
            UpdateTextBlock(txtSetupIlluminationUpper, String.Format("{0}lux", tmpSigned));

            // Alarm times 412–425 share one rule: 0 shows as unused and 1 or more shows as
            // seconds. The matching buttons offer 1–250 seconds plus 0 as the unused choice.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 412);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp1, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 413);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp2, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 414);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp3, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 415);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp4, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 416);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp5, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 417);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp6, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 418);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp7, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 419);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp8, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 420);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp9, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 421);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp10, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 422);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp11, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 423);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmLamp12, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 424);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmHalon, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 425);
            if (tmpUnsigned == 0) value = Res2Str("unused");
            else value = String.Format("{0}{1}", tmpUnsigned, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, value);

            // For the temperature alarms the raw value −201 stands for unused. As tenths it would
            // be −20.1℃, one step below the −20.0 minimum that the setup button allows.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 430);
            if (tmpSigned == -201) value = Res2Str("unused");
            else value = String.Format("{0:F1}℃", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper, value);

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 431);
            if (tmpSigned == -201) value = Res2Str("unused");
            else value = String.Format("{0:F1}℃", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper, value);

            // For the humidity alarms the raw value −1 stands for unused. It is one tenth below
            // the 0 minimum of the setup range.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 432);
            if (tmpSigned == -1) value = Res2Str("unused");
            else value = String.Format("{0:F1}%", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupAlarmLowHumi, value);

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 433);
            if (tmpSigned == -1) value = Res2Str("unused");
            else value = String.Format("{0:F1}%", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupAlarmHighHumi, value);

            // Calibration offsets for temperature and humidity are signed tenths. Their setup
            // buttons allow −20.0 to 20.0.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 434);
            value = String.Format("{0:F1}℃", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupTemperCal, value);

            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 435);
            value = String.Format("{0:F1}%", (double)tmpSigned * 0.1);
            UpdateTextBlock(txtSetupHumiCal, value);

            // The illumination offset is a signed whole lux value. Its setup button allows −4000
            // to 4000.
            tmpSigned = CalAddress.mGetConverterAddrToInt16(data, 437);
            value = String.Format("{0}lux", tmpSigned);
            UpdateTextBlock(txtSetupIlluminationCal, value);

            // Lamp hour counters 1–12 sit in consecutive registers 441–452. ClearAccumTime derives
            // the same address from a button's tag.
            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 441);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp1AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 442);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp2AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 443);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp3AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 444);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp4AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 445);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp5AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 446);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp6AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 447);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp7AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 448);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp8AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 449);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp9AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 450);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp10AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 451);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp11AccumTime, value);

            tmpUnsigned = CalAddress.mGetConverterAddrToUInt16(data, 452);
            value = String.Format("{0}{1}", tmpUnsigned, Res2Str("hours"));
            UpdateTextBlock(txtLamp12AccumTime, value);

            #endregion  /* Information Section */

            // Runs last, so the graph gets the readings decoded above and the sensor flag set by
            // the register 395 branch.
            UpdateRealtimeGraph(realTemper, realHumi, realIllumination, bUseRealTime);
        }

        // 실시간 종합 그래프에 추가
        private void UpdateRealtimeGraph(double value1, double value2, double value3, byte bUseGraph)
        {
            // BeginInvoke queues the work on the plotter's dispatcher and returns at once, so the
            // collections are changed only on that thread. The four values are passed as arguments
            // rather than read later.
            this.realtimePlotter.Dispatcher.BeginInvoke(new Action<double, double, double, byte>(UpdateRealtimeGraphCall), value1, value2, value3, bUseGraph);
        }

        /* 2019.08.27 : 온도 오류 발생 시 그리지 않기 */
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, byte bUseGraph)
        {
            // One timestamp is shared by all three new points, so the series stay aligned on the X
            // axis.
            DateTime dt = DateTime.Now;
            RealtimeGraphItem selected;

            try
            {
                // RealtimeGraphWidth is treated as minutes. For example, 10 gives a 600-second
                // window, and any point older than that is dropped from the front of each list.
                double maxSeconds = XProtocolManager.Instance().RealtimeGraphWidth * 60;
                // Points are added in time order, so removal can stop at the first item that is
                // still inside the window.
                foreach (ObservableCollection<RealtimeGraphItem> col in new[] { rtgraph_col1, rtgraph_col2, rtgraph_col3 })
                {
                    while (col != null && col.Count > 0 && (DateTime.Now - col[0].Date).TotalSeconds > maxSeconds) col.RemoveAt(0);
                }

                // If time has not moved past the last temperature point, the call adds nothing,
                // which prevents two points with the same X. The check only looks at the
                // temperature list, which gets new points only while the sensor flag is set.
                if (rtgraph_col1.Count > 0)
                {
                    selected = this.rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= selected.Date) return;
                }

                // Temperature and humidity get new points only when UpdateUI saw the sensor
                // setting as used.
                if ((bUseGraph & 0x01) > 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                }
                // Illumination is added on every call that gets this far, whatever the sensor flag
                // is.
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
            }
            catch (Exception ex)
            {
                // Any exception from trimming or adding is logged with its stack trace and not
                // rethrown, so one bad update does not stop later ones.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// This is the only handler that checks for a missing controller. It shows an error box and
        /// returns before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // recent_data[48] is the current value of register 248 (248 − 200). It is passed to
            // the base class with mask 1, the same power bit that UpdateUI uses to draw imgPower.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        /// <summary>
        /// Offers the same 0/1 choices that UpdateUI decodes from register 251. The current value
        /// comes from recent_data[51].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[51], 251, false, items);
        }

        private void btnSetupIllumination_Click(object sender, RoutedEventArgs e)
        {
            // Illumination setpoint and deviation are edited in whole lux (scale 1) within
            // 0–20000, with the range text built from a localized label.
            SetupControllerValue(sender, "lux", 252, (double)1, String.Format("{0}:0~20000lux", Res2Str("range")), 0, 20000);
        }

        private void btnSetupIlluminationDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "lux", 253, (double)1, String.Format("{0}:0~20000lux", Res2Str("range")), 0, 20000);
        }

        private void btnSetupLampPropManualOuptut_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 255, (double)1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Alongside the range 1–250 seconds, this passes 0 with the unused label, matching how
            // UpdateUI shows 0. It also passes whether recent_data[192], the current value of
            // register 392, is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 392, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[192] == 0));
        }

        /// <summary>
        /// Builds the list in the same value order that UpdateUI decodes for register 393: 0, then
        /// steps 1–12 from the loop, then 13 and 14.
        /// </summary>
        private void btnSetupLampStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            for (int i = 1; i < 13; i++) items.Add(i, String.Format("{0}{1}", i, Res2Str("step")));
            items.Add(13, Res2Str("direct_prop"));
            items.Add(14, Res2Str("inverse_prop"));

            // recent_data[193] is register 393's current value (393 − 200).
            SetupControllerListValue(sender, controller.recent_data[193], 393, true, items);
        }

        /*
        0 : 미사용, 1 : 사용
        */
        private void btnSetupTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            // Changing this setting also affects layout and graphing, because UpdateUI uses
            // register 395 to hide rows and to set the graph flag.
            ushort address = 395;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Reading recent_data at address − 200 is the rule that maps a register number to its
            // cached value throughout these handlers.
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// The four output-selection handlers differ only in address (396–399). Each builds the
        /// same five choices that UpdateUI maps back to names.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 396;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("lamp2"));
            items.Add(2, Res2Str("temper_record"));
            items.Add(3, Res2Str("humi_record"));
            items.Add(4, Res2Str("illumination_record"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 397;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("lamp2"));
            items.Add(2, Res2Str("temper_record"));
            items.Add(3, Res2Str("humi_record"));
            items.Add(4, Res2Str("illumination_record"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 398;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("lamp2"));
            items.Add(2, Res2Str("temper_record"));
            items.Add(3, Res2Str("humi_record"));
            items.Add(4, Res2Str("illumination_record"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 399;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("lamp2"));
            items.Add(2, Res2Str("temper_record"));
            items.Add(3, Res2Str("humi_record"));
            items.Add(4, Res2Str("illumination_record"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 400;
            // Calibration entries use scale 1 and a 0–20 range, matching the whole-percent display
            // of registers 400–403.
            ParameterSetupControllerValue(sender, "%", address, (double)1, string.Format("{0}:0~20%", Res2Str("range")), 0, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 401;
            ParameterSetupControllerValue(sender, "%", address, (double)1, string.Format("{0}:0~20%", Res2Str("range")), 0, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 402;
            ParameterSetupControllerValue(sender, "%", address, (double)1, string.Format("{0}:0~20%", Res2Str("range")), 0, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 403;
            ParameterSetupControllerValue(sender, "%", address, (double)1, string.Format("{0}:0~20%", Res2Str("range")), 0, 20);
        }

        private void btnSetupTemperUpper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 405;
            // Scale 10 lets the user enter tenths, such as 25.3℃. Upper and lower limits share the
            // −50 to 100 range, and no check here compares the two.
            ParameterSetupControllerValue(sender, "℃", address, (double)10, String.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
        }

        private void btnSetupTemperLower_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 404;
            ParameterSetupControllerValue(sender, "℃", address, (double)10, String.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
        }

        private void btnSetupHumiUpper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 407;
            ParameterSetupControllerValue(sender, "%", address, (double)10, String.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
        }

        private void btnSetupHumiLower_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 406;
            ParameterSetupControllerValue(sender, "%", address, (double)10, String.Format("{0}:0~100.0%", Res2Str("range")), 0, 100);
        }

        private void btnSetupIlluminationUpper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 409;
            ParameterSetupControllerValue(sender, "lux", address, (double)1, String.Format("{0}:0~20000lux", Res2Str("range")), 0, 20000);
        }

        private void btnSetupIlluminationLower_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 408;
            ParameterSetupControllerValue(sender, "lux", address, (double)1, String.Format("{0}:0~20000lux", Res2Str("range")), 0, 20000);
        }

        private void btnSetupAlarmLamp1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 412;
            // Each alarm-time handler passes 0 as the unused value and tests whether the cached
            // register is 0, so the dialog can start on the unused choice.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 413;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 414;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 415;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 416;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 417;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 418;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 419;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp9_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 420;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp10_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 421;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp11_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 422;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmLamp12_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 423;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 424;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 425;
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, (double)1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), ((ushort)controller.recent_data[address - 200] == 0));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 431;
            // −201 is passed as the unused value, and the same −201 is compared against the cached
            // register, matching UpdateUI's display rule for registers 430 and 431.
            SetupControllerValue_SingleMatchedValue(sender, "℃", address, (double)10, String.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20, 80, true, -201, Res2Str("unused"), (controller.recent_data[address - 200] == -201));
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 430;
            SetupControllerValue_SingleMatchedValue(sender, "℃", address, (double)10, String.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20, 80, true, -201, Res2Str("unused"), (controller.recent_data[address - 200] == -201));
        }

        private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 433;
            // For humidity alarms the unused value is −1, both in the comparison and in the value
            // passed to the dialog.
            SetupControllerValue_SingleMatchedValue(sender, "%", address, (double)10, String.Format("{0}:0~100.0%", Res2Str("range")), 0, 100, true, -1, Res2Str("unused"), (controller.recent_data[address - 200] == -1));
        }

        private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 432;
            SetupControllerValue_SingleMatchedValue(sender, "%", address, (double)10, String.Format("{0}:0~100.0%", Res2Str("range")), 0, 100, true, -1, Res2Str("unused"), (controller.recent_data[address - 200] == -1));
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 434;
            // Calibration offsets use scale 10 for tenths and a range symmetric about zero.
            ParameterSetupControllerValue(sender, "℃", address, (double)10, String.Format("{0}:-20.0~20.0℃", Res2Str("range")), -20, 20);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 435;
            ParameterSetupControllerValue(sender, "%", address, (double)10, String.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
        }

        private void btnSetupIlluminationCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 437;
            // The illumination offset uses scale 1 and allows −4000 to 4000 lux.
            ParameterSetupControllerValue(sender, "lux", address, (double)1, String.Format("{0}:-4000~4000lux", Res2Str("range")), -4000, 4000);
        }

        /// <summary>
        /// Shared by all twelve manual-lamp buttons. Each button's Tag must hold its lamp number
        /// 1–12 as text, and int.Parse throws if it does not.
        /// </summary>
        private void btnSetupManualLamp_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            int nTag = int.Parse(button.Tag.ToString());

            // The lamp number becomes the bit to flip in register 254. For example, tag 3 gives
            // mask 1 << 2 = 0x0004.
            SetManualLampBit("Lamp"+nTag, 254, (ushort)(1 << (nTag - 1)));
        }

        /// <summary>
        /// Toggles one lamp bit. It reads the cached word, asks the user to confirm the change in
        /// the right direction, and writes the whole updated 16-bit word back. The other lamps'
        /// bits are written with their cached values.
        /// </summary>
        private void SetManualLampBit(string name, ushort address, ushort mask)
        {
            // The cached value is the only source of the other bits, so if recent_data is stale
            // those stale bits are written too.
            ushort tmp = (ushort)controller.recent_data[address - 200];
            bool bChecked = ((tmp & mask) > 0);
            MessageBoxResult msgr;

            if (bChecked) msgr = MessageBox.Show(name + Res2Str("would_you_like_to_off"), Res2Str("lamp_manual_output"), System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question);
            else msgr = MessageBox.Show(name + Res2Str("would_you_like_to_turn_it_on"), Res2Str("lamp_manual_output"), System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Only an explicit No cancels. With YesNo buttons, the only other result is Yes.
            if (msgr == MessageBoxResult.No) return;

            // Clearing uses the inverted mask trimmed to 16 bits. For example, 0x0005 with mask
            // 0x0004 becomes 0x0001, and setting the same bit on 0x0001 gives 0x0005 again.
            if (bChecked) tmp &= (ushort)((~mask) & UInt16.MaxValue);
            else tmp |= mask;

            // The log message is built from the old state, so it reports the new state: a bit that
            // was set is logged as OFF.
            if (!SetValueForController(address, tmp, string.Format(Res2Str("changed_message"), name, (bChecked ? "OFF" : "ON"))))
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Each counter-reset button's Tag must be its lamp number 1–12 as text.
        /// </summary>
        private void btnInitLampAccumTime_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            int nTag = int.Parse(button.Tag.ToString());

            // Lamp n maps to register 441 + (n − 1). For example, tag 12 gives 452, the same
            // register that UpdateUI shows as lamp 12's hours.
            ClearAccumTime("Lamp"+nTag, (ushort)(441 + (nTag - 1)));
        }

        /// <summary>
        /// Resets one lamp hour counter by writing 0. The write is refused while the controller is
        /// running and otherwise needs a Yes from the user.
        /// </summary>
        private void ClearAccumTime(string name, ushort address)
        {
            // This check comes before the confirmation box, so a running controller never prompts
            // the user.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            MessageBoxResult dr = MessageBox.Show(name + Res2Str("integration_time_reset_message1"), Res2Str("integral_time_reset"), System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (dr == MessageBoxResult.Yes)
            {                
                // On failure, the error text comes from the manager's DisplayErrMsg, not from this
                // method.
                if (!SetValueForController(address, (double)0, name + Res2Str("integration_time_reset_message2")))
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Loads the weekly schedule into a dialog and writes it back as two raw write packets. The
        /// grid is 7 days by 6 slots. Each slot has a used flag, start and end times with hours in
        /// the high byte and minutes in the low byte, and a manual step value.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            byte bitmask = 0;
            byte useBits;
            UInt16 tmpUnsigned;
            UInt16 tmpAddr;

            ScheduleWndForLightingControl scheduleDlg = new ScheduleWndForLightingControl();
            scheduleDlg.Owner = XProtocolManager.Instance().Owner;

            /* 전체 스케줄 사용여부 */
            tmpUnsigned = (UInt16)controller.recent_data[56];
            // recent_data[56] is the overall schedule-use flag and recent_data[57] is the
            // operating mode. Any nonzero mode is shown as auto.
            scheduleDlg.chkUseSchedule.IsChecked = (tmpUnsigned > 0);

            tmpUnsigned = (UInt16)controller.recent_data[57];
            scheduleDlg.txtOPMode.Text = (tmpUnsigned == 0 ? Res2Str("manual") : Res2Str("auto"));

            /* 스케줄 데이터 */
            for (int d = 0; d < 7; d++)
            {
                // For each day d and slot s, bit s of recent_data[58 + d] says whether the slot is
                // used.
                for (int s = 0; s < 6; s++)
                {
                    bitmask = (byte)(1 << s);
                    tmpUnsigned = (UInt16)controller.recent_data[58 + d];
                    scheduleDlg.scheduleItems[d].IsUsed[s] = ((tmpUnsigned & bitmask) > 0);

                    // Times are stored slot-major, seven days per slot. For example, slot 2 on day
                    // 3 reads start time from 65 + 14 + 3 = 82. A word such as 0x081E splits into
                    // hour 8 and minute 30.
                    tmpAddr = (UInt16)(65 + (s * 7) + d);
                    tmpUnsigned = (UInt16)controller.recent_data[tmpAddr];
                    scheduleDlg.scheduleItems[d].StartHours[s] = (tmpUnsigned >> 8);
                    scheduleDlg.scheduleItems[d].StartMinutes[s] = (tmpUnsigned & 0xFF);

                    // End times follow the same slot-major layout starting at 107, which is 42
                    // words after the start-time block at 65.
                    tmpAddr = (UInt16)(107 + (s * 7) + d);
                    tmpUnsigned = (UInt16)controller.recent_data[tmpAddr];
                    scheduleDlg.scheduleItems[d].EndHours[s] = (tmpUnsigned >> 8);
                    scheduleDlg.scheduleItems[d].EndMinutes[s] = (tmpUnsigned & 0xFF);

                    // Manual steps use the same layout starting at 149 and are shown as text,
                    // which is parsed back with Int32.Parse when sent.
                    tmpAddr = (UInt16)(149 + (s * 7) + d);
                    tmpUnsigned = (UInt16)controller.recent_data[tmpAddr];
                    scheduleDlg.scheduleItems[d].ManualSteps[s] = tmpUnsigned.ToString();
                }
            }

            byte[] tmpCommand;
            UInt16 checkValue;
            byte[] tmp;
            int pos;

            // Nothing is sent unless the dialog returns true.
            if (scheduleDlg.ShowDialog() == true)
            {
                // 195 bytes is a 7-byte header, 93 two-byte registers (186 bytes) and a 2-byte
                // CRC. The registers follow the order read above: flag, mode, 7 day-bit words, 42
                // start times, 42 end times.
                tmpCommand = new byte[195]; // Time Schedule : 6 * 7
                tmpCommand[0] = controller.ID;
                tmpCommand[1] = (byte)XProtocolCmd.COMMAND_TYPE_WRITE;
                tmpCommand[2] = 0x01;
                tmpCommand[3] = 0;
                tmpCommand[4] = 0;
                tmpCommand[5] = 93;
                // The byte count is twice the register count: 2 × 93 = 186, which is 0xBA.
                tmpCommand[6] = (byte)(2 * (int)tmpCommand[5]); // 0xBA;
                pos = 8;
                // Single-byte values go in the second byte of each two-byte register. The flag is
                // at byte 8 and the mode at byte 10, with byte 9 left at 0.
                tmpCommand[pos] = (byte)((scheduleDlg.chkUseSchedule.IsChecked == true) ? 1 : 0); // 전체 스케줄 기능 사용
                pos += 2;
                // Auto is detected by comparing the dialog's text with the localized auto label.
                // Any other text is sent as 0.
                tmpCommand[pos] = (byte)((scheduleDlg.txtOPMode.Text == Res2Str("auto")) ? 1 : 0); // 운전 모드
                for (int d = 0; d < 7; d++)
                {
                    useBits = 0;
                    for (int s = 0; s < 6; s++)
                    {
                        bitmask = (byte)(1 << s);
                        if (scheduleDlg.scheduleItems[d].IsUsed[s]) useBits |= bitmask;
                    }
                    // The seven day words go to bytes 12, 14, … 24, each holding six used-bits in
                    // its second byte.
                    pos += 2;
                    tmpCommand[pos] = useBits;
                }
                // Moves to byte 25, the first byte of the next register. From here each time fills
                // both bytes of one register, hour first.
                pos++;
                // The 42 start times take bytes 25–108, slot by slot with days inside, the same
                // order that was read.
                for (int s = 0; s < 6; s++)
                {
                    for (int d = 0; d < 7; d++)
                    {
                        tmpCommand[pos++] = (byte)scheduleDlg.scheduleItems[d].StartHours[s];
                        tmpCommand[pos++] = (byte)scheduleDlg.scheduleItems[d].StartMinutes[s];
                    }
                }
                // The 42 end times take bytes 109–192, so pos ends at 193, just before the last
                // two bytes.
                for (int s = 0; s < 6; s++)
                {
                    for (int d = 0; d < 7; d++)
                    {
                        tmpCommand[pos++] = (byte)scheduleDlg.scheduleItems[d].EndHours[s];
                        tmpCommand[pos++] = (byte)scheduleDlg.scheduleItems[d].EndMinutes[s];
                    }
                }
                /* 계산된 CRC */
                checkValue = Util.CRC.GetCRC16(tmpCommand, tmpCommand.Length - 2);
                // The CRC covers the first 193 bytes. On a little-endian machine BitConverter puts
                // the low byte first, so tmp[1] stores the high byte before the low byte.
                tmp = BitConverter.GetBytes(checkValue);
                tmpCommand[pos] = tmp[1];
                tmpCommand[pos + 1] = tmp[0];
                // The result of this first send is not checked. The schedule change is logged only
                // after the second packet.
                SetCommandForController(tmpCommand, tmpCommand.Length);

                // 93 bytes is a 7-byte header, 42 registers (84 bytes) for the manual steps and a
                // 2-byte CRC.
                tmpCommand = new byte[93]; // Time Schedule : 6 * 7
                tmpCommand[0] = controller.ID;
                tmpCommand[1] = (byte)XProtocolCmd.COMMAND_TYPE_WRITE;
                tmpCommand[2] = 0x01;
                tmpCommand[3] = 93;
                tmpCommand[4] = 0;
                tmpCommand[5] = 42;
                // 2 × 42 = 84, which is 0x54.
                tmpCommand[6] = (byte)(2 * (int)tmpCommand[5]); // 0x54;
                pos = 8;
                // Each step is a single byte in the second byte of its register. Starting at 8 and
                // adding 2 forty-two times leaves pos at 92.
                for (int s = 0; s < 6; s++)
                {
                    for (int d = 0; d < 7; d++)
                    {
                        // Int32.Parse throws on text that is not a number, and the cast keeps only
                        // the low 8 bits of the parsed value.
                        tmpCommand[pos] = (byte)Int32.Parse(scheduleDlg.scheduleItems[d].ManualSteps[s]);
                        pos += 2;

                    }
                }
                // Stepping back to 91 lands right after the 84 data bytes (7 + 84). The CRC then
                // fills bytes 91 and 92, the last two of the array.
                pos--;
                /* 계산된 CRC */
                checkValue = Util.CRC.GetCRC16(tmpCommand, tmpCommand.Length - 2);
                tmp = BitConverter.GetBytes(checkValue);
                tmpCommand[pos] = tmp[1];
                tmpCommand[pos + 1] = tmp[0];
                // Only a successful second send is recorded as a schedule change for this
                // converter and controller.
                if (SetCommandForController(tmpCommand, tmpCommand.Length))
                    InsertControllingData(controller.ConverterID, controller.ID, (int)XProtocolCmd.CHANGE_OPMODE, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns the view to a blank state. Every LED is drawn with value 0 and mask 0, every
        /// value and setting text is emptied, and the blink timer is stopped with its text hidden.
        /// A later UpdateUI fills everything in again.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgSystemRunStatus);
            SetLEDForSystem(0, 0, imgSystemScheduleStop);
            SetLEDForSystem(0, 0, imgWarnHalon);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnIlluminationSensor);
            SetLEDForSystem(0, 0, imgWarnLamp1);
            SetLEDForSystem(0, 0, imgWarnLamp10);
            SetLEDForSystem(0, 0, imgWarnLamp11);
            SetLEDForSystem(0, 0, imgWarnLamp12);
            SetLEDForSystem(0, 0, imgWarnLamp2);
            SetLEDForSystem(0, 0, imgWarnLamp3);
            SetLEDForSystem(0, 0, imgWarnLamp4);
            SetLEDForSystem(0, 0, imgWarnLamp5);
            SetLEDForSystem(0, 0, imgWarnLamp6);
            SetLEDForSystem(0, 0, imgWarnLamp7);
            SetLEDForSystem(0, 0, imgWarnLamp8);
            SetLEDForSystem(0, 0, imgWarnLamp9);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgOutputLamp1);
            SetLEDForSystem(0, 0, imgOutputLamp10);
            SetLEDForSystem(0, 0, imgOutputLamp11);
            SetLEDForSystem(0, 0, imgOutputLamp12);
            SetLEDForSystem(0, 0, imgOutputLamp2);
            SetLEDForSystem(0, 0, imgOutputLamp3);
            SetLEDForSystem(0, 0, imgOutputLamp4);
            SetLEDForSystem(0, 0, imgOutputLamp5);
            SetLEDForSystem(0, 0, imgOutputLamp6);
            SetLEDForSystem(0, 0, imgOutputLamp7);
            SetLEDForSystem(0, 0, imgOutputLamp8);
            SetLEDForSystem(0, 0, imgOutputLamp9);
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO1Title, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO2Title, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO3Title, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO4Title, "");
            UpdateTextBlock(txtHumi, "");
            UpdateTextBlock(txtIllumination, "");
            UpdateTextBlock(txtLamp10AccumTime, "");
            UpdateTextBlock(txtLamp11AccumTime, "");
            UpdateTextBlock(txtLamp12AccumTime, "");
            UpdateTextBlock(txtLamp1AccumTime, "");
            UpdateTextBlock(txtLamp2AccumTime, "");
            UpdateTextBlock(txtLamp3AccumTime, "");
            UpdateTextBlock(txtLamp4AccumTime, "");
            UpdateTextBlock(txtLamp5AccumTime, "");
            UpdateTextBlock(txtLamp6AccumTime, "");
            UpdateTextBlock(txtLamp7AccumTime, "");
            UpdateTextBlock(txtLamp8AccumTime, "");
            UpdateTextBlock(txtLamp9AccumTime, "");
            // Stopping the timer here keeps a blink from bringing the text back after it is hidden
            // on the next line.
            tFlicker.IsEnabled = false;
            ShowControl(txtRemoteStop, false); 
            UpdateTextBlock(txtSetupAlarmHalon, "");
            UpdateTextBlock(txtSetupAlarmHighHumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmLamp1, "");
            UpdateTextBlock(txtSetupAlarmLamp10, "");
            UpdateTextBlock(txtSetupAlarmLamp11, "");
            UpdateTextBlock(txtSetupAlarmLamp12, "");
            UpdateTextBlock(txtSetupAlarmLamp2, "");
            UpdateTextBlock(txtSetupAlarmLamp3, "");
            UpdateTextBlock(txtSetupAlarmLamp4, "");
            UpdateTextBlock(txtSetupAlarmLamp5, "");
            UpdateTextBlock(txtSetupAlarmLamp6, "");
            UpdateTextBlock(txtSetupAlarmLamp7, "");
            UpdateTextBlock(txtSetupAlarmLamp8, "");
            UpdateTextBlock(txtSetupAlarmLamp9, "");
            UpdateTextBlock(txtSetupAlarmLowHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiLower, "");
            UpdateTextBlock(txtSetupHumiUpper, "");
            UpdateTextBlock(txtSetupIllumination, "");
            UpdateTextBlock(txtSetupIlluminationCal, "");
            UpdateTextBlock(txtSetupIlluminationDev, "");
            UpdateTextBlock(txtSetupIlluminationLower, "");
            UpdateTextBlock(txtSetupIlluminationUpper, "");
            UpdateTextBlock(txtSetupLampPropManualOuptut, "");
            UpdateTextBlock(txtSetupLampStep, "");
            UpdateTextBlock(txtSetupManualLamp1, "");
            UpdateTextBlock(txtSetupManualLamp10, "");
            UpdateTextBlock(txtSetupManualLamp11, "");
            UpdateTextBlock(txtSetupManualLamp12, "");
            UpdateTextBlock(txtSetupManualLamp2, "");
            UpdateTextBlock(txtSetupManualLamp3, "");
            UpdateTextBlock(txtSetupManualLamp4, "");
            UpdateTextBlock(txtSetupManualLamp5, "");
            UpdateTextBlock(txtSetupManualLamp6, "");
            UpdateTextBlock(txtSetupManualLamp7, "");
            UpdateTextBlock(txtSetupManualLamp8, "");
            UpdateTextBlock(txtSetupManualLamp9, "");
            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupTemperLower, "");
            UpdateTextBlock(txtSetupTemperSensor, "");
            UpdateTextBlock(txtSetupTemperUpper, "");
        }

        #endregion

        /// <summary>
        /// Blink phase used by the tick handler. It starts false, so the first tick hides the text
        /// and the next one shows it.
        /// </summary>
        private bool bFlicker = false;
    }
}
