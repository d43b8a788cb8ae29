/*
 * Turns a controller's binary status frame into a refrigeration detail panel, and lets the user
 * edit the controller's settings from the same panel. UpdateUI reads fixed byte offsets from the
 * frame and fills the setting text blocks, the system and warning LEDs and the parts of the
 * equipment animation. It then hands the current temperature to UpdateRealtimeGraph, which queues
 * it onto the plotter's dispatcher. There, UpdateRealtimeGraphCall drops points older than the
 * graph width and appends the new one to rtgraph_col1, the collection the plotted line reads. The
 * click handlers open edit dialogs for register numbers 200 to 215. Each handler that needs the
 * current raw value reads controller.recent_data at the register number minus 200. Init creates
 * rtgraph_col1, so it must run before any frame is decoded.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Facilities;
using XControls;
using Util;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301_ZALSALIA_V350.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301_ZALSALIA_V350 : BaseDetailView
    {
        /// <summary>
        /// This constructor assigns no controller, so UpdateUI returns without doing anything while
        /// controller is null, and the edit handlers that read controller.recent_data need one to
        /// be set.
        /// </summary>
        public DV_GARTEVEX3301_ZALSALIA_V350()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller is stored before Init runs, and controllerName is shown in
        /// txtDetailController.
        /// </summary>
        public DV_GARTEVEX3301_ZALSALIA_V350(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// These are the points of the single temperature line. The plotter reads them through the
        /// data source built in Init, and UpdateRealtimeGraphCall trims and appends them on the
        /// plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        
        /// <summary>
        /// Fires every second to blink txtRemoteStop. Init creates and wires it but does not start
        /// it, so the blinking only begins once Start is called on it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// The collection has to exist before AddLineGraph, because the data source wraps that
        /// exact instance.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;

            Color[] colors = { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // Adds one line, 2 pixels wide, in the single color, with its legend label taken from
            // the "temper" resource.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Each tick flips the visibility: a visible label is hidden and any other state is shown,
        /// so the label is on for one second and off for the next.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// X is the item's Date, converted through dateAxis so that points line up with the axis's
        /// time scale. Y is the raw Rate, which here is the temperature in degrees.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> xDs = new EnumerableDataSource<RealtimeGraphItem>(rates);

            xDs.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            xDs.SetYMapping(ci => ci.Rate);

            return xDs;
        }


        /// <summary>
        /// Beyond the null and empty checks, the frame must hold at least 39 bytes, because offsets
        /// up to 38 are read. Each 16-bit field is stored high byte first, at the lower offset.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            // This two-byte buffer is reused for every field. The higher offset goes into index 0,
            // so on a little-endian machine BitConverter reads the lower offset as the high byte.
            Byte[] temp = new byte[2];
            temp[0] = (Byte)(data[4]);
            temp[1] = (Byte)(data[3]);
            Int16 recv;

            // Example: data[3]=0x00 and data[4]=0xC8 give 200, which is 20.0℃. data[3]=0xFF and
            // data[4]=0x38 give -200, which is -20.0℃. The same value is shown on the main panel
            // and in the settings list.
            recv = BitConverter.ToInt16(temp, 0);
            double Setup_Temper = recv * 0.1;
            string str = Setup_Temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, str);
            UpdateTextBlock(txtSetupTemper, str);

            temp[0] = (Byte)(data[6]);
            temp[1] = (Byte)(data[5]);

            recv = BitConverter.ToInt16(temp, 0);
            double ToleranceTemper = recv * 0.1;
            str = ToleranceTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, str);


            temp[0] = (Byte)(data[8]);
            temp[1] = (Byte)(data[7]);

            UInt16 DefrostCycleTime;
            DefrostCycleTime = BitConverter.ToUInt16(temp, 0);
            // A cycle of 0 shows the "unused" text. Any other value shows the number of hours, so
            // 6 shows 6 followed by the hours text.
            if (DefrostCycleTime == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", DefrostCycleTime, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, str);

            temp[0] = (Byte)(data[10]);
            temp[1] = (Byte)(data[9]);
            // The variable is reused here for the defrost time in minutes. This field has no
            // "unused" case, so 0 shows as 0 minutes.
            DefrostCycleTime = BitConverter.ToUInt16(temp, 0);
            str = DefrostCycleTime.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, str);



            temp[0] = (Byte)(data[12]);
            temp[1] = (Byte)(data[11]);
            sbyte TemperTolerance;
            // The value is data[12] alone, read as a signed byte. For example, 0xFB is -5, which
            // shows -0.5℃, and the shown range is -12.8 to 12.7℃.
            TemperTolerance = (sbyte)(data[12]);
            double TemperTolerance2 = TemperTolerance * 0.1;
            str = TemperTolerance2.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, str);

            temp[0] = (Byte)(data[14]);
            temp[1] = (Byte)(data[13]);
            UInt16 LoTempAlarm;
            LoTempAlarm = BitConverter.ToUInt16(temp, 0);
            // Raw values 0 to 4 show "unused". 5 shows 0.5℃ and 300 shows 30.0℃. This matches the
            // edit dialog, where 4 is the raw value tied to "unused" and 0.5 is the minimum.
            if (LoTempAlarm > 4)
            {
                double LoTempAlarm2 = LoTempAlarm * 0.1;
                str = LoTempAlarm2.ToString() + "℃";
            }
            else
                str = Res2Str("unused");

            UpdateTextBlock(txtSetupLowTemper, str);

            temp[0] = (Byte)(data[16]);
            temp[1] = (Byte)(data[15]);
            UInt16 HighTemperAlarm;
            HighTemperAlarm = BitConverter.ToUInt16(temp, 0);
            if (HighTemperAlarm > 4)
            {
                double HighTemperAlarm2 = HighTemperAlarm * 0.1;
                str = HighTemperAlarm2.ToString() + "℃";
            }
            else
                str = Res2Str("unused");

            UpdateTextBlock(txtSetupHiTemper, str);

            temp[0] = (Byte)(data[20]);
            temp[1] = (Byte)(data[19]);
            UInt16 Setup_DefrostType;
            Setup_DefrostType = BitConverter.ToUInt16(temp, 0);
            // Only 0 means natural defrost. Every nonzero value shows as heater defrost.
            if (Setup_DefrostType == 0)
                str = Res2Str("natural");
            else
                str = Res2Str("heater");

            UpdateTextBlock(txtSetupDefrostType, str);

            temp[0] = (Byte)(data[22]);
            temp[1] = (Byte)(data[21]);
            UInt16 Setup_AirBlowingOnDefrost;
            Setup_AirBlowingOnDefrost = BitConverter.ToUInt16(temp, 0);
            // Any nonzero value shows as ON.
            if (Setup_AirBlowingOnDefrost == 0)
                str = "OFF";
            else
                str = "ON";

            UpdateTextBlock(txtSetupAirBlowingOnDefrost, str);

            temp[0] = (Byte)(data[24]);
            temp[1] = (Byte)(data[23]);
            UInt16 Setup_AirBlowAfterDefrosting;
            Setup_AirBlowAfterDefrosting = BitConverter.ToUInt16(temp, 0);
            // 0 shows "unused". Otherwise the delay is shown in seconds, unscaled.
            if (Setup_AirBlowAfterDefrosting == 0)
                str = Res2Str("unused");
            else
                str = Setup_AirBlowAfterDefrosting.ToString() + Res2Str("sec");

            UpdateTextBlock(txtetupAirBlowAfterDefrosting, str);

            temp[0] = (Byte)(data[26]);
            temp[1] = (Byte)(data[25]);
            UInt16 Setup_AirBlowControl_Cooling;
            Setup_AirBlowControl_Cooling = BitConverter.ToUInt16(temp, 0);
            // 0 shows "continued". Any nonzero value shows the "interlock2" text.
            if (Setup_AirBlowControl_Cooling == 0)
                str = Res2Str("continued");
            else
                str = Res2Str("interlock2");

            UpdateTextBlock(txtSetupAirBlowControl_Cooling, str);

            temp[0] = (Byte)(data[28]);
            temp[1] = (Byte)(data[27]);
            Int16 Setup_PumpDown;
            // This field is read as signed. 0 shows "LP", which matches the edit dialog tying raw
            // value 0 to "LP". Any other value is seconds.
            Setup_PumpDown = BitConverter.ToInt16(temp, 0);
            if (Setup_PumpDown == 0)
            {
                str = "LP";
            }
            else
            {
                str = Setup_PumpDown.ToString() + Res2Str("sec");
            }

            UpdateTextBlock(txtSetupPumpDown, str);

            // This field is read from bytes 31 and 32, skipping bytes 29 and 30. It uses the same
            // rule as the alarm temperatures: 4 or less shows "unused".
            temp[0] = (Byte)(data[32]);
            temp[1] = (Byte)(data[31]);
            UInt16 Setup_HeatingTolerance;
            Setup_HeatingTolerance = BitConverter.ToUInt16(temp, 0);
            if (Setup_HeatingTolerance > 4)
            {
                double Setup_HeatingTolerance2 = Setup_HeatingTolerance * 0.1;
                str = Setup_HeatingTolerance2.ToString() + "℃";
            }
            else
                str = Res2Str("unused");
            UpdateTextBlock(txtSetupHeatingTolerance, str);



            // data[34] is a bit field. Bit 0x01 drives the power button and bit 0x02 the
            // forced-defrost button, and bits 0x02 to 0x40 light the system LEDs.
            SetImagePowerButton(imgPower, data[34], 1);
            SetImageDefrostButton(imgForcedDefrost, data[34], 2);


            SetLEDForSystem(data[34], 2, imgSystemDefrost); // 제상
            SetLEDForSystem(data[34], 4, imgSystemSol); // SOL
            SetLEDForSystem(data[34], 8, imgSystemComp); // COMP.
            SetLEDForSystem(data[34], 16, imgSystemFan); // 팬
            SetLEDForSystem(data[34], 32, imgSystemDefrostHeater); // 제상히터
            SetLEDForSystem(data[34], 64, imgSystemRoomHeater); // 실내히터

            // The warning bits come from two bytes. data[36] carries the sensor, temperature and
            // overload alarms, and data[35] carries the pressure alarms.
            SetLEDForWarning(data[36], 1, imgWarnSensor); // 센서 경보
            SetLEDForWarning(data[36], 16, imgWarnLowTemper); // 저온 경보
            SetLEDForWarning(data[36], 32, imgWarnHiTemper); // 고온 경보
            SetLEDForWarning(data[36], 64, imgWarnComp); // 컴프레서 과부하
            SetLEDForWarning(data[36], 128, imgWarnFan); // 팬모터 과부하
            SetLEDForWarning(data[35], 16, imgWarnLP); // 저압 경보
            SetLEDForWarning(data[35], 32, imgWarnLock); // 고압 경보



            temp[0] = (Byte)(data[38]);
            temp[1] = (Byte)(data[37]);
            short rtemp;
            // The current temperature is signed and shown with one decimal, so -185 shows
            // "-18.5℃". The same value is passed on to the graph.
            rtemp = BitConverter.ToInt16(temp, 0);
            double nTemp = rtemp * 0.1;
            double rtlevel1 = nTemp;


            str = string.Format("{0:F1}℃", nTemp);
            UpdateTextBlock(txtCurTemperMainPanel, str);


            // The defrost animation runs while the defrost bit (0x02), the defrost heater bit
            // (0x20) or the room heater bit (0x40) is set. For example, data[34]=0x20 alone still
            // starts it.
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }

            if ((data[34] & 0x04) > 0) // 1:RUN
            {
                UpdateAnimation(ani, "SolenoidValve", true); // 전자밸브 OPEN
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve", false); // 전자밸브 CLOSE
            }


            // The compressor and the condenser share bit 0x08, so they always start and stop
            // together.
            if ((data[34] & 0x08) > 0) // 1:RUN
            {
                UpdateAnimation(ani, "Compressor", true); // 압축기 ON
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false); // 압축기 OFF
                UpdateAnimation(ani, "Condensor", false);
            }


            if ((data[34] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true); // 증발기 FAN ON
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false); // 증발기 FAN OFF
            }


            // The pipe animation runs while the solenoid bit (0x04) or the compressor bit (0x08)
            // is set.
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
            }

            // The point is added later on the plotter's dispatcher, so UpdateUI returns before the
            // graph changes.
            UpdateRealtimeGraph(rtlevel1);
        }
        delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call without waiting. This makes every change to rtgraph_col1
            // happen on the plotter's thread, whichever thread calls UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// The timestamp is taken once at entry, while the age check below reads the clock again on
        /// every pass.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // Only the oldest point is checked each pass, so the trimming relies on points
                // being appended in time order. With a width of 10, points older than 600 seconds
                // are removed from the front until a newer one is found.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem ritem = rtgraph_col1[0];
                        if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lrt = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point whose time is not later than the last one's is dropped, so X values
                    // keep rising even after quick repeated calls or a clock step back.
                    if (dt <= lrt.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed update skips one point and does not
                // stop later updates.
                Logging.PrintLog("DV_GARTEVEX3301_ZALSALIA_V350::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Setup value

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are: label, current text, unit, register 200, scale 10, range prompt,
            // minimum and maximum. The scale of 10 pairs with the ×0.1 decoding of this field in
            // UpdateUI.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, string.Format("{0}:-45~45{1}", Res2Str("range"), "℃"), -45, 45);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.1~5.0{1}", Res2Str("range"), "℃"), 0.1, 5.0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)202, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)203, 1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Sensor deviation goes through the parameter variant of the dialog, with a signed
            // range of -5 to 5℃ and scale 10.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", (ushort)204, 10, string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The trailing arguments tie raw value 4 to the "unused" text. The last argument tells
            // the dialog whether recent_data[5] currently holds that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)205, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30, true, 4, Res2Str("unused"), controller.recent_data[5] == 4);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", (ushort)206, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30, true, 4, Res2Str("unused"), controller.recent_data[6] == 4);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems dtitem_menu = new SetupWindows.ListValueItems();
            dtitem_menu.Add((byte)0, Res2Str("natural"));
            dtitem_menu.Add((byte)1, Res2Str("heater"));

            // This offers a choice of raw 0 (natural) or 1 (heater), starting from the current
            // value at recent_data[8].
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], (ushort)208, true, dtitem_menu);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // Here raw 0 is the value tied to "unused", unlike the alarm temperatures, which use
            // 4.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), (ushort)210, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems ffitem_menu = new SetupWindows.ListValueItems();
            ffitem_menu.Add((byte)0, Res2Str("continued"));
            ffitem_menu.Add((byte)1, Res2Str("interlock2"));
            // This overload takes the clicked sender instead of a label text.
            SetupControllerListValue(sender, controller.recent_data[11], (ushort)211, true, ffitem_menu);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Raw 0 is tied to the "LP" text, matching how UpdateUI displays this field.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)212, 1, string.Format("{0}:1~300{1}", Res2Str("range"), Res2Str("sec")), 1, 300, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The sender overload is used here, so no current text or label is passed. Raw 4
            // stands for "unused", with scale 10.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)214, 10, string.Format("{0}:0.5~25.0{1}", Res2Str("range"), "℃"), 0.5, 25, false, 0x04, Res2Str("unused"), controller.recent_data[14] == 0x04);
        }
        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems bditem_menu = new SetupWindows.ListValueItems();
            bditem_menu.Add((byte)0, "OFF");
            bditem_menu.Add((byte)1, "ON");
            SetupControllerListValue(sender, controller.recent_data[9], (ushort)209, true, bditem_menu);
        }

        #endregion
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power and forced defrost both write register 215 from the same current word,
            // recent_data[15]. Power uses mask 1 and defrost uses mask 0x02, so each button
            // changes its own bit.
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 0x02); // Index=2(강제 제상)
        }

        private void btnSetupAlarmFan_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string prompt = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            // This handler writes register 207 in seconds from 1 to 250, with raw 0 tied to
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, unit, 207, 1, prompt, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        /// <summary>
        /// Resets the panel to a blank state by stopping the animation, turning off the power
        /// button and every LED, and emptying the setting texts. The warning LEDs are also reset
        /// through SetLEDForSystem. Graph points are not cleared.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);

            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLock);

            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
        }
    }
}
