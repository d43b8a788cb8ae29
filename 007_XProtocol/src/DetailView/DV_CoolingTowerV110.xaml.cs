/*
 * Displays a cooling-tower controller's settings, status lamps, equipment animation and an
 * inlet/outlet temperature trend from a raw status frame, and opens setup dialogs to change those
 * settings. UpdateUI takes the byte array and decodes two-byte big-endian words at fixed offsets
 * into text blocks. It maps bit flags in several status bytes onto LEDs and named animation parts,
 * and hands the two measured temperatures to the trend graph on the plotter's dispatcher. UpdateUI
 * also records the chosen control sensor in bControlTemper, which the sensor-use click handlers
 * read to narrow their choices. InitializeUI blanks the same controls back to an idle state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using Facilities;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CoolingTowerV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CoolingTowerV110 : BaseDetailView
    {
        /// <summary>
        /// Inlet temperature trend points. Init binds this as the first line graph, and
        /// UpdateRealtimeGraphCall appends to it and prunes it on the plotter's dispatcher thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet temperature trend points. Entries are added in step with rtgraph_col1, so both
        /// series share the same timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Set by UpdateUI from the control-sensor word: true for 0 (inlet sensor), false for 1. It
        /// stays false until a frame has been decoded. The in/out sensor-use handlers read it to
        /// decide whether "unused" may be offered.
        /// </summary>
        public bool bControlTemper = false;

        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// Signature used to marshal the inlet and outlet temperatures onto the plotter's
        /// dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        public DV_CoolingTowerV110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller, whose recent_data the setup handlers read for current values, and
        /// shows the given name in the header before the graph is built.
        /// </summary>
        public DV_CoolingTowerV110(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Creates the two trend series and registers them with the plotter. The first uses cols[0]
        /// and the inlet label, the second cols[1] and the outlet label, both two units thick. The
        /// legend is aligned to the right.
        /// </summary>
        void Init()
        {
            Color[] cols = new Color[2] { Color.FromRgb(0xFF, 0xA1, 0x00), Color.FromRgb(0x4B, 0xFA, 0x06) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), cols[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), cols[1], 2, Res2Str("outlet_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection so the chart redraws as it changes. X comes from each point's
        /// Date, converted through the date axis's own scale so points line up with its ticks, and
        /// Y comes from Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one status frame. Only null and empty arrays are rejected, and the highest index
        /// read is data[116], so a shorter non-empty frame throws IndexOutOfRangeException. Every
        /// word is big-endian: the byte at the lower offset is the high byte. The decoded inlet and
        /// outlet readings are collected in temper1 and temper2 and graphed at the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tmp = new byte[2];
            Int16 int16;
            UInt16 uint16;
            double temper;
            string str;

            double temper1 = 0, temper2 = 0;

            // The bytes are swapped into tmp because BitConverter reads little-endian on the usual
            // Windows hosts. Example: data[3]=0x01 and data[4]=0x2C give tmp {0x2C,0x01}, which is
            // 300, shown as 30℃. 0xFF,0x9C is -100, shown as -10℃, since this word is signed.
            tmp[0] = data[4]; tmp[1] = data[3]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1; str = temper + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            // Tolerances are read as unsigned words, so they cannot be negative. They use the same
            // 0.1 scale, so 15 shows as 1.5℃.
            tmp[0] = data[6]; tmp[1] = data[5]; uint16 = BitConverter.ToUInt16(tmp, 0);
            temper = (double)uint16 * 0.1; str = temper + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, str);

            tmp[0] = data[8]; tmp[1] = data[7]; uint16 = BitConverter.ToUInt16(tmp, 0);
            // A zero word is shown as the localized "unused" text instead of 0℃. The delay fields
            // below follow the same rule with seconds.
            if (uint16 == 0) str = Res2Str("unused");
            else
            {
                temper = (double)uint16 * 0.1; str = temper + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, str);

            tmp[0] = data[10]; tmp[1] = data[9]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("unused");
            else str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, str);

            tmp[0] = data[12]; tmp[1] = data[11]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("unused");
            else str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);

            tmp[0] = data[14]; tmp[1] = data[13]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("unused");
            else str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay, str);

            tmp[0] = data[18]; tmp[1] = data[17]; uint16 = BitConverter.ToUInt16(tmp, 0);
            // The control-sensor word both picks the label and sets bControlTemper, which later
            // limits the choices in the sensor-use dialogs.
            if (uint16 == 0) { str = Res2Str("inlet_temper_sensor"); bControlTemper = true; }
            else if (uint16 == 1) { bControlTemper = false; str = Res2Str("outlet_temper_sensor"); }
            UpdateTextBlock(txtSetupControlSensor, str);

            tmp[0] = data[20]; tmp[1] = data[19]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("brine");
            else if (uint16 == 1) str = Res2Str("cold_water");
            UpdateTextBlock(txtSetupControlPemp, str);

            tmp[0] = data[28]; tmp[1] = data[27]; uint16 = BitConverter.ToUInt16(tmp, 0);
            // The alarm-sensing delays are shown as raw seconds. Zero is displayed as 0 seconds
            // rather than "unused".
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupBMPWarnSensing, str);

            tmp[0] = data[30]; tmp[1] = data[29]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupBSPWarnSensing, str);

            tmp[0] = data[32]; tmp[1] = data[31]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupCMPWarnSensing, str);

            tmp[0] = data[34]; tmp[1] = data[33]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupCSPWarnSensing, str);

            tmp[0] = data[36]; tmp[1] = data[35]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, str);

            tmp[0] = data[38]; tmp[1] = data[37]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, str);

            tmp[0] = data[40]; tmp[1] = data[39]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, str);

            tmp[0] = data[42]; tmp[1] = data[41]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteStopSensing, str);

            tmp[0] = data[44]; tmp[1] = data[43]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("unused");
            else if (uint16 == 1) str = Res2Str("used");
            UpdateTextBlock(txtSetupInSensorUse, str);

            tmp[0] = data[46]; tmp[1] = data[45]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) str = Res2Str("unused");
            else if (uint16 == 1) str = Res2Str("used");
            UpdateTextBlock(txtSetupOutSensorUse, str);

            // Sensor corrections are signed words, so a stored -5 shows as -0.5℃.
            tmp[0] = data[48]; tmp[1] = data[47]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1; str = temper + "℃";
            UpdateTextBlock(txtSetupInSensorCorrect, str);

            tmp[0] = data[50]; tmp[1] = data[49]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1; str = temper + "℃";
            UpdateTextBlock(txtSetupOutSensorCorrect, str);

            // Accumulated run times are shown as whole hours straight from the unsigned word, so
            // the largest value that can be shown is 65535.
            tmp[0] = data[54]; tmp[1] = data[53]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtBMPAccumTime, str);

            tmp[0] = data[56]; tmp[1] = data[55]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtBSPAccumTime, str);

            tmp[0] = data[58]; tmp[1] = data[57]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtCMPAccumTime, str);

            tmp[0] = data[60]; tmp[1] = data[59]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtCSPAccumTime, str);
            
            tmp[0] = data[62]; tmp[1] = data[61]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtAirBlowccumTime, str);
            
            tmp[0] = data[64]; tmp[1] = data[63]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, str);
            
            tmp[0] = data[66]; tmp[1] = data[65]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, str);

            // Bit 0 of data[80] drives the power button image. When that bit is set the parameter
            // panel is hidden, and when it is clear the panel is shown.
            SetImagePowerButton(imgPower, data[80], 1);
            if ((data[80] & 1) > 0)
            {
                ShowMainValuePanel(false);
            }
            else ShowMainValuePanel(true);

            // Bits 2 and 4 of the same byte light the cold and heat system LEDs.
            SetLEDForSystem(data[80], 2, imgSystemCold);
            SetLEDForSystem(data[80], 4, imgSystemHeat);

            // Each bit of data[82], from 1 up to 128, lights one warning LED. The out-sensor
            // warning is the only one taken from data[81] (bit 1).
            SetLEDForWarning(data[82], 1, imgWarnBrineMainPump);
            SetLEDForWarning(data[82], 2, imgWarnBrineSubPump);
            SetLEDForWarning(data[82], 4, imgWarnCoolantMainPump);
            SetLEDForWarning(data[82], 8, imgWarnCoolantSubPump);
            SetLEDForWarning(data[82], 16, imgWarnAirBlow);
            SetLEDForWarning(data[82], 32, imgWarnHeatOver);
            SetLEDForWarning(data[82], 64, imgWarnWatercourse);
            SetLEDForWarning(data[82], 128, imgWarnInTemperSensor);

            SetLEDForWarning(data[81], 1, imgWarnOutTemperSensor);

            // Each bit of data[98] lights one output LED. The same bits below also start or stop
            // the matching animation part.
            SetLEDForSystem(data[98], 1, imgOutputBrineMainPump);
            SetLEDForSystem(data[98], 2, imgOutputBrineSubPump);
            SetLEDForSystem(data[98], 4, imgOutputCoolantMainPump);
            SetLEDForSystem(data[98], 8, imgOutputCoolantSubPump);
            SetLEDForSystem(data[98], 16, imgOutputAirBlow);
            SetLEDForSystem(data[98], 32, imgOutputHeater);
            SetLEDForSystem(data[98], 64, imgOutputFreezeHeater);
            SetLEDForSystem(data[98], 128, imgOutputSynthesisWarn);

            // Each output bit toggles the animation part of the same name. Example: data[98]=0x05
            // sets bits 1 and 4, so BrineMainPump and CoolMainPump run and the other parts stop.
            if ((data[98] & 1) > 0)
            {
                UpdateAnimation(ani, "BrineMainPump", true);
            }
            else UpdateAnimation(ani, "BrineMainPump", false);

            if ((data[98] & 2) > 0)
            {
                UpdateAnimation(ani, "BrineSubPump", true);
            }
            else UpdateAnimation(ani, "BrineSubPump", false);

            if ((data[98] & 4) > 0)
            {
                UpdateAnimation(ani, "CoolMainPump", true);
            }
            else UpdateAnimation(ani, "CoolMainPump", false);

            if ((data[98] & 8) > 0)
            {
                UpdateAnimation(ani, "CoolSubPump", true);
            }
            else UpdateAnimation(ani, "CoolSubPump", false);

            if ((data[98] & 16) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
            }
            else UpdateAnimation(ani, "AirBlower", false);

            if ((data[98] & 32) > 0)
            {
                UpdateAnimation(ani, "Heater1", true);
            }
            else UpdateAnimation(ani, "Heater1", false);

            if ((data[98] & 64) > 0)
            {
                UpdateAnimation(ani, "Heater2", true);
            }
            else UpdateAnimation(ani, "Heater2", false);

            // Pipe1 and Pipe2 animate together whenever any of bits 4, 8 or 16 (coolant main pump,
            // coolant sub pump, air blow) is set. For 0x05 the pipes run because bit 4 is set.
            if ((((data[98] & 4) > 0) | ((data[98] & 8) > 0)) | ((data[98] & 16) > 0))
            {
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else 
            {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            // The inlet reading is kept in temper1 for the trend graph and shown with one decimal
            // place, for example -123 as -12.3℃.
            tmp[0] = data[102]; tmp[1] = data[101]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1; temper1 = temper;
            str = string.Format("{0:F1}", temper) + "℃";
            UpdateTextBlock(inTemper, str);

            tmp[0] = data[104]; tmp[1] = data[103]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1; temper2 = temper;
            str = string.Format("{0:F1}", temper) + "℃";
            UpdateTextBlock(outTemper, str);

            // Bit 1 of data[108] drives the remote LED through the warning-style setter.
            SetLEDForWarning(data[108], 1, imgSystemRemote);

            // Minimum speed and fan proportion are unscaled unsigned words shown as percentages.
            tmp[0] = data[110]; tmp[1] = data[109]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + "%";
            UpdateTextBlock(txtSetupMinSpeed, str);
            
            tmp[0] = data[112]; tmp[1] = data[111]; int16 = BitConverter.ToInt16(tmp, 0);
            temper = (double)int16 * 0.1;
            str = string.Format("{0:F1}", temper) + "℃";
            UpdateTextBlock(txtSetupOperatingDev, str);
             
            tmp[0] = data[114]; tmp[1] = data[113]; uint16 = BitConverter.ToUInt16(tmp, 0);
            str = uint16 + "%";
            UpdateTextBlock(txtFanProportion, str);


            // The AO-type word maps 0 to 3 onto the same four labels that btnSetupAOtype_Click
            // offers.
            tmp[0] = data[116]; tmp[1] = data[115]; uint16 = BitConverter.ToUInt16(tmp, 0);
            if (uint16 == 0) { str = Res2Str("unused"); }
            else if (uint16 == 1) { str = Res2Str("air_blow"); }
            else if (uint16 == 2) { str = Res2Str("cooling"); }
            else if (uint16 == 3) { str = Res2Str("heating"); }
            UpdateTextBlock(txtSetupAOType, str);

            // Runs last, after both temperatures have been decoded, and only queues the graph
            // update.
            UpdateRealtimeGraph(temper1, temper2);
        }

        /// <summary>
        /// BeginInvoke queues the update asynchronously on the plotter's dispatcher. The
        /// collections feed a chart, so they are changed only on that thread, while UpdateUI may
        /// run on another.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Appends one point per series stamped with the current time, after dropping points older
        /// than the configured graph width. Any exception is logged and swallowed, so a failed
        /// update leaves the graph as it was.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;

            try
            {
                // Points are in time order, so removal from the front stops at the first point
                // still inside the window. RealtimeGraphWidth is multiplied by 60 against
                // TotalSeconds. Example: a width of 10 keeps the last 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // If the clock has not moved past the newest inlet point, the method returns
                // before adding to either series. This avoids duplicate or backward X values and
                // keeps both series the same length.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Failures are written to the log with the message and stack trace, and nothing is
                // rethrown to the dispatcher.
                Util.Logging.PrintLog(string.Format("DV_CoolingTowerV101::UpdateRealtimeGraphCall() : {0}\n{1}", ex.Message, ex.StackTrace));
            }
        }


        /// <summary>
        /// Runs the change directly when already on the panel's UI thread, and otherwise queues it
        /// on the panel's dispatcher, so UpdateUI can call it from any thread.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if (bdParameterPanel.CheckAccess())
            {
                ShowbdParameterPanelCall(bShow);
            }
            else bdParameterPanel.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowbdParameterPanelCall), bShow);
        }

        private void ShowbdParameterPanelCall(bool bShow)
        {
            if (bShow)
                bdParameterPanel.Visibility = Visibility.Visible;
            else
                bdParameterPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Each setup code here is 200 plus n, where UpdateUI reads that field from data[3+2n] and
        /// data[4+2n]. Example: 201 gives n=1, which is data[5..6], the cooling tolerance. The
        /// factor 10 matches the 0.1 display scale used for temperatures, and the last two
        /// arguments are the accepted limits.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The heating tolerance allows 0 as a special value labeled "unused". The final
            // argument tests recent_data[2], the index that lines up with the data[7..8] word
            // UpdateUI decodes for this field, to tell whether the current setting is 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 202, 10, Range2Str("0~9.9", "℃"), 0, 9.9, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delay settings use a factor of 1, so the entered seconds are whole numbers from 0 to
            // 250.
            SetupControllerValue(sender, Res2Str("sec"), 203, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 204, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // The air-blow delay, like the heating tolerance, treats 0 as "unused" and checks
            // recent_data[5] for the current zero state.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

       
        /// <summary>
        /// Offers the four AO-type codes that UpdateUI decodes from data[115..116]. The code 256
        /// and index 56 follow the same 200+n numbering.
        /// </summary>
        private void btnSetupAOtype_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("air_blow"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("heating"));

            SetupControllerListValue(Res2Str("ao_type"), controller.recent_data[56], 256, true, items);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("inlet_temper_sensor"));
            items.Add(1, Res2Str("outlet_temper_sensor"));

            // Values 0 and 1 match the control-sensor labels UpdateUI shows for the data[17..18]
            // word.
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[7], 207, true, items);
        }

        private void btnSetupControlPemp_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("brine"));
            items.Add(1, Res2Str("cold_water"));

            SetupControllerListValue(Res2Str("control_pump"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupBMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 212, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupBSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 213, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupCMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 214, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupCSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 215, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupAirBlowWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 216, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHeaterOverWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 217, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupWatercourseWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 218, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupRemoteStopSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 219, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupInSensorUse_Click(object sender, RoutedEventArgs e)
        {
            // When the inlet sensor is the control sensor (bControlTemper true), only "used" is
            // offered, so the inlet sensor can't be switched off. Otherwise both choices are
            // offered.
            if (this.bControlTemper)
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(sender, controller.recent_data[20], 220, true, items);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(sender, controller.recent_data[20], 220, true, items);
            }
        }

        private void btnSetupOutSensorUse_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the inlet handler. When the outlet sensor is the control sensor
            // (bControlTemper false), the outlet sensor can only be set to "used".
            if (!this.bControlTemper)
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
            }
            else
            {
                XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
            }
        }

        /// <summary>
        /// Sensor corrections accept signed values from -9.9 to 9.9℃ at the 0.1 scale, matching the
        /// signed decoding of data[47..50] in UpdateUI.
        /// </summary>
        private void btnSetupInSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 222, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 223, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMinSpeed_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 253, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupOperatingDev_Click(object sender, RoutedEventArgs e)
        {
            // The operating deviation is set at the 0.1 scale, so 20.0℃ corresponds to a stored
            // 200.
            SetupControllerValue(sender, "℃", 254, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read the current power word from, so
            // an error box is shown and nothing is sent.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends a power change under code 238, passing the current word at index 38, which is
            // the same numbering that puts the power flags at data[80].
            SetupChangePowerValue(238, (ushort)controller.recent_data[38], 1);
        }

        /// <summary>
        /// Returns the view to an idle look: animation stopped, the power button and every LED set
        /// from a zero value, and every decoded text block cleared. bControlTemper is left
        /// unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemCold);
            SetLEDForSystem(0, 0, imgSystemHeat);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForWarning(0, 0, imgWarnBrineMainPump);
            SetLEDForWarning(0, 0, imgWarnBrineSubPump);
            SetLEDForWarning(0, 0, imgWarnCoolantMainPump);
            SetLEDForWarning(0, 0, imgWarnCoolantSubPump);
            SetLEDForWarning(0, 0, imgWarnAirBlow);
            SetLEDForWarning(0, 0, imgWarnHeatOver);
            SetLEDForWarning(0, 0, imgWarnWatercourse);
            SetLEDForWarning(0, 0, imgWarnInTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOutTemperSensor);
            SetLEDForSystem(0, 0, imgOutputBrineMainPump);
            SetLEDForSystem(0, 0, imgOutputBrineSubPump);
            SetLEDForSystem(0, 0, imgOutputCoolantMainPump);
            SetLEDForSystem(0, 0, imgOutputCoolantSubPump);
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputFreezeHeater);
            SetLEDForSystem(0, 0, imgOutputSynthesisWarn);

            UpdateTextBlock(inTemper, "");
            UpdateTextBlock(outTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlPemp, "");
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
    }
}
