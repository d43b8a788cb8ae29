/*
 * Decodes one controller's status frame into setup readings, status and warning LEDs, equipment
 * animations and the current temperature, and plots that temperature on a rolling real-time graph.
 * Init creates the graph's backing collection once. UpdateUI decodes each frame and passes the
 * temperature to UpdateRealtimeGraph, which posts the append to the plotter's dispatcher. Button
 * handlers open setup dialogs keyed by codes 200 to 215 and read the controller's current raw
 * values from recent_data at the index equal to the code minus 200. InitializeUI blanks every
 * text, LED, button and animation.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV11.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV11 : BaseDetailView
    {
        /// <summary>
        /// Backing points for the single temperature line, oldest first; UpdateRealtimeGraphCall
        /// appends at the end and trims from the front.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Does not assign controller, so UpdateUI returns without change until a controller is
        /// present.
        /// </summary>
        public DV_UC2CycleSepV11()
        {
            InitializeComponent();
            Init();
        }

        public DV_UC2CycleSepV11(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The controller name is shown even though the controller itself is assigned just
            // below.
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            // Init must follow InitializeComponent because it uses the realtimePlotter and
            // dateAxis elements created from the XAML.
            Init();
        }

        void Init()
        {
            // One colour per line graph; only the first entry is used because there is one line.
            Color[] colors = new Color[] {
                Color.FromRgb(0xff, 0xa1, 0x00), //yellow
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The data source wraps this same collection, so later Add and RemoveAt calls on
            // rtgraph_col1 change what the plot draws; the line is 2 units wide and its legend
            // text comes from the "temper" resource.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Maps each item to a point: X is its Date converted through dateAxis, Y is its Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);

            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }


        public override void UpdateUI(byte[] data)
        {
            // Only null or empty frames and a missing controller are turned away; the reads below
            // go up to data[38], so a frame must hold at least 39 bytes.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Each 16-bit field arrives high byte first at an odd index with the low byte after
            // it; copying them swapped gives BitConverter its low-byte-first order. Example:
            // data[3]=0xFF, data[4]=0x38 gives 0xFF38 = -200, shown as -20℃.
            Byte[] shortByte = new Byte[2];
            shortByte[0] = data[4];
            shortByte[1] = data[3];
            Int16 v = BitConverter.ToInt16(shortByte, 0);
            UInt16 uv;
            // Signed temperature fields are in tenths of a degree, so raw 235 becomes 23.5; the
            // setup temperature goes to two text blocks.
            double dv = v * 0.1;
            String ds = dv.ToString() + "℃";
            UpdateTextBlock(setupTemper, ds);
            UpdateTextBlock(txtSetupTemper, ds);

            shortByte[0] = data[6];
            shortByte[1] = data[5];
            v = BitConverter.ToInt16(shortByte, 0);
            dv = v * 0.1;
            ds = dv.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, ds);

            shortByte[0] = data[8];
            shortByte[1] = data[7];
            // Cycle, time, step and delay fields are unsigned counts shown without scaling.
            uv = BitConverter.ToUInt16(shortByte, 0);
            ds = uv.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, ds);

            shortByte[0] = data[10];
            shortByte[1] = data[9];
            uv = BitConverter.ToUInt16(shortByte, 0);
            ds = uv.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, ds);

            shortByte[0] = data[12];
            shortByte[1] = data[11];
            v = BitConverter.ToInt16(shortByte, 0);
            dv = v * 0.1;
            ds = dv.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorDev, ds);


            shortByte[0] = data[14];
            shortByte[1] = data[13];
            v = BitConverter.ToInt16(shortByte, 0);
            // A raw 19 is shown as "unused" rather than 1.9℃. The setup dialog for this field
            // passes 19 as its "unused" value and tests recent_data[5] against 19, so all three
            // must stay in step.
            if (v == 19) ds = Res2Str("unused");
            else
            {
                dv = v * 0.1;
                ds = dv.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, ds);


            shortByte[0] = data[16];
            shortByte[1] = data[15];
            v = BitConverter.ToInt16(shortByte, 0);
            // Same raw-19 "unused" rule as the low-temperature field, matched by the
            // recent_data[6] test in btnSetupHiTemper_Click.
            if (v == 19) ds = Res2Str("unused");
            else
            {
                dv = v * 0.1;
                ds = dv.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHiTemper, ds);



            shortByte[0] = data[18];
            shortByte[1] = data[17];
            uv = BitConverter.ToUInt16(shortByte, 0);
            ds = uv.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCoolingStep, ds);


            shortByte[0] = data[20];
            shortByte[1] = data[19];
            uv = BitConverter.ToUInt16(shortByte, 0);
            // Raw 0 and 1 are the two choices btnSetupDefrostType_Click offers.
            if (uv == 0) ds = Res2Str("natural");
            else if (uv == 1) ds = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, ds);

            shortByte[0] = data[22];
            shortByte[1] = data[21];
            uv = BitConverter.ToUInt16(shortByte, 0);
            // Raw 0 and 1 match the list btnSetupHeatingStep_Click offers, with 0 meaning unused.
            if (uv == 0) ds = Res2Str("unused");
            else if (uv == 1) ds = Res2Str("step1");
            UpdateTextBlock(txtSetupHeatingStep, ds);



            shortByte[0] = data[24];
            shortByte[1] = data[23];
            uv = BitConverter.ToUInt16(shortByte, 0);
            // The seconds text is built first, but raw 0 is shown as "unused", the value the
            // air-blow delay dialog offers for 0.
            ds = uv.ToString() + Res2Str("sec");
            if (uv == 0) UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAirBlowDelay, ds);

            shortByte[0] = data[26];
            shortByte[1] = data[25];
            uv = BitConverter.ToUInt16(shortByte, 0);
            if (uv == 0) ds = Res2Str("manual");
            else if (uv == 1) ds = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowType, ds);


            shortByte[0] = data[28];
            shortByte[1] = data[27];
            uv = BitConverter.ToUInt16(shortByte, 0);
            // Raw 0 is labelled "LP", the same label the pump-down dialog offers for raw 0.
            if (uv == 0) ds = "LP";
            else ds = uv.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, ds);


            shortByte[0] = data[30];
            shortByte[1] = data[29];
            uv = BitConverter.ToUInt16(shortByte, 0);
            if (uv == 0) ds = Res2Str("unused");
            else ds = uv.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSVDelay, ds);

            // data[33..34] is the system status word, low byte in data[34]: bit 0x01 is power and
            // 0x02 drives both the forced-defrost button and the defrost LED.
            SetImagePowerButton(imgPower, data[34], 0x01);
            SetImageDefrostButton(imgForcedDefrosting, data[34], 0x02);

            SetLEDForSystem(data[34], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[34], 0x04, imgSystemSol1);
            SetLEDForSystem(data[34], 0x08, imgSystemComp1);
            SetLEDForSystem(data[34], 0x10, imgSystemSol2);
            SetLEDForSystem(data[34], 0x20, imgSystemComp2);
            SetLEDForSystem(data[34], 0x40, imgSystemFan);
            SetLEDForSystem(data[34], 0x80, imgSystemDefrostHeater);

            // The high byte data[33] carries the three heater bits.
            SetLEDForSystem(data[33], 0x01, imgSystemRoomHeater);
            SetLEDForSystem(data[33], 0x02, imgSystemHeater1);
            SetLEDForSystem(data[33], 0x04, imgSystemHeater2);


            // The defrost animation runs if any of five bits is set: data[34] 0x02 or 0x80, or
            // data[33] 0x01, 0x02 or 0x04. Example: data[33]=0x04 alone still turns it on.
            if (((data[34] & 0x02) > 0) ||
                ((data[34] & 0x80) > 0) ||
                ((data[33] & 0x01) > 0) ||
                ((data[33] & 0x02) > 0) ||
                ((data[33] & 0x04) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[34] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[34] & 0x10) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // One compressor bit drives both its compressor and condenser animations; circuit 2
            // below uses bit 0x20 the same way.
            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[34] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // A pipe animates when its circuit's solenoid valve or compressor is on: Pipe1 for
            // 0x04 or 0x08, Pipe2 for 0x10 or 0x20.
            if (((data[34] & 0x04) > 0) || ((data[34] & 0x08) > 0))
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if (((data[34] & 0x10) > 0) || ((data[34] & 0x20) > 0))
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            if ((data[34] & 0x40) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);


            // The warning word is data[35..36], low byte in data[36]; ten bits map to warning
            // LEDs.
            SetLEDForWarning(data[36], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[36], 0x02, imgWarnFan);
            SetLEDForWarning(data[36], 0x04, imgWarnComp1);
            SetLEDForWarning(data[36], 0x08, imgWarnComp2);
            SetLEDForWarning(data[36], 0x10, imgWarnLP1);
            SetLEDForWarning(data[36], 0x20, imgWarnLP2);
            SetLEDForWarning(data[36], 0x40, imgWarnDefrostHeater);
            SetLEDForWarning(data[36], 0x80, imgWarnLowTemper);

            SetLEDForWarning(data[35], 0x01, imgWarnHiTemper);
            SetLEDForWarning(data[35], 0x02, imgWarnHeaterOTC);

            // Current temperature is the pair at 37 and 38, formatted with exactly one decimal,
            // unlike the setup fields, which use the default ToString.
            shortByte[0] = data[38];
            shortByte[1] = data[37];
            v = BitConverter.ToInt16(shortByte, 0);
            dv = v * 0.1;
            double rtTemper = dv;
            ds = String.Format("{0:F1}℃", dv);
            UpdateTextBlock(curTemper, ds);

            // The unrounded value goes to the graph; only the text is formatted.
            UpdateRealtimeGraph(rtTemper);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// BeginInvoke posts the append to the plotter's Dispatcher and returns at once, so every
        /// change to rtgraph_col1 after Init runs on the thread that owns the plot.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The point's timestamp is taken when the dispatcher runs the call, not when the frame
            // was decoded.
            DateTime curdt = DateTime.Now;

            try
            {
                // Removes points from the front while the oldest is more than RealtimeGraphWidth
                // minutes old. Example: a width of 10 gives 600 seconds, so a point 601 seconds
                // old is removed. Because points are appended in time order, the loop stops at the
                // first point that is young enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem it = rtgraph_col1[0];
                        if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else
                    {
                        break;
                    }
                }

                // A timestamp not later than the last point's is dropped, keeping X values
                // strictly increasing even when two calls land on the same clock reading.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curdt <= last.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = curdt, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so that sample is simply not plotted.
                Util.Logging.PrintLog("DV_UC2CycleSepV11::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }


        #region Setup
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Arguments are title, current text, unit, setup code 200, a factor of 10 paired with
            // the tenths decoding in UpdateUI, the range hint, and the bounds -45 to 80.
            // Whole-unit fields pass 1 instead.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45~80℃", -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, "범위:0~24시간", 0, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, "범위:0~59분", 0, 59);
        }

        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            // Only this handler goes through ParameterSetupControllerValue rather than
            // SetupControllerValue.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorDev.Text, "℃", 204, 10, "범위:0~9.9℃", 0, 9.9);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments give an "unused" choice sent as raw 19 (1.9℃). The last argument
            // reports whether the controller's current raw value already equals 19.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 205, 10, "범위:2.0~80.0℃", 2, 80, true, 19, Res2Str("unused"), controller.recent_data[5] == 19);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Same setup as the low temperature, but with code 206, and the current raw value is
            // read from recent_data[6].
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, "범위:2.0~80.0℃", 2, 80, true, 19, Res2Str("unused"), controller.recent_data[6] == 19);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Each list dialog gets the current raw value from recent_data at the code minus 200
            // (207 reads index 7). Cooling step offers only values 1 and 2, so it has no raw 0.
            SetupWindows.ListValueItems itemlist = new SetupWindows.ListValueItems();
            itemlist.Add(1, Res2Str("step1"));
            itemlist.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[7], 207, true, itemlist);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems itemlist = new SetupWindows.ListValueItems();
            itemlist.Add(0, Res2Str("natural"));
            itemlist.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, itemlist);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems itemlist = new SetupWindows.ListValueItems();
            itemlist.Add(0, Res2Str("unused"));
            itemlist.Add(1, Res2Str("step1"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[9], 209, true, itemlist);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Raw 0 is the "unused" choice and lies outside the 1 to 240 range, so it can only be
            // chosen through the matched-value option.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 210, 1, "범위:1~240초", 1, 240, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems itemlist = new SetupWindows.ListValueItems();
            itemlist.Add(0, Res2Str("manual"));
            itemlist.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[11], 211, true, itemlist);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Raw 0 is offered as "LP", the label UpdateUI shows for it, outside the 1 to 250
            // second range.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1, "범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupSVDelay_Click(object sender, RoutedEventArgs e)
        {
            // Raw 0 means unused and lies outside the 1 to 360 second range.
            SetupControllerValue_SingleMatchedValue("전자변지연", txtSetupSVDelay.Text, Res2Str("sec"), 213, 1, "범위:1~360초", 1, 360, false, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }
        #endregion

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power and forced defrost both send code 215 with the current raw recent_data[15];
            // the last argument picks bit 1 for power or 2 for defrost, the same bits UpdateUI
            // reads from data[34].
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }

        /// <summary>
        /// Returns the view to a blank state: animations stop, and the points already in
        /// rtgraph_col1 stay in place.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // A zero byte with a zero mask leaves no bit set. The warning images are also reset
            // through SetLEDForSystem here.
            SetLEDForSystem(0, 0x00, imgSystemDefrost);
            SetLEDForSystem(0, 0x00, imgSystemSol1);
            SetLEDForSystem(0, 0x00, imgSystemComp1);
            SetLEDForSystem(0, 0x00, imgSystemSol2);
            SetLEDForSystem(0, 0x00, imgSystemComp2);
            SetLEDForSystem(0, 0x00, imgSystemFan);
            SetLEDForSystem(0, 0x00, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0x00, imgSystemHeater1);
            SetLEDForSystem(0, 0x00, imgSystemHeater2);
            SetLEDForSystem(0, 0x00, imgSystemRoomHeater);

            SetLEDForSystem(0, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0, 0x00, imgWarnFan);
            SetLEDForSystem(0, 0x00, imgWarnComp1);
            SetLEDForSystem(0, 0x00, imgWarnComp2);
            SetLEDForSystem(0, 0x00, imgWarnLP1);
            SetLEDForSystem(0, 0x00, imgWarnLP2);
            SetLEDForSystem(0, 0x00, imgWarnDefrostHeater);
            SetLEDForSystem(0, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0, 0x00, imgWarnHiTemper);
            SetLEDForSystem(0, 0x00, imgWarnHeaterOTC);

            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupSVDelay, "");
            UpdateTextBlock(txtSetupTemper, "");

            // Zero state and mask mean neither button's bit is set.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetImageDefrostButton(imgForcedDefrosting, 0x00, 0x00);
        }

    }

}
