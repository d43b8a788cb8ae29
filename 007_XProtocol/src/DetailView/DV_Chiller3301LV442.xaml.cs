/*
 * Shows one chiller controller in a WPF detail view and lets the user change its settings.
 * UpdateUI decodes a raw register block into setpoint texts, status LEDs, animations and the
 * current temperature. It then queues that temperature onto the plotter's dispatcher, where
 * UpdateRealtimeGraphCall drops old points and appends the new one to the graph's series. The
 * click handlers send new values for the same addresses (200–210) through base-class setup
 * helpers, reading current raw values from controller.recent_data at the address minus 200 (202
 * uses index 2). InitializeUI blanks every field and LED.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Facilities;
using Common;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3301LV442.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3301LV442 : BaseDetailView
    {
        /// <summary>
        /// The only series on the plot; Init creates it, and after that only
        /// UpdateRealtimeGraphCall changes it, on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller unassigned, so imgPower_MouseUp shows its error box instead of sending
        /// a power change.
        /// </summary>
        public DV_Chiller3301LV442()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// InitializeComponent has to run first, because txtDetailController and realtimePlotter
        /// are created from XAML and are used right after.
        /// </summary>
        public DV_Chiller3301LV442(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }
        /// <summary>
        /// Adds a single orange line of width 2 bound to rtgraph_col1, labeled with the "temper"
        /// resource, and places its legend on the right.
        /// </summary>
        void Init()
        {
            Color[] lineColors = new Color[1];
            lineColors[0] = Color.FromRgb(255, 161, 0);

            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// The graph reads the same collection that UpdateRealtimeGraphCall edits. Each item's Date
        /// goes through dateAxis to become an X value, and its Rate becomes Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is a Date
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is a Rate
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }

        /// <summary>
        /// Null or empty data leaves the display as it is. Otherwise every field is read at a fixed
        /// address through a CalAddress helper and written to its text block or image.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            double value;
            double temperValue;

            int address;
            int offset;

            //////////////////////////////////////////////////////////////////////
            // 설정값
            address = 200;
            // Temperatures are signed tenths of a degree, so raw 235 shows "23.5℃" and raw -500
            // shows "-50.0℃".
            value = CalAddress.mGetConverterAddrToInt16(data, address);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value * 0.1));

            address = 201;
            value = CalAddress.mGetConverterAddrToInt16(data, address);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", value * 0.1));

            address = 202;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            // A raw 0 shows the "unused" text instead of a time. Raw 30 shows "30" followed by the
            // "sec" text. Addresses 203, 205, 206 and 207 follow the same rule.
            if (value == 0) UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            address = 203;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", value, Res2Str("sec")));

            address = 204;
            // The sensor deviation is read with the signed-byte helper and scaled by 0.1, so raw
            // -5 shows "-0.5℃".
            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, address);
            UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", value * 0.1));

            address = 205;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", value, Res2Str("sec")));

            address = 206;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            address = 207;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            address = 208;
            value = CalAddress.mGetConverterAddrToInt16(data, address);
            UpdateTextBlock(txtSetupWarmupTemper, string.Format("{0:F1}℃", value * 0.1));

            address = 209;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            // Address 209 sets both the mode text and the title of the address-208 temperature
            // row, so that row is labeled by the current mode: 0 is warm-up, 1 is freeze
            // protection, and any other value shows "Unknown" in both places.
            if (value == 0)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, Res2Str("warmingup"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("warmingup_temper"));
            }
            else if (value == 1)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, Res2Str("freeze_protection"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("freeze_protection_temper"));
            }
            else
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "Unknown");
                UpdateTextBlock(txtSetupWarmupTemperTitle, "Unknown");
            }
            //////////////////////////////////////////////////////////////////////
            // 운전 상태
            address = 210;
            // Address 210 is a bit field; the bits are read from the byte at offset + 1. The bits
            // are 0x01 power, 0x02 pump, 0x04 compressor, 0x08 solenoid valve and 0x10 heater. For
            // example, 0x06 lights the pump and compressor LEDs.
            offset = CalAddress.mGetConverterAddressPos(address);
            SetImagePowerButton(imgPower, data[offset + 1], 0x01);

            // 시스템
            SetLEDForSystem(data[offset + 1], 0x02, imgSystemPump);
            SetLEDForSystem(data[offset + 1], 0x04, imgSystemComp);
            SetLEDForSystem(data[offset + 1], 0x08, imgSystemSol);
            SetLEDForSystem(data[offset + 1], 0x10, imgSystemHeater);

            // Each bit drives its own part's animation and a second animation below: 0x02 also
            // drives the cooling water pipe, 0x04 the refrigerant pipe and 0x08 the water. A byte
            // of 0x06 therefore runs the pump, compressor, cooling pipe and refrigerant pipe.
            if ((data[offset + 1] & 0x02) > 0) UpdateAnimation(ani, "CirculatingPump", true);
            else UpdateAnimation(ani, "CirculatingPump", false);

            if ((data[offset + 1] & 0x04) > 0) UpdateAnimation(ani, "Compressor", true);
            else UpdateAnimation(ani, "Compressor", false);

            if ((data[offset + 1] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[offset + 1] & 0x02) > 0) UpdateAnimation(ani, "CoolingWaterPipe", true);
            else UpdateAnimation(ani, "CoolingWaterPipe", false);

            if ((data[offset + 1] & 0x04) > 0) UpdateAnimation(ani, "RefrigerantPipe", true);
            else UpdateAnimation(ani, "RefrigerantPipe", false);

            if ((data[offset + 1] & 0x08) > 0) UpdateAnimation(ani, "Water", true);
            else UpdateAnimation(ani, "Water", false);

            if ((data[offset + 1] & 0x10) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);
            ////////////////////////////////////////////////////////////
            address = 211;
            // Address 211 holds the warning bits in the byte at offset + 1: 0x01 pump, 0x02
            // compressor, 0x04 water flow and 0x08 sensor.
            offset = CalAddress.mGetConverterAddressPos(address);

            // 경보 LED
            SetLEDForWarning(data[offset + 1], 0x01, imgWarnPump);
            SetLEDForWarning(data[offset + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[offset + 1], 0x04, imgWarnWaterFlow);
            SetLEDForWarning(data[offset + 1], 0x08, imgWarnSensor);

            ////////////////////////////////////////////////////////////
            address = 212;
            // The scaled value is kept in temperValue so the same reading can be sent to the graph
            // at the end of UpdateUI.
            value = CalAddress.mGetConverterAddrToInt16(data, address);
            temperValue = value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temperValue));

            address = 214;
            // Addresses 214–216 each map 0 to the "a_cp" text and 1 to the "b_cp" text; any other
            // raw value shows "Unknown".
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtCPWaterCirculation, Res2Str("a_cp"));
            else if (value == 1)  UpdateTextBlock(txtCPWaterCirculation, Res2Str("b_cp"));
            else UpdateTextBlock(txtCPWaterCirculation, "Unknown");

            address = 215;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtCPComp, Res2Str("a_cp"));
            else if (value == 1) UpdateTextBlock(txtCPComp, Res2Str("b_cp"));
            else UpdateTextBlock(txtCPComp, "Unknown");

            address = 216;
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, address);
            if (value == 0) UpdateTextBlock(txtCPPump, Res2Str("a_cp"));
            else if (value == 1) UpdateTextBlock(txtCPPump, Res2Str("b_cp"));
            else UpdateTextBlock(txtCPPump, "Unknown");

            // Runs last, so the graph point is only queued after every text and LED for this block
            // has been updated.
            UpdateRealtimeGraph(temperValue);
        }
        /// <summary>
        /// BeginInvoke makes this return before the point is added. The actual change to
        /// rtgraph_col1 happens later on the plotter's dispatcher thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Keeps the series time-ordered and limited to the last RealtimeGraphWidth minutes. For
        /// example, a width of 5 drops points older than 300 seconds. Any exception is logged and
        /// not rethrown, so a failed update just skips that one point.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken before trimming, so the new point carries the time of this
            // call, not the time it is appended.
            DateTime time = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gItem = rtgraph_col1[0];

                    // Points are only added at the end with increasing times, so trimming can stop
                    // at the first point that is still inside the window.
                    if ((DateTime.Now - gItem.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A time equal to or earlier than the last point is dropped. This keeps X
                    // values strictly increasing, for example when two updates fall on the same
                    // clock tick.
                    if (time <= gItem.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = time, Rate = value1 });
            }
            catch (Exception exp)
            {
                Logging.PrintLog(string.Format("DV_Chiller3301LV33::UpdateRealtimeGraphCall() : {0}\n{1}", exp.Message, exp.StackTrace));
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The scale of 10.0 matches the 0.1 display scale used for address 200 in UpdateUI.
            // The range in the message repeats the -50.0 and 75.0 limits passed as the last two
            // arguments.
            string return_message = string.Format("{0} : -50.0~75.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 200, 10.0, return_message, -50.0, 75.0);
        }
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10.0, return_message, 0.2, 9.9);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Accepts 1–240 seconds and also offers 0 as a single extra choice shown with the
            // "unused" text. The last argument tells the helper whether the current raw value of
            // address 202 is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1.0, return_message, 1.0, 240.0, true, 0d, Res2Str("unused"),
                controller.recent_data[2] == 0);
        }
        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Same pattern as the compressor delay, for address 203, with recent_data[3] as the
            // current value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1.0, return_message, 1.0, 240.0, true, 0d, Res2Str("unused"),
                controller.recent_data[3] == 0);
        }
        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Address 204 is changed through ParameterSetupControllerValue rather than
            // SetupControllerValue, allowing -9.9 to 9.9 with a scale of 10.0.
            ParameterSetupControllerValue(sender, "℃", 204, 10.0, return_message, -9.9, 9.9);
        }
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Same 0-or-1..240-second pattern, for address 205, with recent_data[5] as the current
            // value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1.0, return_message, 1.0, 240.0, true, 0d, Res2Str("unused"),
                controller.recent_data[5] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Same pattern for address 206, with recent_data[6] as the current value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1.0, return_message, 1.0, 240.0, true, 0d, Res2Str("unused"),
                controller.recent_data[6] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Same pattern for address 207, with recent_data[7] as the current value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1.0, return_message, 1.0, 240.0, true, 0d, Res2Str("unused"),
                controller.recent_data[7] == 0);
        }
        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            string return_message = string.Format("{0} : -51.0~75.0℃", Res2Str("range"));
            // Address 208 also goes through ParameterSetupControllerValue. Its lower limit of
            // -51.0 differs from the -50.0 used for address 200.
            ParameterSetupControllerValue(sender, "℃", 208, 10.0, return_message, -51.0, 75.0);
        }
        private void btnSetupFreezeWarmupSelection_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0 and 1 match how UpdateUI decodes address 209. The current raw value
            // passed to the helper comes from recent_data[9].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Toggles power through address 210, passing the current raw value from recent_data[10]
        /// and the mask 1. That mask is the same 0x01 bit that UpdateUI reads as power.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(210, (ushort)controller.recent_data[10], 1);
        }

        /// <summary>
        /// Puts the view back in an empty state. It stops the animation, calls the power image and
        /// all eight LED images with a zero state and mask, and clears every value text. The graph
        /// series is not cleared.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);

            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemHeater);

            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnSensor);


            UpdateTextBlock(curTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupWarmupTemper, "");
            UpdateTextBlock(txtSetupFreezeWarmupSelection, "");
            UpdateTextBlock(txtCPWaterCirculation, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPPump, "");
        }
    }
}
