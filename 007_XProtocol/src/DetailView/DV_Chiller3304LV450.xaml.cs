/*
 * Shows the live state of one chiller controller and lets the user change its settings. The caller
 * passes a raw byte buffer to UpdateUI, which reads setpoints, on/off bits, warnings, inputs and
 * the current temperature by their eDataAddr addresses and writes them into text blocks, LED
 * images and animations. The current temperature is also sent, through the plotter's dispatcher,
 * to a one-series real-time graph whose points older than the configured width are dropped. The
 * click handlers send new values back through the BaseDetailView setup helpers, and InitializeUI
 * blanks everything back to an idle look.
 */
using System;
using System.Diagnostics;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XLanguage;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3304LV450.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3304LV450 : BaseDetailView
    {
        /// <summary>
        /// Signature used with Dispatcher.BeginInvoke so that one temperature value can be passed
        /// to UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Temperature points watched by the chart, oldest first; points are only appended, with
        /// timestamps that keep rising, and only trimmed from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;

        /// <summary>
        /// This constructor leaves controller unset, so imgPower_MouseUp checks for null before
        /// using it.
        /// </summary>
        public DV_Chiller3304LV450()
        {
            InitializeComponent();
            Init();
        }

        public DV_Chiller3304LV450(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        private void Init()
        {
            // There is one series, so only one colour is defined; the array index lines up with
            // the series number.
            Color[] autoColors = new Color[] { Color.FromRgb(0xff, 0xa1, 0x00) };

            // DataSource1
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Draws the collection as a line two units thick, with the localized "temper" text as
            // its legend label.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), autoColors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X comes from the item's time converted by the date axis, so points line up with the
            // axis scale; Y is the stored temperature.
            source.SetXMapping((ci) => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping((ci) => ci.Rate);
            return source;
        }

        #region OVERRIDE - BaseDetailView에 정의된 순수가상함수
        /// <summary>
        /// controller의 buffer 정보를 Parsing하고 UI에 updating해주는 함수
        /// 상속 class에서 mandatory 구현사항임!!
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // An empty or missing buffer returns before any control is touched, so the view keeps
            // its last shown values.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] databytes = new byte[2];
            double drate;

            int addData;
            string recvAddrStr = string.Empty;

            // 설정온도
            addData = Util.CalAddress.mGetConverterAddrToInt16(data, (int)eDataAddr.RW_SETUP_TEMPER);
            UpdateTextBlock(txtSetupTemper, $"{(addData * 0.1):F1}℃");

            // 설정온도기준편차
            addData = Util.CalAddress.mGetConverterAddrToInt16(data, (int)eDataAddr.RW_SETUP_TEMPER_DEV);
            UpdateTextBlock(txtSetupTemperDev, $"{(addData * 0.1):F1}℃");

            // 콤프지연시간
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_COMP_DELAY);
            // Zero is shown as the localized "unused" text, not as "0 sec"; a raw 30 shows as 30
            // followed by the seconds text. The other delay settings below follow the same rule.
            if (addData == 0) UpdateTextBlock(txtSetupCompDelay, $"{Res2Str("unused")}");
            else UpdateTextBlock(txtSetupCompDelay, $"{addData}{Res2Str("sec")}");

            // 펌프 down 설정
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_PUMP_DOWN_TIME);
            if (addData == 0) UpdateTextBlock(txtSetupPumpDown, $"{Res2Str("unused")}");
            else UpdateTextBlock(txtSetupPumpDown, $"{addData}{Res2Str("sec")}");

            // 센서기준편차
            addData = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, (int)eDataAddr.RW_SETUP_SENSOR_DEV);
            // Also scaled by 0.1, so a raw -5 shows as -0.5℃.
            UpdateTextBlock(txtSetupSensorDev, $"{(addData * 0.1):F1}℃");

            // 정전 후 복귀시간 설정
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_OUTAGE_RECOVERY);
            if (addData == 0) UpdateTextBlock(txtSetupOutageRecovery, $"{Res2Str("unused")}");
            else UpdateTextBlock(txtSetupOutageRecovery, $"{addData}{Res2Str("sec")}");

            // 정지지연시간
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_STOP_DELAY);
            if (addData == 0) UpdateTextBlock(txtSetupStopDelay, $"{Res2Str("unused")}");
            else UpdateTextBlock(txtSetupStopDelay, $"{addData}{Res2Str("sec")}");

            // 냉각 팬 동작지연시간
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_COOLING_FAN_DELAY);
            if (addData == 0) UpdateTextBlock(txtSetupCoolingDelay, $"{Res2Str("unused")}");
            else UpdateTextBlock(txtSetupCoolingDelay, $"{addData}{Res2Str("sec")}");

            // 제어 부품
            int uEndPos;
            // The component flags are taken from the byte one past the position of this address.
            // Bits 0x01, 0x02, 0x04 and 0x08 each give one ON/OFF text.
            uEndPos = Util.CalAddress.mGetConverterAddressPos((int)eDataAddr.RW_SETUP_EXTERNAL_DEVICE) + 1;
            UpdateTextBlock(txtCPWaterCirculation, (data[uEndPos] & 0x01) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPComp, (data[uEndPos] & 0x02) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPPump, (data[uEndPos] & 0x04) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPRM, (data[uEndPos] & 0x08) > 0 ? "ON" : "OFF");

            // 동결 방지 운전/상시
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_FREEZE_MODE);
            // Only 0 and 1 have labels; any other value leaves the previous text on screen.
            if (addData == 0)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "운전");
            }
            else if (addData == 1)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "상시");
            }

            // 동결 방지 기능
            addData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)eDataAddr.RW_SETUP_FREEZE_PREVENTION);
            // Any nonzero value counts as enabled here.
            if (addData == 0)
            {
                UpdateTextBlock(txtSetupFreezePrevention, "사용안함");
            }
            else
            {
                UpdateTextBlock(txtSetupFreezePrevention, "사용함");
            }

            // 동결 방지 동작온도
            addData = Util.CalAddress.mGetConverterAddrToInt16(data, (int)eDataAddr.RW_SETUP_FREEZE_RUN_TEMPER);
            UpdateTextBlock(txtSetupFreezeRuning, $"{(addData * 0.1):F1}℃");

            // 동결 방지 정지온도
            addData = Util.CalAddress.mGetConverterAddrToInt16(data, (int)eDataAddr.RW_SETUP_FREEZE_STOP_TEMPER);
            UpdateTextBlock(txtSetupFreezeStop, $"{(addData * 0.1):F1}℃");

            // 전원(DW_CURRENT_POWER) : post bit
            uEndPos = Util.CalAddress.mGetConverterAddressPos((int)eDataAddr.DW_CURRENT_POWER);
            // The power image, the system LEDs and the animations below all read this same status
            // byte, each with its own bit mask.
            SetImagePowerButton(imgPower, data[uEndPos + 1], 0x01);

            // 제어반응 : post bit
            SetLEDForSystem(data[uEndPos + 1], 0x02, imgSystemPump);
            SetLEDForSystem(data[uEndPos + 1], 0x04, imgSystemComp);
            SetLEDForSystem(data[uEndPos + 1], 0x08, imgSystemSol);
            SetLEDForSystem(data[uEndPos + 1], 0x10, imgSystemHeater);
            SetLEDForSystem(data[uEndPos + 1], 0x40, imgSystemFreezePump);
            SetLEDForSystem(data[uEndPos + 1], 0x80, imgSystemRemoteStop);

            // Animation draw
            if ((data[uEndPos + 1] & 0x02) > 0) UpdateAnimation(ani, "CirculatingPump", true);
            else UpdateAnimation(ani, "CirculatingPump", false);
            // One bit drives two animated parts: 0x02 moves the pump and the cooling-water pipe,
            // 0x04 the compressor and the refrigerant pipe, 0x08 the solenoid valve and the water,
            // and 0x10 the heater.
            if ((data[uEndPos + 1] & 0x04) > 0) UpdateAnimation(ani, "Compressor", true);
            else UpdateAnimation(ani, "Compressor", false);
            if ((data[uEndPos + 1] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);
            if ((data[uEndPos + 1] & 0x02) > 0) UpdateAnimation(ani, "CoolingWaterPipe", true);
            else UpdateAnimation(ani, "CoolingWaterPipe", false);
            if ((data[uEndPos + 1] & 0x04) > 0) UpdateAnimation(ani, "RefrigerantPipe", true);
            else UpdateAnimation(ani, "RefrigerantPipe", false);
            if ((data[uEndPos + 1] & 0x08) > 0) UpdateAnimation(ani, "Water", true);
            else UpdateAnimation(ani, "Water", false);
            if ((data[uEndPos + 1] & 0x10) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);

            // 구동이상 (L/HWord)
            uEndPos = Util.CalAddress.mGetConverterAddressPos((int)eDataAddr.DW_CURRENT_WARNNING);
            // Warning bits use SetLEDForWarning, not SetLEDForSystem, so a warning can look
            // different from a normal running state.
            SetLEDForWarning(data[uEndPos + 1], 0x01, imgWarnPump);
            SetLEDForWarning(data[uEndPos + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[uEndPos + 1], 0x04, imgWarnWaterFlow);
            SetLEDForWarning(data[uEndPos + 1], 0x08, imgWarnSensor);

            // Chiler
            // 현재온도
            addData = Util.CalAddress.mGetConverterAddrToInt16(data, (int)eDataAddr.DW_CURRENT_TEMPER);
            // The scaled temperature is kept in drate so that the same number is both shown and
            // plotted.
            drate = addData * 0.1;
            UpdateTextBlock(curTemper, $"{drate:F1}℃");

            // 입력상태 (L/HWord)
            uEndPos = Util.CalAddress.mGetConverterAddressPos((int)eDataAddr.DW_CURRENT_INPUT);
            SetLEDForSystem(data[uEndPos + 1], 0x01, imgInputWaterFlow);
            SetLEDForSystem(data[uEndPos + 1], 0x02, imgInputComp);
            SetLEDForSystem(data[uEndPos + 1], 0x04, imgInputPump);
            SetLEDForSystem(data[uEndPos + 1], 0x08, imgInputRemote);


            // The graph is fed only after the whole buffer has been read.
            UpdateRealtimeGraph(drate);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // Queues the graph change on the plotter's dispatcher and returns at once, so the
            // collection the chart watches is only changed on that dispatcher's thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // The time is taken once, at the start, so the trimming and the duplicate check both
            // compare against the same moment.
            DateTime curdtTime = DateTime.Now;
            try
            {
                // Graph display
                RealtimeGraphItem item = default;
                // Removes the oldest points while they are older than the graph width in minutes;
                // with a width of 10, points older than 600 seconds are dropped. Because the list
                // is in time order, the loop stops at the first point that is still recent enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                //20190415 OEM 시험성적서에서 중복으로 인하여 그래프 데이터가 X축 밸류를 얻지 못해 교체장치 A와 B에서는 중복되지 않도록 수정
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A new point whose time is not later than the last one is dropped, so the X
                    // values keep rising strictly and two points never share the same time.
                    if (curdtTime <= item.Date)
                    {
                        return;
                    }
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = curdtTime, Rate = value1 });
            }
            catch (Exception err)
            {
                // Any exception is logged and swallowed, so that sample is lost but later updates
                // keep running.
                Util.Logging.PrintLog("DV_Chiller3301LV33::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }
        #endregion

        #region BUTTON CLICK EVENT
        // 설정온도(-50.0~75.0)
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : -50.0~75.0℃";
            // A scale of 10 and bounds of -50 to 75 describe the value in degrees; the range text
            // shown to the user gives the same limits.
            SetupControllerValue(sender, "℃", (ushort)eDataAddr.RW_SETUP_TEMPER, 10, strRange, -50, 75);
        }

        // 설정온도기준편차(0.2~9.9)
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 0.2~9.9℃";
            SetupControllerValue(sender, "℃", (ushort)eDataAddr.RW_SETUP_TEMPER_DEV, 10, strRange, .2, 9.9);
        }

        // 콤프지연시간(0,1~240)
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~240{Res2Str("sec")}";
            // The 0-means-unused option is passed together with a flag that is true when
            // recent_data[2] is zero, matching the "unused" text that UpdateUI shows for a zero
            // delay. The other delay handlers use the same pattern with recent_data 3, 5, 6 and 7.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)eDataAddr.RW_SETUP_COMP_DELAY, 1.0, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        // 펌프down설정(0,1~240)
        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~240{Res2Str("sec")}";
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)eDataAddr.RW_SETUP_PUMP_DOWN_TIME, 1.0, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        // 센서기준편차(-9.9~9.9)
        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : -9.9~9.9℃";
            // The bounds are given in ℃ (-9.9~9.9), which is raw tenths -99~99.
            ParameterSetupControllerValue(sender, "℃", (ushort)eDataAddr.RW_SETUP_SENSOR_DEV, 10, strRange, -9.9, 9.9);
        }

        // 정전후복귀시간설정(0,1~240)
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~240{Res2Str("sec")}";
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)eDataAddr.RW_SETUP_OUTAGE_RECOVERY, 1.0, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        // 정지지연시간(0,1~240)
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~240{Res2Str("sec")}";
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)eDataAddr.RW_SETUP_STOP_DELAY, 1.0, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        // 냉각팬동작시간(0,1~240)
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~240{Res2Str("sec")}";
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)eDataAddr.RW_SETUP_COOLING_FAN_DELAY, 1.0, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        // 동결방지모드(운전/상시)
        private void btnSetupFreezeMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "운전");
            values.Add(1, "상시");
            // The keys 0 and 1 and their labels match the texts that UpdateUI shows for this
            // setting, and recent_data[9] supplies the current value.
            SetupControllerListValue(sender, controller.recent_data[9], (ushort)eDataAddr.RW_SETUP_FREEZE_MODE, true, values);
        }

        // 동결방지기능선택(사용/사용안함)
        private void btnSetupFreezePrevention_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "사용안함");
            values.Add(1, "사용함");
            // Same list pattern as the freeze mode, but with recent_data[10] and the boolean
            // argument set to false.
            SetupControllerListValue(sender, controller.recent_data[10], (ushort)eDataAddr.RW_SETUP_FREEZE_PREVENTION, false, values);
        }

        // 동결방지구동온도(-20.0~20.0)
        private void btnFreezeRun_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : -20.0~20.0℃";
            // The scale of 10 turns the typed degrees into tenths, like btnSetupTemper. For
            // example, -20.0℃ is sent as -200.
            SetupControllerValue(sender, "℃", (ushort)eDataAddr.RW_SETUP_FREEZE_RUN_TEMPER, 10, strRange, -20, 20);
        }

        // 동결방지정지온도(0.0~50.0)
        private void btnFreezeStop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 0.0~50.0℃";
            // Range 0 to 50℃, sent with a scale of 10, so 50.0℃ becomes 500.
            SetupControllerValue(sender, "℃", (ushort)eDataAddr.RW_SETUP_FREEZE_STOP_TEMPER, 10, strRange, 0, 50);

        }
        #endregion

        /// <summary>
        /// Toggles power by passing recent_data[14] and mask 0x01, the same bit that UpdateUI reads
        /// to draw the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else SetupChangePowerValue((ushort)eDataAddr.DW_CURRENT_POWER, (ushort)controller.recent_data[14], 0x01);
        }

        /// <summary>
        /// Returns the view to an idle look: the animation is stopped, every LED is drawn with mask
        /// 0 (so no bit is set), and every value text is emptied. The graph points are not touched.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // 전원버튼
            SetImagePowerButton(imgPower, 0, 0x00);

            // Flash초기화
            SetLEDForSystem(0, 0x00, imgSystemPump);
            SetLEDForSystem(0, 0x00, imgSystemComp);
            SetLEDForSystem(0, 0x00, imgSystemSol);
            SetLEDForSystem(0, 0x00, imgSystemHeater);
            SetLEDForSystem(0, 0x00, imgSystemFreezePump);
            SetLEDForSystem(0, 0x00, imgSystemRemoteStop);

            SetLEDForSystem(0, 0x00, imgWarnPump);
            SetLEDForSystem(0, 0x00, imgWarnComp);
            SetLEDForSystem(0, 0x00, imgWarnWaterFlow);
            SetLEDForSystem(0, 0x00, imgWarnSensor);

            SetLEDForSystem(0, 0x00, imgInputWaterFlow);
            SetLEDForSystem(0, 0x00, imgInputComp);
            SetLEDForSystem(0, 0x00, imgInputPump);
            SetLEDForSystem(0, 0x00, imgInputRemote);

            // Text
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupFreezeWarmupSelection, "");
            UpdateTextBlock(txtSetupFreezePrevention, "");
            UpdateTextBlock(txtSetupFreezeRuning, "");
            UpdateTextBlock(txtSetupFreezeStop, "");
            UpdateTextBlock(txtCPWaterCirculation, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPPump, "");
            UpdateTextBlock(txtCPRM, "");
        }
    }
}
