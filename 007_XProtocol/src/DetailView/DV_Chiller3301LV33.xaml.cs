/*
 * Shows one chiller controller's state and lets its settings be changed. UpdateUI takes a received
 * byte block and decodes addresses 200 to 216 into text blocks, LEDs, the power image and named
 * animations, then hands the current temperature to a realtime line graph. Graph samples go
 * through UpdateRealtimeGraph, which posts to the plotter's dispatcher; there
 * UpdateRealtimeGraphCall trims old points and appends to the collection that Init bound to the
 * plot. Each setup button passes the address that UpdateUI reads for its text block, plus a range
 * text and limits, to base-class setup helpers. InitializeUI resets the display to an empty, off
 * state.
 */
using Common;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3301LV33.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3301LV33 : BaseDetailView
    {
        /// <summary>
        /// The y graph collection add/ inser type
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="DV_Chiller3301LV33"/> class.
        /// </summary>
        public DV_Chiller3301LV33()
        {
            InitializeComponent();

            // Init runs after InitializeComponent because it uses realtimePlotter and dateAxis,
            // which are created from the XAML.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DV_Chiller3301LV33"/> class.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="controllerName">Name of the controller.</param>
        public DV_Chiller3301LV33(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // The parameterless constructor does not set controller, which is why imgPower_MouseUp
            // checks it for null.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }


        /// <summary>
        /// Inits this instance.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0) };
            // The collection is created before AddLineGraph so the data source wraps this same
            // instance, and later Add/RemoveAt calls in UpdateRealtimeGraphCall change the plotted
            // series.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();


            // One line graph: the only color in the array, width 2, with the localized "temper"
            // text as its legend entry.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                    colors[0],
                    2,
                    Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }


        /// <summary>
        /// Creates the realtime graph data source.
        /// </summary>
        /// <param name="rates">The rates.</param>
        /// <returns></returns>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
            ObservableCollection<RealtimeGraphItem> rates)
        {

            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so each point's Date lines up with the date axis; Y is the
            // stored Rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }



        #region System
        /// <summary>
        /// The update realtime graph delegate
        /// </summary>
        /// <param name="value1">The value1.</param>
        delegate void UpdateRealtimGraphDelegate(double value1);


        /// <summary>
        /// Updates the graph.
        /// </summary>
        /// <param name="value1">The value1.</param>
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call and returns without waiting, so whatever thread calls
            // this, the ObservableCollection bound to the plot is changed only on the plotter's
            // dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new object[] { value1 });
        }


        /// <summary>
        /// Updates the graph call.
        /// </summary>
        /// <param name="value1">The value1.</param>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The time is captured once and used both for the duplicate check and for the new
            // item, while the trim loop reads DateTime.Now again on each pass.
            DateTime dt_now = DateTime.Now;
            try
            {
                // Items are appended in time order, so the oldest is at index 0 and the loop can
                // stop at the first item still inside the window. Example: a RealtimeGraphWidth of
                // 5 gives 300 seconds; an item 301 s old is removed, and one 120 s old stops the
                // loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col1[0];
                    if ((DateTime.Now - rtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)   // 그래프 폭보다 오래된 것은 자른다.(메모리가 무한히 늘어 나는 것을 방지함)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // If the new time is not later than the last item's date, for example two updates
                // in the same clock tick or a clock set back, the sample is dropped so dates stay
                // strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rtg = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt_now <= rtg.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt_now, Rate = value1 });



            }
            catch(Exception ex)
            {
                // Exceptions are logged with the method name and stack trace and not rethrown, so
                // a failed update loses only that sample.
                Util.Logging.PrintLog("DV_Chiller3301LV33::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion

        #region Setup Button

        /// <summary>
        /// Sends address 200, the value UpdateUI shows in txtSetupTemper, with limits -35.0 to
        /// 75.0. The range text in the title repeats the limits, so the two must be changed
        /// together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 200, 10, title_message, -35.0, 75.0);
        }


        /// <summary>
        /// Address 201 with limits 0.2 to 9.9, again matched by the title text.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10, title_message, 0.2, 9.9);
        }


        /// <summary>
        /// Address 202, 1 to 240 seconds. The last argument is true when recent_data[2], cast to
        /// byte, is 0; UpdateUI shows "unused" for a zero value at 202.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, title_message, 1, 240, true, 0.0f, Res2Str("unused"),
                (byte)controller.recent_data[2] == 0);
        }


        /// <summary>
        /// Same pattern as the compressor delay, for address 203 and recent_data[3].
        /// </summary>
        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, title_message, 1, 240, true, 0.0f, Res2Str("unused"),
                (byte)controller.recent_data[3] == 0);
        }


        /// <summary>
        /// Uses ParameterSetupControllerValue rather than SetupControllerValue, with -9.9 to 9.9;
        /// UpdateUI reads address 204 with the signed-byte helper.
        /// </summary>
        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 204, 10, title_message, -9.9, 9.9);
        }


        /// <summary>
        /// Same seconds pattern for address 205 and recent_data[5].
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, title_message, 1, 240, true, 0.0f, Res2Str("unused"),
                (byte)controller.recent_data[5] == 0);
        }


        /// <summary>
        /// Same seconds pattern for address 206 and recent_data[6].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, title_message, 1, 240, true, 0.0f, Res2Str("unused"),
                (byte)controller.recent_data[6] == 0);
        }


        /// <summary>
        /// Same seconds pattern for address 207 and recent_data[7].
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, title_message, 1, 240, true, 0.0f, Res2Str("unused"),
                (byte)controller.recent_data[7] == 0);
        }

        /// <summary>
        /// Address 208 through ParameterSetupControllerValue, with limits -36.0 to 75.0.
        /// </summary>
        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            string title_message = string.Format("{0} : -36.0~75.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 208, 10, title_message, -36.0, 75.0);
        }

        private void btnSetupFreezeWarmupSelection_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 match the values UpdateUI maps for address 209, and recent_data[9]
            // supplies the current value.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }



        #endregion

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller an error box is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            // Address 210 is also the position whose following byte UpdateUI reads for the power
            // image; the current recent_data[10] is passed as a ushort with 1.
            SetupChangePowerValue(210, (ushort)controller.recent_data[10], 1);
        }
        /// <summary>
        /// Stops the animation, gives the power image and all eight LEDs a 0 value with a 0 mask,
        /// and empties the value text blocks. txtDetailController and txtSetupWarmupTemperTitle
        /// keep their text.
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

        public override void UpdateUI(byte[] data)
        {
            // A null or empty block leaves the whole display unchanged.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] byarr = new byte[2];
            double total_temp;
            int int_value;
            string msg = string.Empty;

            #region 설정센서온도
            // Signed 16-bit value in tenths: 253 becomes "25.3℃" and -50 becomes "-5.0℃".
            int_value = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", int_value * 0.1));
            #endregion

            #region 설정센서온도편차
            int_value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", int_value * 0.1));
            #endregion

            #region 압축기지연보호
            // Zero is shown as the localized "unused" text; any other value is whole seconds, e.g.
            // 30 shows as 30 followed by the localized "sec" text.
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            if (int_value == 0)
                UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", int_value, Res2Str("sec")));
            #endregion

            #region 펌프다운시간
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            if (int_value == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", int_value, Res2Str("sec")));
            #endregion

            #region 센서온도편차
            // Read with the signed-byte helper and scaled by 0.1: -12 becomes "-1.2℃".
            int_value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", int_value * 0.1));
            #endregion

            #region 정전후기동시간
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            if (int_value == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", int_value, Res2Str("sec")));
            #endregion

            #region 정지지연시간
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
            if (int_value == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", int_value, Res2Str("sec")));
            #endregion

            #region 냉각수온도저교정지시간
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            if (int_value == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", int_value, Res2Str("sec")));
            #endregion

            #region 동결보호/가온온도
            // Whether this row means warming-up or freeze protection temperature is set by the
            // title chosen from address 209 below.
            int_value = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupWarmupTemper, string.Format("{0:F1}℃", int_value * 0.1));
            #endregion

            #region 동결보호가온선택
            // Value 0 or 1 sets both the selection text and the title of the warmup temperature
            // row; any other value sets both to "Unknown".
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
            if (int_value == 0)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, Res2Str("warmingup"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("warmingup_temper"));
            }
            else if (int_value == 1)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, Res2Str("freeze_protection"));
                UpdateTextBlock(txtSetupWarmupTemperTitle, Res2Str("freeze_protection_temper"));
            }
            else
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "Unknown");
                UpdateTextBlock(txtSetupWarmupTemperTitle, "Unknown");
            }
            #endregion

            #region 전원버튼
            // The byte after the position of address 210 holds the power state and the run bits,
            // and it is reused by every LED and animation in the next section.
            int addr = Util.CalAddress.mGetConverterAddressPos(210);
            SetImagePowerButton(imgPower, (byte)data[addr + 1], 1);
            #endregion


            #region 동작표시
            // Each LED gets the same byte with a single-bit mask: 0x02 pump, 0x04 compressor, 0x08
            // solenoid, 0x10 heater.
            SetLEDForSystem((byte)data[addr + 1], 0x02, imgSystemPump);
            SetLEDForSystem((byte)data[addr + 1], 0x04, imgSystemComp);
            SetLEDForSystem((byte)data[addr + 1], 0x08, imgSystemSol);
            SetLEDForSystem((byte)data[addr + 1], 0x10, imgSystemHeater);

            // The pipes and water share bits with the devices: CoolingWaterPipe follows the pump
            // bit 0x02, RefrigerantPipe the compressor bit 0x04, and Water the solenoid bit 0x08.
            // Example: byte 0x06 runs the pump, compressor, cooling water pipe and refrigerant
            // pipe, and leaves solenoid, water and heater off.
            if ((data[addr + 1] & 0x02) > 0)
                UpdateAnimation(ani, "CirculatingPump", true);
            else
                UpdateAnimation(ani, "CirculatingPump", false);

            if ((data[addr + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Compressor", true);
            else
                UpdateAnimation(ani, "Compressor", false);

            if ((data[addr + 1] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[addr + 1] & 0x02) > 0)
                UpdateAnimation(ani, "CoolingWaterPipe", true);
            else
                UpdateAnimation(ani, "CoolingWaterPipe", false);

            if ((data[addr + 1] & 0x04) > 0)
                UpdateAnimation(ani, "RefrigerantPipe", true);
            else
                UpdateAnimation(ani, "RefrigerantPipe", false);

            if ((data[addr + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Water", true);
            else
                UpdateAnimation(ani, "Water", false);

            if ((data[addr + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            #endregion

            #region 경보표시
            // addr is reused for address 211. Its following byte carries the warning bits 0x01
            // pump, 0x02 compressor, 0x04 water flow and 0x08 sensor, shown with SetLEDForWarning.
            addr = Util.CalAddress.mGetConverterAddressPos(211);
            SetLEDForWarning((byte)data[addr + 1], 0x01, imgWarnPump);
            SetLEDForWarning((byte)data[addr + 1], 0x02, imgWarnComp);
            SetLEDForWarning((byte)data[addr + 1], 0x04, imgWarnWaterFlow);
            SetLEDForWarning((byte)data[addr + 1], 0x08, imgWarnSensor);
            #endregion

            #region 현재온도
            // total_temp keeps the scaled value so the graph plots exactly the temperature shown
            // in curTemper.
            int_value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            total_temp = (int_value * 0.1);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", total_temp));
            #endregion

            #region 공회전보호
            // Addresses 214, 215 and 216 each map 0 to the "a_cp" text, 1 to the "b_cp" text, and
            // anything else to "Unknown".
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 214);
            if (int_value == 0)
                UpdateTextBlock(txtCPWaterCirculation, Res2Str("a_cp"));
            else if (int_value == 1)
                UpdateTextBlock(txtCPWaterCirculation, Res2Str("b_cp"));
            else
                UpdateTextBlock(txtCPWaterCirculation, "Unknown");
            #endregion

            #region 압축기
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 215);
            if (int_value == 0)
                UpdateTextBlock(txtCPComp, Res2Str("a_cp"));
            else if (int_value == 1)
                UpdateTextBlock(txtCPComp, Res2Str("b_cp"));
            else
                UpdateTextBlock(txtCPComp, "Unknown");
            #endregion

            #region 순환펌프
            int_value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216);
            if (int_value == 0)
                UpdateTextBlock(txtCPPump, Res2Str("a_cp"));
            else if (int_value == 1)
                UpdateTextBlock(txtCPPump, Res2Str("b_cp"));
            else
                UpdateTextBlock(txtCPPump, "Unknown");
            #endregion

            //Graph 출력
            UpdateRealtimeGraph(total_temp);

        }

    }
}
