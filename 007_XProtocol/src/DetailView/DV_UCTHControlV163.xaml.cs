/*
 * Decodes status frames from a temperature and humidity controller into the detail view's text
 * fields, LED images and equipment animation, and feeds three live series (temperature, humidity
 * and a third temperature reading) into a real-time plot. UpdateUI is the entry point for each
 * frame. It reads 16-bit fields and flag bytes at fixed offsets, then passes the three current
 * readings to UpdateRealtimeGraph, which queues the series update onto the plotter's dispatcher.
 * The button and image handlers work the other way: they pass a setting's label, current text,
 * limits and an address number to the BaseDetailView setup helpers, and some of them read the
 * controller's recent_data. InitializeUI blanks every field and LED.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

using System.Windows.Threading;

using XProtocol;
using XProtocol.SetupWindows;

using Common;
using Util;

using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCTHControlV163.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCTHControlV163 : BaseDetailView
    {
        #region RealtimeGraph members
        /// <summary>
        /// The signature matches UpdateRealtimeGraphCall, so that method can be queued through
        /// Dispatcher.BeginInvoke with its three values packed in an object array.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        /// <summary>
        /// There is one collection per plotted line, in the order they are added in Init: col1 is
        /// temperature, col2 is humidity and col3 is the third reading. They are changed only
        /// inside UpdateRealtimeGraphCall, and every append adds one point to all three with the
        /// same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        #endregion

        /// <summary>
        /// Does not set controller or the controller name text, so the handlers that read
        /// controller.recent_data depend on controller being set by the other constructor.
        /// </summary>
        public DV_UCTHControlV163()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// InitializeComponent must run first, because UpdateTextBlock and Init use the named XAML
        /// elements such as txtDetailController, realtimePlotter and dateAxis.
        /// </summary>
        public DV_UCTHControlV163(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }
        /// <summary>
        /// The order of the AddLineGraph calls decides which collection gets which colour and
        /// legend label.
        /// </summary>
        private void Init()
        {
            /* RealtimeGraph init */
            Color[] rtgraph_color_array = new Color[] {
                    Color.FromRgb(255, 161, 0),
                    Color.FromRgb(75, 250, 6),
                    Color.FromRgb(255, 3, 199),
                    Color.FromRgb(3, 15, 255),
                    };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rtgraph_color_array[0], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rtgraph_color_array[1], 2.0, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rtgraph_color_array[2], 2.0, "품온온도");
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a collection in a DynamicDataDisplay data source so that the line follows the
        /// collection's contents. X goes through dateAxis.ConvertToDouble so each item's Date lands
        /// on the date axis, and Y is the item's Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var result = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            result.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            result.SetYMapping(ci => ci.Rate);

            return result;
        }
        /// <summary>
        /// Each field is two bytes with the high byte first. The pair is copied low byte then high
        /// byte into temp_word for BitConverter, which on a little-endian machine gives
        /// high*256+low. Indices up to 50 are read, so a frame must be at least 51 bytes long.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames are ignored, which leaves the previous display as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp_word = new byte[2];
            short temp_signed_word;
            UInt16 temp_nsigned_word;
            double temp;
            string text;
            double graph_value1;
            double graph_value2;
            double graph_value3 = 0.0;

            temp_word[0] = data[4]; temp_word[1] = data[3];
            temp_signed_word = BitConverter.ToInt16(temp_word, 0);
            // Scaled by 0.1. For example, data[3]=0xFF and data[4]=0x38 form 0xFF38, which ToInt16
            // reads as -200, displayed as "-20℃".
            temp = (double)temp_signed_word * 0.1;
            text = temp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, text);

            // Read as an unsigned word, so a tolerance cannot come out negative. A raw 20 displays
            // as "2℃".
            temp_word[0] = data[6]; temp_word[1] = data[5];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            text = temp.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, text);

            // Plain integer fields such as the cycle in hours and the times in minutes are shown
            // unscaled, followed by the unit string from resources.
            temp_word[0] = data[8]; temp_word[1] = data[7];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            text = temp_nsigned_word.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, text);

            temp_word[0] = data[10]; temp_word[1] = data[9];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            text = temp_nsigned_word.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, text);

            // Bytes 11 and 12 are not read. This field comes from bytes 13 and 14.
            temp_word[0] = data[14]; temp_word[1] = data[13];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            text = temp_nsigned_word.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLowLimitAlarmTime, text);

            temp_word[0] = data[16]; temp_word[1] = data[15];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            // Rounding is needed for the OFF test. 19 * 0.1 gives a double just above 1.9, so
            // without rounding a raw 19 would print as a number instead of OFF. After rounding,
            // raw values 0 to 19 show OFF and a raw 20 shows "2℃".
            temp = Math.Round(temp, 3);
            if (temp <= 1.9)
                text = "OFF";
            else
                text = temp.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper, text);

            temp_word[0] = data[18]; temp_word[1] = data[17];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            text = temp.ToString() + "%";
            UpdateTextBlock(txtSetupHumidity, text);

            temp_word[0] = data[20]; temp_word[1] = data[19];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            // Any nonzero value is shown as the heater type, not only the value 1.
            if (temp_nsigned_word == 0)
                text = Res2Str("natural");
            else
                text = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, text);

            temp_word[0] = data[24]; temp_word[1] = data[23];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            if (temp_nsigned_word == 0)
                text = "OFF";
            else
                text = temp_nsigned_word.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, text);

            temp_word[0] = data[26]; temp_word[1] = data[25];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            // Zero shows the always-on label, and any other value shows the interlock label.
            UpdateTextBlock(txtSetupAirBlowControlWhenCooling, (temp_nsigned_word == 0) ? "항상ON" : Res2Str("interlock2"));

            temp_word[0] = data[28]; temp_word[1] = data[27];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            // A zero word is displayed as LP instead of a time in seconds.
            if (temp_nsigned_word == 0)
                text = "LP";
            else
                text = temp_nsigned_word.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, text);

            temp_word[0] = data[30]; temp_word[1] = data[29];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            if (temp_nsigned_word == 0)
                text = "OFF";
            else
                text = temp_nsigned_word.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, text);

            temp_word[0] = data[32]; temp_word[1] = data[31];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            text = temp.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, text);

            // Byte 34 carries the running flags. Bit 1 drives the power button image, and bit 2
            // drives both the defrost button and the defrost LED. Bytes 33 and 44 carry further
            // flags.
            SetImagePowerButton(imgPower, data[34], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[34], 2);

            SetLEDForSystem(data[34], 2, imgSystemDefrost);
            SetLEDForSystem(data[34], 4, imgSystemSol1);
            SetLEDForSystem(data[34], 8, imgSystemComp1);
            SetLEDForSystem(data[34], 64, imgSystemFan);
            SetLEDForSystem(data[34], 128, imgSystemDefrostHeater);
            SetLEDForSystem(data[33], 1, imgSystemHeater);
            SetLEDForSystem(data[33], 32, imgSystemDeHumidOutput);
            // Remote stop uses its own helper and reads bit 128 of byte 44.
            SetLEDForRemoteStop(data[44], 128, imgSystemRemoteStop);

            // The warning flags are bits of byte 36, plus bit 0 of byte 35. Bit 3 of byte 36 is
            // not shown.
            SetLEDForWarning(data[36], 1 << 0, imgWarnHumidSensor);
            SetLEDForWarning(data[36], 1 << 1, imgWarnFan);
            SetLEDForWarning(data[36], 1 << 2, imgWarnComp1);
            SetLEDForWarning(data[36], 1 << 4, imgWarnLP1);
            SetLEDForWarning(data[36], 1 << 5, imgWarnDeHumid);
            SetLEDForWarning(data[36], 1 << 6, imgWarnHiTemper);
            SetLEDForWarning(data[36], 1 << 7, imgWarnLowTemper);
            SetLEDForWarning(data[35], 1 << 0, imgWarnTemper);

            // Current temperature and humidity are formatted with one decimal ({0:F1}) and also
            // kept as the first two graph values.
            temp_word[0] = data[38]; temp_word[1] = data[37];
            temp_signed_word = BitConverter.ToInt16(temp_word, 0);
            temp = (double)temp_signed_word * 0.1;
            graph_value1 = temp;
            text = String.Format("{0:F1}℃", temp);
            UpdateTextBlock(curTemper, text);

            temp_word[0] = data[40]; temp_word[1] = data[39];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            graph_value2 = temp;
            text = String.Format("{0:F1}%", temp);
            UpdateTextBlock(curHumid, text);

            temp_word[0] = data[46]; temp_word[1] = data[45];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            temp = (double)temp_nsigned_word * 0.1;
            text = temp.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidDeviation, text);

            temp_word[0] = data[48]; temp_word[1] = data[47];
            temp_nsigned_word = BitConverter.ToUInt16(temp_word, 0);
            text = temp_nsigned_word.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, text);

            temp_word[0] = data[50]; temp_word[1] = data[49];
            temp_signed_word = BitConverter.ToInt16(temp_word, 0);
            temp = (double)temp_signed_word * 0.1;
            // This is the third graph value. The initial 0.0 of graph_value3 is always overwritten
            // here.
            graph_value3 = temp;
            text = String.Format("{0:F1}℃", temp);
            UpdateTextBlock(curMaterialTemper, text);

            // The defrost animation runs when any one of three flags is set: byte 34 bit 2, byte
            // 34 bit 128 or byte 33 bit 1. For example, data[34]=0x80 on its own still starts it.
            if ((data[34] & (byte)2) > 0 || (data[34] & (byte)128) > 0 || (data[33] & (byte)1) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
            if ((data[34] & (byte)4) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);
            // Compressor and condenser animate together, both driven by bit 8.
            if ((data[34] & (byte)8) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if ((data[34] & (byte)64) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // The pipe animates when either the solenoid flag (bit 4) or the compressor flag (bit
            // 8) is set.
            if ((data[34] & (byte)4) > 0 || (data[34] & (byte)8) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // The graph update is queued rather than done here, so it completes after UpdateUI has
            // returned.
            UpdateRealtimeGraph(graph_value1, graph_value2, graph_value3);
        }
        /// <summary>
        /// BeginInvoke returns without waiting. The collections are then changed on the plotter's
        /// own dispatcher thread, where the bound plot reads them.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3});
        }
        /// <summary>
        /// Trims expired points from the front of each series, then appends one point to all three.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // One timestamp is taken up front so that all three new points share it. The pruning
            // below calls DateTime.Now again.
            DateTime date = DateTime.Now;

            try
            {
                RealtimeGraphItem item;
                // Drops points from the front while they are older than RealtimeGraphWidth * 60
                // seconds. With a width of 10, anything more than 600 seconds old is removed. The
                // loop stops at the first newer point, which relies on items being appended in
                // time order. An empty series also ends the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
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
                // Applies the same trim to humidity and then to the third series. Because all
                // three share timestamps, they drop the same points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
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
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            rtgraph_col3.RemoveAt(0);
                        }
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

                // If the clock has not moved past the last point (the same tick, or a clock set
                // back), nothing is added to any series, so all three stay aligned. Only col1 is
                // checked because every append gives all three the same date.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= item.Date) return;
                }
                 

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = date, Rate = value3 });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed update only skips this one point.
                Logging.PrintLog("DV_UCTHControlV163::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Each setup button passes a title, the current text, a unit, an address number, a factor
        /// and a range to a BaseDetailView helper. The factor 10.0 pairs with fields that UpdateUI
        /// scales by 0.1, and 1.0 pairs with fields it shows unscaled.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-45~45℃", -45.0, 45.0);
        }
        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 207, 10.0, "범위:0~99.9%", 0.0, 99.9);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, "범위:0.2~5℃", 0.2, 5.0);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10.0, "범위:0.1~9.9℃", 0.1, 9.9);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1.0, "범위:0~24시간", 0.0, 24.0);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1.0, "범위:1~59분", 1.0, 59.0);
        }
        private void btnSetupLowLimitAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            // This setting uses ParameterSetupControllerValue, unlike the other numeric settings
            // here, which use SetupControllerValue.
            ParameterSetupControllerValue("하한알람시간", txtSetupLowLimitAlarmTime.Text, Res2Str("minute"), 205, 1.0, "범위:0~90분", 0.0, 90.0);
        }
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // The last argument compares recent_data[6] with 0x13, which is 19. That is the same
            // raw value passed here as the matched value 19.0 with the OFF label, and UpdateUI
            // also shows a raw 19 as OFF.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10.0, "범위:2.0~80.0℃", 2.0, 80.0, true, 19.0, "OFF", (controller.recent_data[6] == 0x13));
        }
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            // The current selection comes from recent_data[8]. Keys 0 and 1 match the zero/nonzero
            // split that UpdateUI uses for the defrost type text.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Here the matched value is 0 with the label LP, and the flag is whether
            // recent_data[12] is zero. This matches UpdateUI's LP display for a zero word. The
            // argument before 0.0 is true here but false for the two delay settings below.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, "LP", (controller.recent_data[12] == 0x00));
        }
        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 210, 1.0, "범위:1~30분", 1.0, 30.0, false, 0.0, "OFF", (controller.recent_data[10] == 0x00));
        }
        private void btnSetupSolenoidDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상후 전자변지연", txtSetupSolenoidDelayAfterDefrosting.Text, Res2Str("minute"), 213, 1.0, "범위:1~30분", 1.0, 30.0, false, 0.0, "OFF", (controller.recent_data[13] == 0x00));
        }
        private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidDeviation.Text, "%", 221, 10.0, "범위:0.1~9.9%", 0.1, 9.9);
        }
        private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습후 송풍지연", txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 222, 1.0, "범위:1~60분", 1.0, 60.0);
        }
        private void btnSetupAirBlowControlWhenCooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "항상ON");
            items.Add(1, Res2Str("interlock2"));
            // Options 0 and 1 mirror how UpdateUI displays this field as zero or nonzero. The
            // current value comes from recent_data[11].
            SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
        }
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Power and forced defrost both write address 215, starting from recent_data[15].
            // Their masks, 1 and 2, match the bits UpdateUI reads from byte 34 for these two
            // images.
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }
        /// <summary>
        /// Returns the view to a no-data state: the animation is stopped, buttons and LEDs get a
        /// zero flag and zero mask, and texts are cleared. The graph series keep their points.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0x00, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0x00, 0);

            SetLEDForSystem(0x00, 0x00, imgSystemDefrost);
            SetLEDForSystem(0x00, 0x00, imgSystemSol1);
            SetLEDForSystem(0x00, 0x00, imgSystemComp1);
            SetLEDForSystem(0x00, 0x00, imgSystemDefrostHeater);
            SetLEDForSystem(0x00, 0x00, imgSystemHeater);
            SetLEDForSystem(0x00, 0x00, imgSystemFan);
            SetLEDForSystem(0x00, 0x00, imgSystemDeHumidOutput);
            SetLEDForSystem(0x00, 0x00, imgSystemRemoteStop);

            // Warning images are cleared through SetLEDForSystem, and so is the remote-stop image
            // above, rather than through their own helpers.
            SetLEDForSystem(0x00, 0x00, imgWarnHumidSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnFan);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1);
            SetLEDForSystem(0x00, 0x00, imgWarnDeHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnHiTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnTemper);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curMaterialTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupLowLimitAlarmTime, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupAirBlowControlWhenCooling, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDehumidDeviation, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, "");
        }
    }
}
