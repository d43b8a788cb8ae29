/*
 * Shows one humidifier controller's live state and settings, and lets the user change those
 * settings. UpdateUI receives a raw memory snapshot and decodes each register into text, LED
 * images and a power-button image. Measured current and humidity then go to UpdateRealtimeGraph,
 * which hands them to the UI dispatcher. There they are appended to two observable collections
 * that Init bound to two plotters. The click handlers pass register addresses, limits and option
 * lists to base-class setup helpers. Those helpers read the current values from
 * controller.recent_data, a copy kept apart from the byte array handed to UpdateUI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Collections.ObjectModel;
using System.Timers;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Markup;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HCHumidifierV190.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HCHumidifierV190 : BaseDetailView, IDetailView
    {
        /// <summary>
        /// Measured-current points for realtimePlotter. It is trimmed and appended in lockstep with
        /// rtgraph_col2, so the two series always share the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Measured-humidity points for realtimePlotter2, bound through dateAxis2.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Builds the view without a controller or controller name, so anything that reads
        /// controller depends on it being set elsewhere.
        /// </summary>
        public DV_HCHumidifierV190()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name and keeps the controller reference before Init binds the
        /// graphs. Handlers and UpdateUI read this reference's recent_data.
        /// </summary>
        public DV_HCHumidifierV190(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);

            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Lookup table shown as the setup current in amps. UpdateUI picks the first index from the
        /// voltage selection (0–2) and the second from the capacity in kg (0–45). Both are clamped
        /// from above, and the cell is scaled by 0.1.
        /// </summary>
        private ushort[,] ADTMASK = new ushort[, ]
            {
            { 19,  19,  38,  57,  76,  95, 114, 133, 152, 171, 190, 209, 218, 227, 236, 245, 254, 263, 272, 281, 290, 299, 308, 317, 326, 335, 344, 353, 362, 371, 380, 389, 398, 407, 416, 425, 434, 443, 452, 461, 470, 479, 488, 497, 506, 515 } 
            ,
            { 11,  11,  22,  33,  44,  55,  66,  77,  88,  99, 110, 121, 132, 143, 154, 165, 176, 187, 198, 209, 220, 231, 242, 253, 264, 275, 286, 297, 308, 319, 330, 341, 352, 363, 374, 385, 396, 407, 418, 429, 440, 451, 462, 473, 484, 495 } 
            ,
            {  9,   9,  19,  28,  38,  47,  57,  66,  76,  85,  95, 104, 114, 123, 133, 142, 152, 161, 171, 180, 190, 199, 209, 218, 228, 237, 247, 256, 266, 275, 285, 294, 304, 313, 323, 332, 342, 351, 361, 370, 380, 389, 399, 409, 419, 428 }
            };

        /// <summary>
        /// Creates both point collections and binds each one to its own plotter with a fixed colour
        /// and line width 2. It must run after InitializeComponent, because it touches the XAML
        /// plotters.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[2];
            colors[0] = Color.FromRgb(255, 161, 0);
            colors[1] = Color.FromRgb(0, 161, 255);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The current series uses a fixed literal label; the humidity series below gets its
            // label through Res2Str.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, "전류");
            realtimePlotter2.AddLineGraph(this.CreateRealtimeGraphDataSource2(rtgraph_col2), colors[1], 2, Res2Str("humi"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection so the plotter redraws when points are added or removed. X comes
        /// from dateAxis converting each item's Date, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> realtimeDataSource =
                new EnumerableDataSource<RealtimeGraphItem>(rates);

            realtimeDataSource.SetXMapping(
                delegate(RealtimeGraphItem ci)
                { return this.dateAxis.ConvertToDouble(ci.Date); });

            realtimeDataSource.SetYMapping(ci => ci.Rate);

            return realtimeDataSource;
        }

        /// <summary>
        /// Same mapping as CreateRealtimeGraphDataSource but through dateAxis2. Each plotter's
        /// series must be converted by that plotter's own axis.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource2(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> realtimeDataSource =
                new EnumerableDataSource<RealtimeGraphItem>(rates);

            realtimeDataSource.SetXMapping(
                delegate(RealtimeGraphItem ci)
                { return this.dateAxis2.ConvertToDouble(ci.Date); });

            realtimeDataSource.SetYMapping(ci => ci.Rate);

            return realtimeDataSource;
        }

        /// <summary>
        /// Decodes one memory snapshot into the display. Word registers are found through
        /// mGetConverterAddressPos and read as signed or unsigned 16-bit values. Flag registers are
        /// indexed directly by their address as single bytes. Finally the measured current and
        /// humidity are pushed to the graphs.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves every displayed value unchanged.
            if (data == null || data.Length == 0) return;

            byte[] buf = new byte[2];
            short valueInt16;
            ushort valueUint16;
            string valueString;            
            double valueDouble_currentMeasured = 0;
            double valueDouble_humidMeasured = 0;
            int dataAddressPos;           

            //=============================================================
            {
                // Capacity is shown as the raw unsigned register value in kg, without scaling.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_OUTPUT_KG_RETAURE);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                valueString = String.Format("{0}Kg", valueUint16);
                UpdateTextBlock(this.txtSetupCapacity, valueString);
            }

            //=============================================================
            {
                // Stored in tenths as a signed value, for example 455 → 45.5 → "45.5%".
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_HUMIDITY_TARGET);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                valueString = String.Format("{0:F1}%", valueInt16 * 0.1);
                UpdateTextBlock(this.txtSetupHumid, valueString);

            }

            //=============================================================
            {
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_HUMIDITY_DEVIATION);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                valueString = String.Format("{0:F1}%", valueInt16 * 0.1);
                UpdateTextBlock(this.txtSetupHumidDev, valueString);
            }

            //=============================================================
            {
                // Register values 0, 1 and 2 map to resource strings; the same three options are
                // offered in btnSetupRunType_Click.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_OPERATION_MODE_SET);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("unused");
                else if (valueUint16 == 1) valueString = Res2Str("comm");
                else if (valueUint16 == 2) valueString = Res2Str("record");
                UpdateTextBlock(this.txtSetupRunType, valueString);
            }

            //=============================================================
            {
                // Output mode 0 and 1 use the same resource keys as the dropdown in
                // btnSetupOutputType_Click.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_OUTPUT_MODE);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("record");
                else if (valueUint16 == 1) valueString = Res2Str("proportion");
                UpdateTextBlock(this.txtSetupOutputType, valueString);
            }

            //=============================================================
            {
                // Voltage is stored as an index 0–4; the same index later selects the ADTMASK row
                // and the capacity range.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_VOLTAGE);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = "220V";
                else if (valueUint16 == 1) valueString = "380V";
                else if (valueUint16 == 2) valueString = "440V";
                else if (valueUint16 == 3) valueString = "460V";
                else if (valueUint16 == 4) valueString = "480V";
                UpdateTextBlock(this.txtSetupVoltage, valueString);
            }

            //=============================================================
            {
                // Drain frequency is shown as a plain count followed by the localized unit.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_DRAIN_FREQUENCY);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                valueString = String.Format("{0}{1}", valueUint16, Res2Str("count"));
                UpdateTextBlock(this.txtSetupDrainCount, valueString);
            }

            //=============================================================
            {
                // Zero means the feature is off and shows "unused". Any other value is seconds,
                // for example 30 → "30" plus the seconds unit.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_POWER_RECOVERY);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("unused");
                else valueString = String.Format("{0}{1}", valueUint16, Res2Str("sec"));
                UpdateTextBlock(this.txtSetupOutageRecovery, valueString);
            }

            //=============================================================
            {
                // Air-blow enable is a 0/1 flag shown as unused/used.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_AIRBLOWMODE_SET);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("unused");
                else if (valueUint16 == 1) valueString = Res2Str("used");
                UpdateTextBlock(this.txtSetupAirblower, valueString);
            }

            //=============================================================
            {
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_AIRBLOW_AUTO);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("manual");
                else if (valueUint16 == 1) valueString = Res2Str("auto");
                UpdateTextBlock(this.txtSetupAirblowType, valueString);
            }

            //=============================================================
            {
                // Start and stop delays follow the same rule as power recovery: 0 shows "unused",
                // otherwise the value is seconds.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_AIRBLOW_START_TIME);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("unused");
                else valueString = String.Format("{0}{1}", valueUint16, Res2Str("sec"));
                UpdateTextBlock(this.txtSetupAirblowDelay, valueString);
            }

            //=============================================================
            {
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_AIRBLOW_STOP_TIME);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                if (valueUint16 == 0) valueString = Res2Str("unused");
                else valueString = String.Format("{0}{1}", valueUint16, Res2Str("sec"));
                UpdateTextBlock(this.txtSetupAirblowStopDelay, valueString);
            }

            //=============================================================
            {
                // Calibration offset is signed tenths of an amp, so -15 → "-1.5A".
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_CURRENT_CALIBRATE);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                valueString = String.Format("{0:F1}A", valueInt16 * 0.1);
                UpdateTextBlock(this.txtSetupCurrentCal, valueString);
            }

            //=============================================================
            {
                // Humidity calibration is signed tenths of a percent, for example -199 → "-19.9%".
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_HUMID_CALIBRATE);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                valueString = String.Format("{0:F1}%", valueInt16 * 0.1);
                UpdateTextBlock(this.txtSetupHumidCal, valueString);
            }

            //=============================================================
            {
                // The raw value 99 is tested before scaling, so 99 shows "unused" instead of 9.9%.
                // Other values are tenths, for example 650 → "65.0%". btnSetupHighHumid_Click uses
                // the same 99 as its special value.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_HIGH_HUMID_LIMIT);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                if (valueInt16 == 99) valueString = Res2Str("unused"); 
                else valueString = string.Format("{0:F1}%", valueInt16 * 0.1); 
                UpdateTextBlock(this.txtSetupHighHumid, valueString);
            }

            //=============================================================
            {
                // The low limit uses the same raw-99 rule as the high limit.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_LOW_HUMID_LIMIT);
                valueInt16 = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos);
                if (valueInt16 == 99) valueString = Res2Str("unused");
                else valueString = string.Format("{0:F1}%", valueInt16 * 0.1);
                UpdateTextBlock(this.txtSetupLowHumid, valueString);
            }

            //=============================================================
            {
                // The lower and upper limits are whole percents shown without scaling, unlike the
                // humidity target.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_ADT_MIN);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                valueString = String.Format("{0}%", valueUint16);
                UpdateTextBlock(this.txtSetupHumidLowerLimit, valueString);
            }

            //=============================================================
            {
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_ADT_MAX);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                valueString = String.Format("{0}%", valueUint16);
                UpdateTextBlock(this.txtSetupHumidUpperLimit, valueString);
            }

            // BIT Mask를 이용한 DI, DO State Draw
            SetImagePowerButton(this.imgPower, data[(int)VarAddress.MEM_ADDR_ON_OFF], 0x01);

            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_ON_OFF], 0x08, this.imgSystemStepHumi);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_ON_OFF], 0x10, this.imgSystemProportionHumi);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_ON_OFF], 0x20, this.imgSystemHumi);


            // Warning byte 1 uses bits 0x01 and 0x20–0x80; bits 0x02–0x10 are not shown here.
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING1], 0x01, this.imgWarnWaterLeak);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING1], 0x20, this.imgWarnLowHumi);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING1], 0x40, this.imgWarnHighHumi);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING1], 0x80, this.imgWarnHumiSensor);

            // Warning byte 2 uses bits 0x01–0x40; each bit lights one warning image.
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x01, this.imgWarnCurrentLack);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x02, this.imgWarnDrain);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x04, this.imgWarnOverCurrent);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x08, this.imgWarnWaterLack);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x10, this.imgWarnSupplyWater);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x20, this.imgWarnWaterLevelConnection);
            SetLEDForWarning(data[(int)VarAddress.MEM_ADDR_WARNING2], 0x40, this.imgWarnHumidifier);
                               
            // Each of the seven low bits of the output byte lights one output LED.
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x01, this.imgOutputAirblower);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x02, this.imgOutputHumi);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x04, this.imgOutputSupplyWater);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x08, this.imgOutputDrain);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x10, this.imgOutputAlarm);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x20, this.imgOutputSSR);
            SetLEDForSystem(data[(int)VarAddress.MEM_ADDR_OUTPUT], 0x40, this.imgOutputProportion);

            {
                // Measured current is signed tenths. The scaled value is kept in a local so the
                // graph gets the same number that is displayed.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_CURRENT);
                valueDouble_currentMeasured = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos) * 0.1;
                valueString = String.Format("{0:F1}A", valueDouble_currentMeasured);
                UpdateTextBlock(this.curCurrent, valueString);
            }

            {
                // These indices come from controller.recent_data, with COMM_FIXED_RECENT_DATA_POS
                // subtracted from the address, and not from the data array. The setup current can
                // therefore reflect the stored copy rather than this snapshot.
                int index_col = controller.recent_data[(int)VarAddress.MEM_ADDR_VOLTAGE - COMM_FIXED_RECENT_DATA_POS];
                int index_row = controller.recent_data[(int)VarAddress.MEM_ADDR_OUTPUT_KG_RETAURE - COMM_FIXED_RECENT_DATA_POS];

                // Clamping keeps the lookup inside the 3×46 table. Voltage index 4 becomes 2, and
                // a capacity of 60 becomes 45.
                index_col = (index_col > 2) ? 2 : index_col;
                index_row = (index_row > 45) ? 45 : index_row;

                // For example, voltage index 1 and capacity 3 select 33, which is shown as "3.3A".
                valueString = string.Format("{0:F1}A", ADTMASK[index_col, index_row]*0.1);
                UpdateTextBlock(this.curSetupCurrent, valueString);
            }
            {
                // Measured humidity is signed tenths, for example 523 → "52.3%"; it becomes the
                // second graph value.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_HUMIDITY);
                valueDouble_humidMeasured = Util.CalAddress.mGetConverterByteToInt16(data, dataAddressPos) * 0.1;
                valueString = String.Format("{0:F1}%", valueDouble_humidMeasured);
                UpdateTextBlock(this.curHumid, valueString);
            }

            {
                // Proportional output is an unsigned whole percent.
                dataAddressPos = Util.CalAddress.mGetConverterAddressPos((ushort)VarAddress.MEM_ADDR_PROPORCIONAL_VALUE);
                valueUint16 = Util.CalAddress.mGetConverterByteToUInt16(data, dataAddressPos);
                valueString = String.Format("{0}%", valueUint16);
                UpdateTextBlock(this.curProportion, valueString);
            }

            // Called last, after both measured values have been decoded above.
            this.UpdateRealtimeGraph(valueDouble_currentMeasured, valueDouble_humidMeasured);
        }

        /// <summary>
        /// Queues the graph update on the view's dispatcher thread, because the point collections
        /// are bound to plotters. BeginInvoke returns without waiting for the update to run.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Signature used to pass the two measured values through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Drops points older than the configured window from the front of each series, then
        /// appends one new point to both series. Exceptions are logged and not rethrown, so a
        /// failed update never escapes the dispatcher callback.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is taken up front, so both series receive an identical Date for this
            // sample.
            DateTime dt = DateTime.Now;

            try
            {
                // Points are appended in increasing time order, so the oldest point is at index 0.
                // Trimming can stop at the first point still inside the window.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem dv_item = rtgraph_col1[0];

                        // The window is RealtimeGraphWidth minutes; a width of 5 keeps points up
                        // to 300 seconds old.
                        if ((DateTime.Now - dv_item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // The humidity series is trimmed by the same rule, using its own oldest point.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem dv_item = rtgraph_col2[0];

                        if ((DateTime.Now - dv_item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // If the newest current point is not strictly older than dt, nothing is added to
                // either series. This keeps times increasing and the two collections the same
                // length.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem dv_item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dt <= dv_item.Date) return;
                }

                // Both adds happen together, so index i in each collection refers to the same
                // sample.
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });

            }
            catch (Exception ex)
            {
                // The message includes the class and method name so the log entry can be traced
                // back to this view.
                Util.Logging.PrintLog("DV_HCHumidifierV190::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Without a controller there is no recent_data to read, so the user gets an error box and
        /// no write is attempted.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the current on/off setting from recent_data together with mask 0x01. The base
            // helper receives both the register's present value and the bit to act on.
            this.SetupChangePowerValue((ushort)VarAddress.MEM_ADDR_ON_OFF_SETTING, (ushort)this.controller.recent_data[(int)VarAddress.MEM_ADDR_ON_OFF_SETTING - COMM_FIXED_RECENT_DATA_POS], 0x01);
        }

        //=============================================================
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // The factor 10 matches the tenths scaling UpdateUI uses for this register. The
            // accepted range is 10–90 percent.
            this.SetupControllerValue(sender, "%", (ushort)VarAddress.MEM_ADDR_HUMIDITY_TARGET, 10, "10.0~90.0%", 10, 90);
        }

        //=============================================================
        private void btnSetupHumidDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation uses the same tenths factor, with a range of 0.5 to 10 percent.
            this.SetupControllerValue(sender, "%", (ushort)VarAddress.MEM_ADDR_HUMIDITY_DEVIATION, 10, "0.5~10.0%", 0.5, 10);
        }

        //=============================================================
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            // The allowed capacity depends on the stored voltage index. Index 0 allows 3–35 kg,
            // and any other index allows 3–60 kg.
            if (controller.recent_data[(int)VarAddress.MEM_ADDR_VOLTAGE - COMM_FIXED_RECENT_DATA_POS] == 0)
                this.ParameterSetupControllerValue(sender, "Kg", (ushort)VarAddress.MEM_ADDR_OUTPUT_KG_RETAURE, 1, "3~35Kg", 3, 35);
            else this.ParameterSetupControllerValue(sender, "Kg", (ushort)VarAddress.MEM_ADDR_OUTPUT_KG_RETAURE, 1, "3~60Kg", 3, 60);
        }

        //=============================================================
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0–2 must match the register values that UpdateUI decodes for the run type.
            SetupWindows.ListValueItems dropdownItems = new SetupWindows.ListValueItems();
            dropdownItems.Add(0, Res2Str("unused"));
            dropdownItems.Add(1, Res2Str("comm"));
            dropdownItems.Add(2, Res2Str("record"));

            // The current register value is read from recent_data and passed in alongside the
            // address and the options.
            this.SetupControllerListValue(sender,
                controller.recent_data[(int)VarAddress.MEM_ADDR_OPERATION_MODE_SET - COMM_FIXED_RECENT_DATA_POS],
                (ushort)VarAddress.MEM_ADDR_OPERATION_MODE_SET, true, dropdownItems);
        }

        //=============================================================
        private void btnSetupOutputType_Click(object sender, RoutedEventArgs e)
        {
            // Output-type options 0 and 1 mirror the decoding in UpdateUI.
            SetupWindows.ListValueItems dropdownItems = new SetupWindows.ListValueItems();
            dropdownItems.Add(0, Res2Str("record"));
            dropdownItems.Add(1, Res2Str("proportion"));

            this.SetupControllerListValue(sender,
                controller.recent_data[(int)VarAddress.MEM_ADDR_OUTPUT_MODE - COMM_FIXED_RECENT_DATA_POS],
                (ushort)VarAddress.MEM_ADDR_OUTPUT_MODE, true, dropdownItems);
        }

        //=============================================================
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            // The option keys 0–4 are the voltage indices that UpdateUI displays and that select
            // the ADTMASK row.
            SetupWindows.ListValueItems dropdownItems = new SetupWindows.ListValueItems();
            dropdownItems.Add(0, "220V");
            dropdownItems.Add(1, "380V");
            dropdownItems.Add(2, "440V");
            dropdownItems.Add(3, "460V");
            dropdownItems.Add(4, "480V");

            this.SetupControllerListValue(sender,
                controller.recent_data[(int)VarAddress.MEM_ADDR_VOLTAGE - COMM_FIXED_RECENT_DATA_POS],
                (ushort)VarAddress.MEM_ADDR_VOLTAGE, true, dropdownItems);
        }


        //=============================================================
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            // Drain count is entered in whole units (factor 1), from 7 to 15.
            this.ParameterSetupControllerValue(sender, Res2Str("count"), (ushort)VarAddress.MEM_ADDR_DRAIN_FREQUENCY, 1, string.Format("7~15{0}", Res2Str("count")), 7, 15);
        }

        //=============================================================
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 1–250 seconds or the single special value 0, labelled "unused". The last
            // argument tells the helper whether the stored value is currently that special 0.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)VarAddress.MEM_ADDR_POWER_RECOVERY, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[(int)VarAddress.MEM_ADDR_POWER_RECOVERY - COMM_FIXED_RECENT_DATA_POS] == 0
                );
        }

        //=============================================================
        private void btnSetupAirblower_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems dropdownItems = new SetupWindows.ListValueItems();
            dropdownItems.Add(0, Res2Str("unused"));
            dropdownItems.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender,
                controller.recent_data[(int)VarAddress.MEM_ADDR_AIRBLOWMODE_SET - COMM_FIXED_RECENT_DATA_POS],
                (ushort)VarAddress.MEM_ADDR_AIRBLOWMODE_SET, true, dropdownItems);
        }

        //=============================================================
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems dropdownItems = new SetupWindows.ListValueItems();
            dropdownItems.Add(0, Res2Str("manual"));
            dropdownItems.Add(1, Res2Str("auto"));

            this.SetupControllerListValue(sender,
                controller.recent_data[(int)VarAddress.MEM_ADDR_AIRBLOW_AUTO - COMM_FIXED_RECENT_DATA_POS],
                (ushort)VarAddress.MEM_ADDR_AIRBLOW_AUTO, true, dropdownItems);
        }

        //=============================================================
        private void btnSetupAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Start delay follows the same 1–250-second or 0-means-unused pattern as power
            // recovery.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
               (ushort)VarAddress.MEM_ADDR_AIRBLOW_START_TIME, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[(int)VarAddress.MEM_ADDR_AIRBLOW_START_TIME - COMM_FIXED_RECENT_DATA_POS] == 0
                );
        }

        //=============================================================
        private void btnSetupAirblowStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay uses the identical 1–250-second or 0-means-unused pattern.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (ushort)VarAddress.MEM_ADDR_AIRBLOW_STOP_TIME, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[(int)VarAddress.MEM_ADDR_AIRBLOW_STOP_TIME - COMM_FIXED_RECENT_DATA_POS] == 0
                );
        }

        //=============================================================
        private void btnSetupCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            // Signed calibration entered in tenths (factor 10), from -9.9 to 9.9 A.
            this.ParameterSetupControllerValue(sender, "A", (ushort)VarAddress.MEM_ADDR_CURRENT_CALIBRATE, 10, "-9.9~9.9A", -9.9, 9.9);
        }

        //=============================================================
        private void btnSetupHumidCal_Click(object sender, RoutedEventArgs e)
        {
            // Humidity calibration is also in tenths, with a range of ±19.9 percent.
            this.ParameterSetupControllerValue(sender, "%", (ushort)VarAddress.MEM_ADDR_HUMID_CALIBRATE, 10, "-19.9~19.9%", -19.9, 19.9);
        }

        //=============================================================
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 10.0–90.0 percent in tenths, or the special value 99 labelled "unused". This
            // matches the raw-99 check in UpdateUI.
            this.SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)VarAddress.MEM_ADDR_HIGH_HUMID_LIMIT, 10, string.Format("{0}:10.0~90.0%", Res2Str("range")),
                10, 90, true, 99, Res2Str("unused"),
                controller.recent_data[(int)VarAddress.MEM_ADDR_HIGH_HUMID_LIMIT - COMM_FIXED_RECENT_DATA_POS] == 99
                );
        }

        //=============================================================
        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            // The low limit shares the high limit's range and its 99-means-unused value.
            this.SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)VarAddress.MEM_ADDR_LOW_HUMID_LIMIT, 10, string.Format("{0}:10.0~90.0%", Res2Str("range")),
                10, 90, true, 99, Res2Str("unused"),
                controller.recent_data[(int)VarAddress.MEM_ADDR_LOW_HUMID_LIMIT - COMM_FIXED_RECENT_DATA_POS] == 99
                );
        }

        //=============================================================
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // ADT limits are whole percents (factor 1) from 0 to 100, matching the unscaled
            // display.
            this.ParameterSetupControllerValue(sender, "%", (ushort)VarAddress.MEM_ADDR_ADT_MIN, 1, "0~100%", 0, 100);
        }

        //=============================================================
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", (ushort)VarAddress.MEM_ADDR_ADT_MAX, 1, "0~100%", 0, 100);
        }

        /// <summary>
        /// Resets the view to a blank state: power and every LED get zero input and zero mask, and
        /// the setting and measured texts are emptied. Graph points are left in place.
        /// </summary>
        public override void InitializeUI()
        {
            // A zero byte with a zero mask gives the helpers no bit to test, so each image goes to
            // its off state.
            this.SetImagePowerButton(this.imgPower, 0x00, 0x00);

            this.SetLEDForSystem(0x00, 0x00, this.imgSystemHumi);
            this.SetLEDForSystem(0x00, 0x00, this.imgSystemProportionHumi);
            this.SetLEDForSystem(0x00, 0x00, this.imgSystemStepHumi);

            this.SetLEDForSystem(0x00, 0x00, this.imgOutputAirblower);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputAlarm);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputDrain);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputHumi);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputProportion);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputSSR);
            this.SetLEDForSystem(0x00, 0x00, this.imgOutputSupplyWater);

            // Warning images are reset through SetLEDForSystem here, although UpdateUI drives them
            // with SetLEDForWarning.
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnCurrentLack);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnDrain);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnHighHumi);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnHumidifier);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnHumiSensor);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnLowHumi);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnOverCurrent);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnSupplyWater);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnWaterLack);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnWaterLeak);
            this.SetLEDForSystem(0x00, 0x00, this.imgWarnWaterLevelConnection);

            // Setting and measured texts are cleared to empty strings, so stale values are not
            // shown until the next UpdateUI.
            this.UpdateTextBlock(this.txtSetupAirblowDelay, "");
            this.UpdateTextBlock(this.txtSetupAirblower, "");
            this.UpdateTextBlock(this.txtSetupAirblowStopDelay, "");
            this.UpdateTextBlock(this.txtSetupAirblowType, "");
            this.UpdateTextBlock(this.txtSetupCapacity, "");
            this.UpdateTextBlock(this.txtSetupCurrentCal, "");
            this.UpdateTextBlock(this.txtSetupDrainCount, "");
            this.UpdateTextBlock(this.txtSetupHighHumid, "");
            this.UpdateTextBlock(this.txtSetupHumid, "");
            this.UpdateTextBlock(this.txtSetupHumidCal, "");
            this.UpdateTextBlock(this.txtSetupHumidDev, "");
            this.UpdateTextBlock(this.txtSetupHumidLowerLimit, "");
            this.UpdateTextBlock(this.txtSetupHumidUpperLimit, "");
            this.UpdateTextBlock(this.txtSetupLowHumid, "");
            this.UpdateTextBlock(this.txtSetupOutageRecovery, "");
            this.UpdateTextBlock(this.txtSetupOutputType, "");
            this.UpdateTextBlock(this.txtSetupRunType, "");
            this.UpdateTextBlock(this.txtSetupVoltage, "");
            this.UpdateTextBlock(this.curCurrent, "");
            this.UpdateTextBlock(this.curHumid, "");
            this.UpdateTextBlock(this.curProportion, "");

        }
    }
}
