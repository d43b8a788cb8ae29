/*
 * Shows the live state of a dual-compressor cooling controller and lets the user change its
 * settings. UpdateUI decodes one status frame into setpoint texts, system and warning LEDs,
 * animation states and the current temperature, then queues that temperature for the realtime
 * graph. Each 16-bit value sits in a register k whose high byte is data[3+2k] and low byte
 * data[4+2k]. The setup click handlers write register k through address 200+k and read its current
 * value from controller.recent_data[k]. InitializeUI returns the same controls to blank, all-off
 * values.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Facilities;
using XProtocol.SetupWindows;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    public partial class DV_UCDualTypeV10 : BaseDetailView
    {
        /// <summary>
        /// Builds the view without a controller; Init still runs, so the graph and sensor-row
        /// layout get set up the same way as in the other constructor.
        /// </summary>
        public DV_UCDualTypeV10()
        {
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller must be assigned before Init runs, because Init reads
        /// controller.ProtocolKey to decide whether the sensor setup row is shown.
        /// </summary>
        public DV_UCDualTypeV10(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Adds one orange line series, width 2, bound to rtgraph_col1, so every later Add or
        /// RemoveAt on that collection redraws the plot.
        /// </summary>
        public void Init()
        {
            Color[] colors = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Only the one protocol key compared here has the sensor-type setting, so for every
            // other key its grid row is collapsed to zero pixels; UpdateUI runs the same key test
            // before it fills txtSetupSensor.
            if (controller.ProtocolKey != "UCDDC201DUALV140001")
            {
                SetRowDefinitionHeight(rdSetupSensor, 0, GridUnitType.Pixel);
            }
        }

        /// <summary>
        /// Holds the temperature points shown on the graph, oldest first; UpdateRealtimeGraphCall
        /// appends to it and trims it, always on the plotter's dispatcher thread.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// The X value is the item's timestamp converted by dateAxis, so points line up with the
        /// date axis; the Y value is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// The frame must reach at least index 76 for every controller and index 78 for the sensor
        /// protocol key; null, empty or controller-less calls return before any control changes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Copying the low byte first and the high byte second lets BitConverter, on a
            // little-endian machine, read the pair as big-endian: data[3]=0xFF, data[4]=0x9C gives
            // 0xFF9C = -100, shown as -10.0℃.
            byte[] tmpBuffer = new byte[2];

            tmpBuffer[0] = data[4];
            tmpBuffer[1] = data[3];
            short tmpShort = BitConverter.ToInt16(tmpBuffer, 0);
            ushort tmpUShort;
            double tmpValue = tmpShort * 0.1;
            string valueString = tmpValue.ToString() + "℃";
            UpdateTextBlock(setupTemper, valueString);
            UpdateTextBlock(txtSetupTemper, valueString);

            // Single-byte values use only the low byte of their register, here register 1, scaled
            // by 0.1: a raw 25 is shown as 2.5℃.
            tmpValue = data[6] * 0.1;
            valueString = tmpValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, valueString);

            // A zero defrost cycle shows a fixed literal text in place of an hour count.
            UpdateTextBlock(txtSetupDefrostCycle, data[8] == 0 ? "사용안함" : (data[8].ToString() + "시간"));
            valueString = data[10].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, valueString);

            // Casting to sbyte makes this tolerance signed: 0xFB becomes -5, shown as -0.5℃.
            sbyte tmpUSByte = (sbyte)data[12];
            tmpValue = tmpUSByte * 0.1;
            valueString = tmpValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, valueString);

            // Low and high temperature limits are read unsigned, so they cannot go below zero; a
            // raw 0 means the limit is off and the "unused" text is shown.
            tmpBuffer[0] = data[16];
            tmpBuffer[1] = data[15];
            tmpUShort = BitConverter.ToUInt16(tmpBuffer, 0);
            tmpValue = tmpUShort * 0.1;
            if (tmpValue == 0) valueString = Res2Str("unused");
            else valueString = tmpValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, valueString);

            tmpBuffer[0] = data[18];
            tmpBuffer[1] = data[17];
            tmpUShort = BitConverter.ToUInt16(tmpBuffer, 0);
            tmpValue = tmpUShort * 0.1;
            if (tmpValue == 0) valueString = Res2Str("unused");
            else valueString = tmpValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper, valueString);
            UpdateTextBlock(txtSetupNo1Run, data[20] == 0 ? Res2Str("stop") : Res2Str("run"));
            UpdateTextBlock(txtSetupNo2Run, data[22] == 0 ? Res2Str("stop") : Res2Str("run"));

            // Only the raw values 0, 1 and 2 have a named defrost type; any other value shows
            // "Unknown".
            switch (data[24])
            {
                case 0:
                    valueString = Res2Str("natural");
                    break;
                case 1:
                    valueString = Res2Str("heater");
                    break;
                case 2:
                    valueString = Res2Str("runtime");
                    break;
                default:
                    valueString = "Unknown";
                    break;
            }
            UpdateTextBlock(txtSetupDefrostType, valueString);
            UpdateTextBlock(txtSetupAirBlowDelay, data[28] == 0 ? "사용안함" : (data[28].ToString() + Res2Str("used")));
            UpdateTextBlock(txtSetupAirBlowType, data[30] == 0 ? Res2Str("manual") : Res2Str("auto"));
            UpdateTextBlock(txtSetupPumpDown, data[32] == 0 ? "LP" : data[32].ToString() + Res2Str("used"));

            // The cooling delay is a whole number of seconds with no scaling; zero shows the
            // "unused" text.
            tmpBuffer[0] = data[34];
            tmpBuffer[1] = data[33];
            tmpUShort = BitConverter.ToUInt16(tmpBuffer, 0);
            valueString = tmpUShort.ToString() + Res2Str("sec");
            if (tmpUShort == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, valueString);

            // The zero test runs on the raw byte before scaling, so a raw 1 is the smallest shown
            // value, 0.1℃.
            if (data[40] == 0) valueString = Res2Str("unused");
            else
            {
                tmpValue = data[40] * 0.1;
                valueString = tmpValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, valueString);

            if (data[42] == 0) valueString = Res2Str("unused");
            else valueString = data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, valueString);

            if (data[44] == 0) valueString = Res2Str("unused");
            else valueString = data[44].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, valueString);

            if (data[56] == 0) valueString = Res2Str("unused");
            else valueString = data[56].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupInterCompDelay, valueString);
            UpdateTextBlock(txtSetupHeatingRun, data[58] == 0 ? "사용안함" : Res2Str("used"));

            // data[60] is the low byte of register 28, the run-state register: bit 0x01 drives the
            // power button image and bit 0x02 the forced-defrost image.
            SetImagePowerButton(imgPower, data[60], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[60], 2);

            // The masks are single bits of register 28, so several outputs can be shown on at
            // once; data[59] is the register's high byte.
            SetLEDForSystem(data[60], 2, imgSystemDefrost);
            SetLEDForSystem(data[60], 4, imgSystemSol2);
            SetLEDForSystem(data[60], 8, imgSystemComp1);
            SetLEDForSystem(data[60], 16, imgSystemComp2);
            SetLEDForSystem(data[60], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[60], 64, imgSystemHeater);

            SetLEDForSystem(data[59], 1, imgSystemDefrostHeater1);
            SetLEDForSystem(data[59], 2, imgSystemFan1);
            SetLEDForSystem(data[59], 16, imgSystemSol1);
            SetLEDForSystem(data[59], 32, imgSystemFan2);
            SetLEDForSystem(data[59], 128, imgSystemDefrostHeater2);

            // The remote-stop LED depends on bit 0x80 of both data[50] and data[70]; how the two
            // bits combine is decided inside SetLEDForRemoteStop4.
            SetLEDForRemoteStop4(data[50], 128, data[70], 128, imgSystemRemoteStop);

            // The defrost animation runs when any defrost-related output bit is set: the 0x02,
            // 0x20 and 0x40 bits in data[60] or the 0x01 and 0x80 bits in data[59], the same bits
            // that light the defrost LEDs.
            if ((data[60] & 0x02) > 0 || (data[60] & 0x20) > 0 || (data[60] & 0x40) > 0 ||
                (data[59] & 0x01) > 0 || (data[59] & 0x80) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            if ((data[59] & 0x10) > 0) UpdateAnimation(ani, "SolenoidValve1", true);
            else UpdateAnimation(ani, "SolenoidValve1", false);
            if ((data[60] & 0x04) > 0) UpdateAnimation(ani, "SolenoidValve2", true);
            else UpdateAnimation(ani, "SolenoidValve2", false);

            // Each compressor bit drives both its compressor and its condenser animation, so the
            // two always switch together.
            if ((data[60] & 0x08) > 0) { UpdateAnimation(ani, "Compressor1", true); UpdateAnimation(ani, "Condensor1", true); }
            else { UpdateAnimation(ani, "Compressor1", false); UpdateAnimation(ani, "Condensor1", false); }

            if ((data[60] & 0x10) > 0) { UpdateAnimation(ani, "Compressor2", true); UpdateAnimation(ani, "Condensor2", true); }
            else { UpdateAnimation(ani, "Compressor2", false); UpdateAnimation(ani, "Condensor2", false); }

            // Each pipe animates when either its solenoid valve or its compressor is on: Pipe1
            // follows Sol1 (0x10 in data[59]) or Comp1 (0x08 in data[60]), and Pipe2 follows Sol2
            // (0x04) or Comp2 (0x10).
            if ((data[59 ] & 0x10) > 0 || (data[60] & 0x08) > 0) UpdateAnimation(ani, "Pipe1", true);
            else UpdateAnimation(ani, "Pipe1", false);
            if ((data[60] & 0x04) > 0 || (data[60] & 0x10) > 0) UpdateAnimation(ani, "Pipe2", true);
            else UpdateAnimation(ani, "Pipe2", false);

            // The evaporator animates when either fan bit in data[59] is set.
            if ((data[59] & 0x02) > 0 || (data[59] & 0x20) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // Warning LEDs come from register 30: data[62] is its low byte and data[61] its high
            // byte, one warning per bit.
            SetLEDForWarning(data[62], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[62], 2, imgWarnFan1);
            SetLEDForWarning(data[62], 4, imgWarnComp1);
            SetLEDForWarning(data[62], 8, imgWarnComp2);
            SetLEDForWarning(data[62], 16, imgWarnLP1);
            SetLEDForWarning(data[62], 32, imgWarnLP2);
            SetLEDForWarning(data[62], 64, imgWarnDefrostHeater);
            SetLEDForWarning(data[62], 128, imgWarnLowTemper);
            SetLEDForWarning(data[61], 1, imgWarnHiTemper);
            SetLEDForWarning(data[61], 2, imgWarnHeaterOTC);
            SetLEDForWarning(data[61], 4, imgWarnReverse);
            SetLEDForWarning(data[61], 8, imgWarnDefrostSensor);
            SetLEDForWarning(data[61], 16, imgWarnLP1Unstable);
            SetLEDForWarning(data[61], 32, imgWarnLP2Unstable);
            SetLEDForWarning(data[61], 64, imgWarnFan2);
            SetLEDForWarning(data[61], 128, imgWarnOverCooling);

            // The current temperature uses the same signed big-endian decoding as the setpoint;
            // the scaled value goes both to the text, fixed to one decimal, and to the graph.
            tmpBuffer[0] = data[64];
            tmpBuffer[1] = data[63];
            tmpShort = BitConverter.ToInt16(tmpBuffer, 0);
            tmpValue = tmpShort * 0.1;
            double graphValue = tmpValue;
            valueString = string.Format("{0:F1}℃", tmpValue);
            UpdateTextBlock(curTemper, valueString);

            // While the defrost bit is set, data[76] gives the remaining defrost minutes;
            // otherwise data[72] and data[74] give the hours and minutes until the next defrost.
            // Zero values clear the text.
            if ((data[60] & 0x02) > 0)
            {
                if (data[76] != 0) UpdateTextBlock(txtDefrostingTime, string.Format("제상동작 {0}분 남음", data[76]));
                else UpdateTextBlock(txtDefrostingTime, "");
            }
            else
            {
                if ((data[72] != 0) || (data[74] != 0)) UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시 {1}분 남음", data[72], data[74]));
                else UpdateTextBlock(txtDefrostingTime, "");
            }

            if (controller.ProtocolKey == "UCDDC201DUALV140001")
            {
                if ((data[60] & 0x02) > 0)
                {
                    if (data[76] != 0) UpdateTextBlock(txtDefrostingTime, string.Format("제상동작 {0}분 남음", data[76]));
                    else UpdateTextBlock(txtDefrostingTime, "");
                }
                else
                {
                    if ((data[72] != 0) || (data[74] != 0)) UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시 {1}분 남음", data[72], data[74]));
                    else UpdateTextBlock(txtDefrostingTime, "");
                }

                // The sensor type is named only for the raw values 0 and 1.
                if (data[78] == 0) valueString = "NTC";
                else if (data[78] == 1) valueString = "PT";
                UpdateTextBlock(txtSetupSensor, valueString);
            }
            
            // The graph is updated last, after all text and LED updates for the frame.
            UpdateRealtimeGraph(graphValue);
        }

        /// <summary>
        /// 실시간 값에 대한 그래프를 업데이트한다.
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the graph update on the plotter's dispatcher and returns at once,
            // so rtgraph_col1, which is bound to the chart, is only changed on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Drops old points from the front, then appends a new point only if the clock has moved
        /// past the last point's time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;

            try
            {
                RealtimeGraphItem tmp;

                // Points are removed from the front while they are older than RealtimeGraphWidth
                // minutes: with a width of 10, anything older than 600 seconds is dropped. The
                // loop stops at the first point still inside the window, which works because
                // points are added in time order.
                while (true)
                {
                    if (rtgraph_col1.Count <= 0) break;
                    tmp = rtgraph_col1[0];
                    if ((DateTime.Now - tmp.Date).TotalSeconds <= (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        break;
                    rtgraph_col1.RemoveAt(0);
                }

                if (rtgraph_col1.Count > 0)
                {
                    tmp = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A timestamp equal to or earlier than the last point is rejected, which keeps
                    // the X values strictly increasing.
                    if (now <= tmp.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDualTypeV10::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Address 200 is register 0, the value decoded from data[3..4]; the factor 10 matches
            // the 0.1 scale used when that value is displayed.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45.0~80.0℃", -45.0, 80.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The last argument tells the dialog whether register 2 currently holds 0, the value
            // that UpdateUI shows as a special text instead of a number.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, "범위:1~24시간", 1, 24, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, "범위:0~59분", 0, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The sensor tolerance may be negative, matching the signed single-byte decoding in
            // UpdateUI, so it goes through ParameterSetupControllerValue with a range of -5.0 to
            // 5.0.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", 204, 10, "범위:-5.0~5.0℃", -5.0, 5.0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 6 is the low-temperature limit decoded from data[15..16]; 0 there means
            // "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 206, 10, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 207, 10, "범위:0.1~80.0℃", 0.1, 80.0,
                true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("stop"));
            item.Add(1, Res2Str("run"));
            // Register 8 holds run (1) or stop (0) for the first cooling unit, the same flag
            // UpdateUI reads from data[20].
            SetupControllerListValue("냉방1호기", controller.recent_data[8], 208, false, item);
        }

        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("stop"));
            item.Add(1, Res2Str("run"));
            SetupControllerListValue("냉방2호기", controller.recent_data[9], 209, false, item);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("natural"));
            item.Add(1, Res2Str("heater"));
            item.Add(2, Res2Str("runtime"));
            // The three list entries match the raw values 0, 1 and 2 that UpdateUI maps to defrost
            // type names.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[10], 210, true, item);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("hours"), 212, 1, "범위:1~240초", 1, 240, false, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("manual"));
            item.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[13], 213, true, item);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // For pump-down, 0 is shown as "LP" rather than "unused", matching the text UpdateUI
            // puts in txtSetupPumpDown for a raw 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1, "범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[14] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 215, 1, "범위:1~360초", 1, 360, false, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Register 18 is the heating tolerance, stored in tenths of a degree; 0 means
            // "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 218, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"),
                controller.recent_data[18] == 0);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("minute"), 220, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupInterCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 26 is the delay between compressors, read from data[56] by UpdateUI.
            SetupControllerValue_SingleMatchedValue("콤프간 지연", txtSetupInterCompDelay.Text, Res2Str("sec"), 226, 1, "범위:1~99초", 1, 99, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, "NTC");
            item.Add(1, "PT");
            // Register 37 holds the sensor type read from data[78]; its row is visible only for
            // the protocol key checked in Init.
            SetupControllerListValue("센서설정", controller.recent_data[37], 237, true, item);
        }

        private void btnSetupHeatingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            // Register 27 turns heating operation on (1) or off (0), the flag UpdateUI reads from
            // data[58].
            SetupControllerListValue("난방운전", controller.recent_data[27], 227, true, item);
        }

        /// <summary>
        /// Power and forced defrost both write register 28 (address 228) starting from its current
        /// value; they differ only in the bit they change, 1 for power and 2 for defrost, the same
        /// bits read from data[60] for the button images.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(228, (ushort)controller.recent_data[28], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(228, (ushort)controller.recent_data[28], 2);
        }

        /// <summary>
        /// Passing zero as both value and mask turns every LED off whatever its bit; the texts are
        /// cleared and both buttons are reset, so the view shows no stale state between
        /// connections.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol2);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater1);
            SetLEDForSystem(0, 0, imgSystemFan1);
            SetLEDForSystem(0, 0, imgSystemSol1);
            SetLEDForSystem(0, 0, imgSystemFan2);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater2);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnFan1);
            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnLP1);
            SetLEDForWarning(0, 0, imgWarnLP2);
            SetLEDForWarning(0, 0, imgWarnDefrostHeater);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHiTemper);
            SetLEDForWarning(0, 0, imgWarnHeaterOTC);
            SetLEDForWarning(0, 0, imgWarnReverse);
            SetLEDForWarning(0, 0, imgWarnDefrostSensor);
            SetLEDForWarning(0, 0, imgWarnLP1Unstable);
            SetLEDForWarning(0, 0, imgWarnLP2Unstable);
            SetLEDForWarning(0, 0, imgWarnFan2);
            SetLEDForWarning(0, 0, imgWarnOverCooling);

            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupNo1Run, "");
            UpdateTextBlock(txtSetupNo2Run, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupInterCompDelay, "");
            UpdateTextBlock(txtSetupHeatingRun, "");

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        /// <summary>
        /// Lets UpdateRealtimeGraph hand the value to the dispatcher, which then calls
        /// UpdateRealtimeGraphCall on the UI thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
    }
}
