/*
 * Shows one controller's live state in a WPF detail view. UpdateUI decodes a received byte frame
 * of 16-bit fields, each stored high byte first, into setpoint, run-time and temperature text, LED
 * and animation states, then queues the inlet and outlet temperatures onto two rolling graph
 * series. Init runs from both constructors after InitializeComponent and binds those two series to
 * the plotter, and UpdateRealtimeGraphCall trims and extends them on the plotter's dispatcher.
 * Button handlers open setup dialogs for single settings, taking current values from
 * controller.recent_data, and two of them consult bControlTemper, which UpdateUI sets from the
 * control-sensor field. InitializeUI blanks every text block and turns off the LEDs and
 * animations.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using XControls;
using Common;
using Util;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CoolingTowerV101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CoolingTowerV101 : BaseDetailView
    {
        /// <summary>
        /// Points of the inlet-temperature series. Init wraps it as a plot data source, and
        /// UpdateRealtimeGraphCall keeps it ordered by Date, oldest first, by trimming from the
        /// front and appending at the end.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points of the outlet-temperature series, changed in step with rtgraph_col1: both are
        /// trimmed by the same age rule, and each call appends one point to each with the same
        /// Date.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// True when the last decoded frame named the inlet sensor (value 0) as the control sensor,
        /// false for the outlet sensor (value 1). Other values leave it unchanged, and it starts
        /// false. The sensor-use click handlers read it so the sensor in control cannot be set to
        /// unused.
        /// </summary>
        public bool bControlTemper = false;

        /// <summary>
        /// Does not assign controller, so the handlers that read controller.recent_data depend on
        /// it being set some other way.
        /// </summary>
        public DV_CoolingTowerV101()
        {
            InitializeComponent();
            // Init must come after InitializeComponent because it uses realtimePlotter and
            // dateAxis from the markup, which are still null before that call.
            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the setup handlers and the power toggle read,
        /// and shows the given name in the header text block.
        /// </summary>
        public DV_CoolingTowerV101(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        private void Init()
        {
            // The first color goes to the inlet series and the second to the outlet series, in the
            // order of the two AddLineGraph calls below.
            Color[] color = { Color.FromRgb(0xFF, 0xA1, 0x00), Color.FromRgb(0x4B, 0xFA, 0x06) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source over its own collection, so later Add and
            // RemoveAt calls on rtgraph_col1 and rtgraph_col2 are what the plotter draws. Line
            // thickness is 2, and the legend text comes from resource keys.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                color[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                color[1], 2, Res2Str("outlet_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds a plot source over rates. X is each item's Date converted to a double by
        /// dateAxis, so points use the axis's own time scale. Y is the item's Rate, which in this
        /// view holds a temperature in ℃.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one received frame. Each field is a byte pair with the high byte first. The pair
        /// is copied into temp low byte first, which BitConverter reads as one value on a
        /// little-endian machine. Fields shown in ℃ hold tenths of a degree and are multiplied by
        /// 0.1. Signed fields use ToInt16 and the rest use ToUInt16. Indexes run up to data[114].
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns before any control is touched.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp = new byte[2];

            // Example: data[3] = 0x00 and data[4] = 0xEB give temp = {0xEB, 0x00}, which reads as
            // 235 and is shown as 23.5℃. data[3] = 0xFF and data[4] = 0x38 read as -200, which is
            // shown as -20℃, because this setpoint is signed.
            temp[0] = data[4];
            temp[1] = data[3];
            Int16 temper = BitConverter.ToInt16(temp, 0);
            double value_temper = (double)temper * 0.1;
            string display_temper = value_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, display_temper);

            temp[0] = data[6];
            temp[1] = data[5];
            // Tolerances are read unsigned, so a high byte of 0x80 or more gives a large positive
            // number rather than a negative one. They are still scaled as tenths.
            ushort cooltemper = BitConverter.ToUInt16(temp, 0);
            value_temper = (double)cooltemper * 0.1;
            display_temper = value_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, display_temper);

            temp[0] = data[8];
            temp[1] = data[7];
            ushort heattemper = BitConverter.ToUInt16(temp, 0);
            value_temper = (double)heattemper * 0.1;
            display_temper = value_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, display_temper);

            temp[0] = data[10];
            temp[1] = data[9];
            // Time fields are whole seconds with no scaling, followed by the localized unit text.
            ushort cutoff = BitConverter.ToUInt16(temp, 0);
            display_temper = cutoff.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, display_temper);

            temp[0] = data[12];
            temp[1] = data[11];
            ushort delay = BitConverter.ToUInt16(temp, 0);
            display_temper = delay.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, display_temper);

            temp[0] = data[14];
            temp[1] = data[13];
            ushort airblowdelay = BitConverter.ToUInt16(temp, 0);
            // Zero means the air-blow delay is switched off and is shown as the unused text
            // instead of 0 seconds. btnSetupAirBlowDelay_Click also treats 0 this way.
            if(airblowdelay == 0) display_temper = Res2Str("unused");
            else
                display_temper = airblowdelay.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay, display_temper);

            temp[0] = data[18];
            temp[1] = data[17];
            // Bytes 15 and 16 are skipped. Value 0 selects the inlet sensor and sets
            // bControlTemper, and value 1 selects the outlet sensor and clears it.
            ushort control_sensor = BitConverter.ToUInt16(temp, 0);
            if (control_sensor == 0)
            {
                bControlTemper = true;
                display_temper = Res2Str("inlet_temper_sensor");
            }
            else if (control_sensor == 1)
            {
                bControlTemper = false;
                display_temper = Res2Str("outlet_temper_sensor");
            }
            UpdateTextBlock(txtSetupControlSensor, display_temper);


            temp[0] = data[20];
            temp[1] = data[19];
            ushort control_sensor1 = BitConverter.ToUInt16(temp, 0);
            // Control pump code: 0 is brine, 1 is cold water. These are the same codes the
            // control-pump dialog offers.
            if (control_sensor1 == 0) display_temper = Res2Str("brine");
            else if (control_sensor1 == 1) display_temper = Res2Str("cold_water");
            UpdateTextBlock(txtSetupControlPemp, display_temper);

            temp[0] = data[22];
            temp[1] = data[21];
            ushort heatstep = BitConverter.ToUInt16(temp, 0);
            // Heat step code: 0 is step 1, 1 is step 2.
            if (heatstep == 0) display_temper = Res2Str("step1");
            else if (heatstep == 1) display_temper = Res2Str("step2");
            UpdateTextBlock(txtSetupHeatStep, display_temper);

            temp[0] = data[28];
            temp[1] = data[27];
            // Bytes 23 to 26 are not read. This field and the six after it are fault-detection
            // times in whole seconds.
            ushort BMPsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = BMPsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBMPWarnSensing, display_temper);

            temp[0] = data[30];
            temp[1] = data[29];
            ushort BSPsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = BSPsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBSPWarnSensing, display_temper);

            temp[0] = data[32];
            temp[1] = data[31];
            ushort CMPsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = CMPsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCMPWarnSensing, display_temper);

            temp[0] = data[34];
            temp[1] = data[33];
            ushort CSPsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = CSPsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCSPWarnSensing, display_temper);

            temp[0] = data[36];
            temp[1] = data[35];
            ushort AIRsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = AIRsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, display_temper);

            temp[0] = data[38];
            temp[1] = data[37];
            ushort HEATOVERsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = HEATOVERsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, display_temper);

            temp[0] = data[40];
            temp[1] = data[39];
            ushort WATERCOLSEsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = WATERCOLSEsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, display_temper);

            temp[0] = data[42];
            temp[1] = data[41];
            ushort REMOTEsensing = BitConverter.ToUInt16(temp, 0);
            display_temper = REMOTEsensing.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteStopSensing, display_temper);

            temp[0] = data[44];
            temp[1] = data[43];
            // Sensor-use flags: 0 is unused, 1 is used.
            ushort sensor1use = BitConverter.ToUInt16(temp, 0);
            if (sensor1use == 0) display_temper = Res2Str("unused");
            else if (sensor1use == 1) display_temper = Res2Str("used");
            UpdateTextBlock(txtSetupInSensorUse, display_temper);

            temp[0] = data[46];
            temp[1] = data[45];
            ushort sensor2use = BitConverter.ToUInt16(temp, 0);
            if (sensor2use == 0) display_temper = Res2Str("unused");
            else if (sensor2use == 1) display_temper = Res2Str("used");
            UpdateTextBlock(txtSetupOutSensorUse, display_temper);

            temp[0] = data[48];
            temp[1] = data[47];

            // Correction offsets are signed tenths, so a correction of -1.5℃ arrives as -15.
            temper = BitConverter.ToInt16(temp, 0);
            value_temper = (double)temper * 0.1;
            display_temper = value_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupInSensorCorrect, display_temper);

            temp[0] = data[50];
            temp[1] = data[49];

            temper = BitConverter.ToInt16(temp, 0);
            value_temper = (double)temper * 0.1;
            display_temper = value_temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOutSensorCorrect, display_temper);

            temp[0] = data[54];
            temp[1] = data[53];
            // Bytes 51 and 52 are skipped. From here on, each output's accumulated run time is one
            // unsigned word in whole hours.
            ushort BMPTime = BitConverter.ToUInt16(temp, 0);
            display_temper = BMPTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBMPAccumTime, display_temper);

            temp[0] = data[56];
            temp[1] = data[55];
            ushort BSPTime = BitConverter.ToUInt16(temp, 0);
            display_temper = BSPTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBSPAccumTime, display_temper);

            temp[0] = data[58];
            temp[1] = data[57];
            ushort CMPTime = BitConverter.ToUInt16(temp, 0);
            display_temper = CMPTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCMPAccumTime, display_temper);

            temp[0] = data[60];
            temp[1] = data[59];
            ushort CSPTime = BitConverter.ToUInt16(temp, 0);
            display_temper = CSPTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCSPAccumTime, display_temper);

            temp[0] = data[62];
            temp[1] = data[61];
            ushort FANTime = BitConverter.ToUInt16(temp, 0);
            display_temper = FANTime.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirBlowccumTime, display_temper);

            temp[0] = data[64];
            temp[1] = data[63];
            ushort HEAT1Time = BitConverter.ToUInt16(temp, 0);
            display_temper = HEAT1Time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, display_temper);

            temp[0] = data[66];
            temp[1] = data[65];
            ushort HEAT2Time = BitConverter.ToUInt16(temp, 0);
            display_temper = HEAT2Time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, display_temper);

            // data[80] is the low byte of the operation-status word. Its POWER_ON_OFF bit drives
            // the power button image.
            SetImagePowerButton(imgPower, data[80], (int)OPERATION_STATUS.POWER_ON_OFF);

            // The parameter panel is hidden while the power bit is set and shown while it is
            // clear.
            if ((data[80] & (int)OPERATION_STATUS.POWER_ON_OFF) > 0)
                ShowMainValuePanel(false);
            else
                ShowMainValuePanel(true);

            SetLEDForSystem(data[80], (int)OPERATION_STATUS.DEHYDRATIONG, imgSystemCold);
            SetLEDForSystem(data[80], (int)OPERATION_STATUS.COOLING, imgSystemHeat);

            // Warning bits are read from data[82], except the outlet-sensor disconnect bit, which
            // is read from data[81], the other byte of the same pair.
            SetLEDForWarning(data[82], (int)WARNING_STATUS.BRINE_MAIN_PUMP, imgWarnBrineMainPump);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.BRINE_SUBSIDIARY_PUMP, imgWarnBrineSubPump);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.COOLING_WATER_MAIN_PUMP, imgWarnCoolantMainPump);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.COOLING_WATER_SUBSIDIARY_PUMP, imgWarnCoolantSubPump);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.AIRBLOW, imgWarnAirBlow);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.HEATER_OVERHEAT, imgWarnHeatOver);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.WATERCOURSE_HEATING, imgWarnWatercourse);
            SetLEDForWarning(data[82], (int)WARNING_STATUS.INLET_TEMPER_SENSOR_DISCONNECT, imgWarnInTemperSensor);
 
            SetLEDForWarning(data[81], (int)WARNING_STATUS.OUTLET_TEMPER_SENSOR_DISCONNECT, imgWarnOutTemperSensor);

            //0x0001: 브라인 펌프 1
            //0x0002: 브라인 펌프 2
            //0x0004: 냉각수 펌프 1
            //0x0008: 냉각수 펌프 2
            //0x0010: FAN
            //0x0020: 히터 1
            //0x0040: 히터 2
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.BRINE_MAIN_PUMP, imgOutputBrineMainPump);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.BRINE_SUBSIDIARY_PUMP, imgOutputBrineSubPump);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.COOLING_WATHER_MAIN_PUMP, imgOutputCoolantMainPump);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.COOLING_WATHER_SUBSIDIARY_PUMP, imgOutputCoolantSubPump);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.AIRBLOW, imgOutputAirBlow);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.HEATER1, imgOutputHeater1);
            SetLEDForSystem(data[98], (int)OPERATION_INDICATION.HEATER2, imgOutputHeater2);

            // Each output bit both lights an LED above and starts or stops one animation in ani
            // with the name given here, so a running part shows both as lit and as moving.
            if ((data[98] & 0X0001) > 0)
            {
                UpdateAnimation(ani, "BrineMainPump", true);
            }
            else
                UpdateAnimation(ani, "BrineMainPump", false);

            if ((data[98] & 0X0002) > 0)
            {
                
                UpdateAnimation(ani, "BrineSubPump", true);
            }
            else
                UpdateAnimation(ani, "BrineSubPump", false);

            if ((data[98] & 0X0004) > 0)
            {                
                UpdateAnimation(ani, "CoolMainPump", true);
            }
            else
                UpdateAnimation(ani, "CoolMainPump", false);

            if ((data[98] & 0X0008) > 0)
            {
                UpdateAnimation(ani, "CoolSubPump", true);
            }
            else
                UpdateAnimation(ani, "CoolSubPump", false);

            if ((data[98] & 0X0010) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
            }
            else
                UpdateAnimation(ani, "AirBlower", false);

            if ((data[98] & 0X0020) > 0)
            {
                UpdateAnimation(ani, "Heater1", true);
            }
            else
                UpdateAnimation(ani, "Heater1", false);

            if ((data[98] & 0X0040) > 0)
            {
                UpdateAnimation(ani, "Heater2", true);
            }
            else
                UpdateAnimation(ani, "Heater2", false);

            // Both pipes animate when either cooling-water pump bit or the fan bit is on. For
            // example, data[98] = 0x10 alone runs them, while 0x03 (the two brine pumps only) does
            // not.
            if ( ((data[98] & 0X0004) > 0) || ((data[98] & 0X0008) > 0) ||((data[98] & 0X0010) > 0) )
            {
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            // Inlet and outlet temperatures are signed tenths in data[101..104]. F1 always shows
            // one decimal place, unlike the ToString used for the setpoints. The scaled values are
            // kept in temp1 and temp2 for the graph.
            temp[0] = data[102];
            temp[1] = data[101];

            temper = BitConverter.ToInt16(temp, 0);
            value_temper = (double)temper * 0.1;
            double temp1 = value_temper;            
            display_temper = String.Format("{0:F1}℃", value_temper);
            UpdateTextBlock(inTemper, display_temper);

            temp[0] = data[104];
            temp[1] = data[103];

            temper = BitConverter.ToInt16(temp, 0);
            value_temper = (double)temper * 0.1;
            double temp2 = value_temper;
            display_temper = String.Format("{0:F1}℃", value_temper);
            UpdateTextBlock(outTemper, display_temper);

            //Remote 정지
            SetLEDForWarning(data[108], (int)WARNING_STATUS.REMOTE_STOP, imgSystemRemote);

            temp[0] = data[110];
            temp[1] = data[109];
            // Minimum speed and fan proportion are whole percentages. The operating deviation read
            // between them is signed tenths of a degree.
            ushort minspeed = BitConverter.ToUInt16(temp, 0);
            display_temper = minspeed.ToString() + "%";
            UpdateTextBlock(txtSetupMinSpeed, display_temper);

            temp[0] = data[112];
            temp[1] = data[111];

            temper = BitConverter.ToInt16(temp, 0);
            value_temper = (double)temper * 0.1;
            display_temper = String.Format("{0:F1}℃", value_temper);
            UpdateTextBlock(txtSetupOperatingDev, display_temper);

            temp[0] = data[114];
            temp[1] = data[113];
            ushort proportion = BitConverter.ToUInt16(temp, 0);
            display_temper = proportion.ToString() + "%";
            UpdateTextBlock(txtFanProportion, display_temper);

            // This runs after every text block has been updated. It only queues the graph work and
            // returns.
            UpdateRealtimeGraph(temp1, temp2);

        }

        /// <summary>
        /// Posts the graph update to the plotter's dispatcher with BeginInvoke and returns without
        /// waiting. This lets UpdateUI run on a non-UI thread while the bound collections are
        /// changed only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);                
        }

        /// <summary>
        /// Runs on the UI thread. now is taken once, so both series get the same Date. Points older
        /// than RealtimeGraphWidth minutes are dropped from the front of each series. For example,
        /// with a width of 5, anything more than 300 seconds old goes. Trimming stops at the first
        /// newer point, because items are appended in time order.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;
            try
            {
                // Date 기준 만료 더이터 삭제
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rtgi = rtgraph_col1[0];
                        if ((DateTime.Now - rtgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same age trimming for the outlet series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rtgi = rtgraph_col2[0];
                        if ((DateTime.Now - rtgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // 이전 업데이트 시간 이후일 경우에만 데이터 추가
                if (rtgraph_col1.Count > 0)
                {
                    // A new pair is added only if now is later than the last inlet point, so X
                    // values stay strictly increasing. Two calls within one clock tick add just
                    // one pair. Only the inlet series is checked, because every pair is added with
                    // the same Date.
                    RealtimeGraphItem rtgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rtgi.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value2
                });
            }
            catch (Exception ex)
            {
                // Any exception during trimming or adding is logged with its stack trace and is
                // not rethrown.
                Logging.PrintLog("DV_CoolingTowerV101::UpdateRealtimeGraphCall() : "
                    + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets visibility directly when already on the panel's thread (CheckAccess). Otherwise it
        /// queues ShowbdParameterPanelCall on the panel's dispatcher, reusing a delegate type whose
        /// only parameter is a bool.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if (bdParameterPanel.CheckAccess())
                ShowbdParameterPanelCall(bShow);
            else
                bdParameterPanel.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowbdParameterPanelCall), bShow);
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps the panel's layout space, so the rest of the view
        /// does not shift when the power state changes.
        /// </summary>
        private void ShowbdParameterPanelCall(bool bShow)
        {
            if (bShow)
                bdParameterPanel.Visibility = System.Windows.Visibility.Visible;
            else
                bdParameterPanel.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Setup handlers pass a unit, a register address, a scale factor, range text and numeric
        /// limits. The factor is 10 for fields that UpdateUI decodes as tenths and 1 for
        /// whole-number fields. The range text and the two limits are written separately and must
        /// agree, as -60.0~99.0 does with -60 and 99.0 here.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            //Temper(온도설정)
            SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.SETUP_TEMPER,
                10, Range2Str("-60.0~99.0", "℃"), -60, 99.0);
        }

        /// <summary>
        /// Cooling tolerance starts at 0.1, while the heating tolerance below allows 0.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            //냉각 오차 범위
            SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.COOLING_TOLERANCE,
                10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            //가열 오차 범위
            SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.HEATING_TOLERANCE,
                10, Range2Str("0~9.9", "℃"), 0, 9.9);
        }

        /// <summary>
        /// Second-based settings use factor 1 and a 0 to 250 range.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            //정전 후 자동 재개 대기 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.WAIT_TIME_OF_POWER_CUT,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            //정지 동작 지연 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.DELAY_TIME_OF_PAUSE,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        /// <summary>
        /// This variant lets 0 stand for unused outside the 1~999 range. The last argument is true
        /// when recent_data[5] is 0. Index 5 lines up with the pair UpdateUI reads from
        /// data[13..14], since (13 - 3) / 2 = 5.
        /// </summary>
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            //에어블로우 지연 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.Airblowdelay,
                1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"),
                controller.recent_data[5] == 0);            
        }
        
        /// <summary>
        /// Offers the two sensors under codes 0 and 1, the same codes UpdateUI decodes.
        /// recent_data[7] lines up with bytes 17 and 18. This handler passes a title string where
        /// most others pass sender.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            //제어 센서
            XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
            list_selection.Add(0, Res2Str("inlet_temper_sensor"));
            list_selection.Add(1, Res2Str("outlet_temper_sensor"));

            SetupControllerListValue(Res2Str("control_sensor"),
                controller.recent_data[7],
                (ushort)NUM_ADDRESS.CONTROL_SENSOR, true, list_selection);
        }

        /// <summary>
        /// recent_data[8] lines up with bytes 19 and 20, the control-pump field.
        /// </summary>
        private void btnSetupControlPemp_Click(object sender, RoutedEventArgs e)
        {
            //제어 펌프
             XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
            list_selection.Add(0, Res2Str("brine"));
            list_selection.Add(1, Res2Str("cold_water"));

            SetupControllerListValue(Res2Str("control_pump"),
                controller.recent_data[8],
                (ushort)NUM_ADDRESS.CONTROL_PUMP, true, list_selection);
        }

        /// <summary>
        /// recent_data[9] lines up with bytes 21 and 22, the heat-step field.
        /// </summary>
        private void btnSetupHeatStep_Click(object sender, RoutedEventArgs e)
        {
            //발열 스텝
            XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
            list_selection.Add(0, Res2Str("step1"));
            list_selection.Add(1, Res2Str("step2"));

            SetupControllerListValue(sender,
                controller.recent_data[9],
                (ushort)NUM_ADDRESS.HEATING_STEP, true, list_selection);
        }

        /// <summary>
        /// The fault-detection times from here down share one pattern: whole seconds, factor 1, and
        /// a 0 to 250 range.
        /// </summary>
        private void btnSetupBMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //브라인 펌프 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.BRINE_PUMP_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupBSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //보조 브라인 펌프 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.SUBSIDIARY_BRINE_PUMP_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupCMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //냉각수 펌프 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.COOLING_PUMP_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupCSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //보조 냉각수 펌프 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.SUBSIDIARY_COOLING_WATERF_AIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupAirBlowWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //Airblow 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.AIR_BLOW_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHeaterOverWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //히터 과열 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.HEATER_OVERHEAT_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupWatercourseWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            //워터코스 고장 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.WATERCOURSE_HEATING_FAIL_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupRemoteStopSensing_Click(object sender, RoutedEventArgs e)
        {
            //Remote 정지 감지 시간
            SetupControllerValue(sender, Res2Str("sec"), (ushort)NUM_ADDRESS.REMOTE_STOP_SENSING,
                1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        /// <summary>
        /// When bControlTemper is true, the inlet sensor is the control sensor, so only used is
        /// offered. Otherwise both choices are offered. recent_data[20] lines up with bytes 43 and
        /// 44. Before any frame is decoded, bControlTemper is false, so both choices appear here.
        /// </summary>
        private void btnSetupInSensorUse_Click(object sender, RoutedEventArgs e)
        {
            //입구 온도 센서 사용 여부
            if(bControlTemper == true)
            {
                XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
                list_selection.Add(1, Res2Str("used"));

                SetupControllerListValue(sender,
                    controller.recent_data[20],
                    (ushort)NUM_ADDRESS.INLET_SENSOR_USED_OR_NOT, true, list_selection);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
                list_selection.Add(0, Res2Str("unused"));
                list_selection.Add(1, Res2Str("used"));

                SetupControllerListValue(sender,
                    controller.recent_data[20],
                    (ushort)NUM_ADDRESS.INLET_SENSOR_USED_OR_NOT, true, list_selection);                
            }
        }

        /// <summary>
        /// Mirrors the inlet handler. When bControlTemper is false, the outlet sensor is the
        /// control sensor and only used is offered. Because false is also the starting value, only
        /// used is offered until a frame names the inlet sensor. recent_data[21] lines up with
        /// bytes 45 and 46.
        /// </summary>
        private void btnSetupOutSensorUse_Click(object sender, RoutedEventArgs e)
        {
            if(bControlTemper == false)
            {
                XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
                list_selection.Add(1, Res2Str("used"));    

                SetupControllerListValue(sender,
                    controller.recent_data[21],
                    (ushort)NUM_ADDRESS.OUTLET_SENSOR_USED_OR_NOT, true, list_selection);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems list_selection = new XProtocol.SetupWindows.ListValueItems();
                list_selection.Add(0, Res2Str("unused")); 
                list_selection.Add(1, Res2Str("used"));
                SetupControllerListValue(sender,
                    controller.recent_data[21],
                    (ushort)NUM_ADDRESS.OUTLET_SENSOR_USED_OR_NOT, true, list_selection);
            }
            //출구 온도 센서 사용 여부
                        
        }

        /// <summary>
        /// Corrections are signed tenths from -9.9 to 9.9℃, so the factor is 10, matching the
        /// decoding in UpdateUI.
        /// </summary>
        private void btnSetupInSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            //입구 온도 센서 보정값

            SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.INLET_SENSOR_CORRECT,
                10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            //출구 온도 센서 보정값
      
             SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.OUTLET_SENSOR_COORECT,
                10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Minimum speed is a whole percentage, so the factor is 1.
        /// </summary>
        private void btnSetupMinSpeed_Click(object sender, RoutedEventArgs e)
        {
            //최소속도
            //최소 속도 : 10~100
            
            SetupControllerValue(sender, "%", (ushort)NUM_ADDRESS.MINSPEED,
                1, Range2Str("10~100", "%"), 10, 100);
        }

        /// <summary>
        /// Operating deviation uses factor 10 because UpdateUI shows it in tenths.
        /// </summary>
        private void btnSetupOperatingDev_Click(object sender, RoutedEventArgs e)
        {
            //운전편차
            // 운전 편차 : 0.1~20.0
            SetupControllerValue(sender, "℃", (ushort)NUM_ADDRESS.OPERATING_DEV,
                10, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }

        /// <summary>
        /// Without a controller, shows an error box and stops. Otherwise it passes status word
        /// recent_data[38] and the power bit mask to SetupChangePowerValue. Word 38 lines up with
        /// bytes 79 and 80, and data[80] is where UpdateUI reads the power bit.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue((ushort)NUM_ADDRESS.PW_ON_OFF, (ushort)controller.recent_data[38], (int)OPERATION_STATUS.POWER_ON_OFF);
        }

        /// <summary>
        /// Returns the view to its no-data state. It stops the animations in ani and passes 0 as
        /// both value and mask to the power image and each LED, so no bit can test as set. It then
        /// blanks each text block that UpdateUI fills. The graph series are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);

            //운전 상황 LED

            SetLEDForSystem(0, 0, imgSystemCold);
            SetLEDForSystem(0, 0, imgSystemHeat);
            SetLEDForSystem(0, 0, imgSystemRemote);         

            //정지 경고 상황 LED            
            SetLEDForWarning(0, 0, imgWarnBrineMainPump);
            SetLEDForWarning(0, 0, imgWarnBrineSubPump);
            SetLEDForWarning(0, 0, imgWarnCoolantMainPump);
            SetLEDForWarning(0, 0, imgWarnCoolantSubPump);
            SetLEDForWarning(0, 0, imgWarnAirBlow);
            SetLEDForWarning(0, 0, imgWarnHeatOver);
            SetLEDForWarning(0, 0, imgWarnWatercourse);
            SetLEDForWarning(0, 0, imgWarnInTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOutTemperSensor);

            //출력 상황 LED
            SetLEDForSystem(0, 0, imgOutputBrineMainPump);
            SetLEDForSystem(0, 0, imgOutputBrineSubPump);
            SetLEDForSystem(0, 0, imgOutputCoolantMainPump);
            SetLEDForSystem(0, 0, imgOutputCoolantSubPump);
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);

            //현재 운전 온도 갱신			
            UpdateTextBlock(inTemper, "");
            UpdateTextBlock(outTemper, "");

            //현재 설정값 갱신
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlPemp, "");
            UpdateTextBlock(txtSetupHeatStep, "");
            UpdateTextBlock(txtSetupBMPWarnSensing, "");
            UpdateTextBlock(txtSetupBSPWarnSensing, "");
            UpdateTextBlock(txtSetupCMPWarnSensing, "");
            UpdateTextBlock(txtSetupCSPWarnSensing, "");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, "");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, "");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, "");
            UpdateTextBlock(txtSetupRemoteStopSensing, "");
            UpdateTextBlock(txtSetupInSensorUse, "");
            UpdateTextBlock(txtSetupOutSensorUse, "");
            UpdateTextBlock(txtSetupInSensorCorrect, "");
            UpdateTextBlock(txtSetupOutSensorCorrect, "");
            UpdateTextBlock(txtSetupMinSpeed, "");
            UpdateTextBlock(txtSetupOperatingDev, "");

            UpdateTextBlock(txtBMPAccumTime, "");
            UpdateTextBlock(txtBSPAccumTime, "");
            UpdateTextBlock(txtCMPAccumTime, "");
            UpdateTextBlock(txtCSPAccumTime, "");
            UpdateTextBlock(txtAirBlowccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");

            UpdateTextBlock(txtFanProportion, "");
            
        }

        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// Used by ShowMainValuePanel to carry its bool argument.
        /// </summary>
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        /// <summary>
        /// Carries the inlet and outlet temperatures from UpdateRealtimeGraph to
        /// UpdateRealtimeGraphCall on the dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
    }
}
