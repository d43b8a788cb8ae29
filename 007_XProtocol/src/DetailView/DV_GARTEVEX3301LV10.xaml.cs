/*
 * Decodes a controller's status frame into this detail view's setup text blocks, status LEDs,
 * equipment animation and a rolling temperature graph. The controller's defrost, compressor and
 * fan outputs drive that display. UpdateUI reads fixed byte offsets from each frame. It then hands
 * the sensed temperature to UpdateRealtimeGraph, which queues the point onto the plotter's
 * dispatcher, where UpdateRealtimeGraphCall trims and appends to the shared rtgraph_col1
 * collection. The click handlers open setup dialogs keyed by parameter numbers 200–213 and 215,
 * reading current values from controller.recent_data at index number minus 200. InitializeUI
 * clears all of it.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    public partial class DV_GARTEVEX3301LV10 : BaseDetailView
    {
        /// <summary>
        /// 온도 실시간 그래프 데이타
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

        /// <summary>
        /// Initialize Instance
        /// </summary>
        public DV_GARTEVEX3301LV10()
            : base()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Realtime graph
            Color[] colors = { Color.FromRgb(255, 161, 0) };
            // Plots rtgraph_col1 as a single orange line, 2 units thick, labelled with the
            // localized "temper" string; later changes to that collection are what the line shows.
            // This constructor leaves controller unassigned, so UpdateUI returns early unless
            // controller is set elsewhere.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                colors[0],
                2,
                Res2Str("temper"));
            // Only this constructor moves the legend to the right; the controller-aware
            // constructor keeps the plotter's default legend placement.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Initialize Instance
        /// </summary>
        /// <param name="ctrl">System Controller</param>
        public DV_GARTEVEX3301LV10(Common.Controller ctrl, string controllerName)
            : base()
        {
            // This call is required by the designer.
            InitializeComponent();
            // Shows the name passed by the caller in the header text block before any frame
            // arrives.
            UpdateTextBlock(txtDetailController, controllerName);

            // UpdateUI and the setup handlers read ProtocolKey and recent_data from this
            // controller.
            controller = ctrl;

            // Realtime graph
            Color[] colors = { Color.FromRgb(255, 161, 0) };
            // Same single-line graph setup as the parameterless constructor, bound to the same
            // rtgraph_col1 collection.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                colors[0],
                2,
                Res2Str("temper"));
        }

        /// <summary>
        /// Create Graph Data Source
        /// </summary>
        /// <param name="rates"></param>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the caller's collection itself rather than a copy, so items added to or
            // removed from rates later are what the data source reads.
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted through dateAxis, so points line up with the
            // plotter's time axis.
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored reading, already scaled to degrees by UpdateUI.
            graph.SetYMapping(ci => ci.Rate);
            return graph;
        }

        /// <summary>
        /// 데이타를 이용하여 제어 UI 갱신
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Null, empty and no-controller cases all leave the display unchanged. Beyond this
            // check, the offsets read below run up to 38, so a frame needs at least 39 bytes.
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            // Reused scratch buffer: each field puts its even-offset byte in slot 0 and its
            // odd-offset byte in slot 1.
            byte[] tempB = new byte[2];

            // 설정 온도
            tempB[0] = data[4]; tempB[1] = data[3];
            // On a little-endian host BitConverter reads slot 0 as the low byte, so the frame
            // carries each value high byte first. For example, data[3]=0xFF and data[4]=0x38 give
            // 0xFF38 = -200, which is shown as -20℃.
            Int16 dataValue = BitConverter.ToInt16(tempB, 0);
            // Temperatures are sent in tenths of a degree; this matches the scale 10 passed by
            // btnSetupTemper_Click.
            double doubleValue = dataValue * 0.1;
            string value = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, value);
            // The same setpoint is shown both on the main panel and in the setup list.
            UpdateTextBlock(txtSetupTemper, value);

            // 온도차
            tempB[0] = data[6]; tempB[1] = data[5];
            dataValue = BitConverter.ToInt16(tempB, 0);
            doubleValue = dataValue * 0.1;
            value = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, value);

            // 제상주기
            tempB[0] = data[8]; tempB[1] = data[7];
            // Unsigned read: 0 means the defrost cycle is off, and any other value is a count of
            // hours, e.g. 6 shows as 6 followed by the localized hour unit.
            ushort uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("unused");
            else
                value = uintValue.ToString() + Res2Str("hour");
            UpdateTextBlock(txtSetupDefrostCycle, value);

            // 제상시간
            tempB[0] = data[10]; tempB[1] = data[9];
            // The minute count is shown as-is with no zero case, in line with the 1~59 range the
            // setup dialog offers.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            value = uintValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, value);

            // 감지부온도센서 조정
            tempB[0] = data[12]; tempB[1] = data[11];
            // Only the low byte data[12] is used, read as a signed byte. For example, 0xFB is -5,
            // shown as -0.5℃, which fits the -5~5 setup range.
            sbyte sbyteValue = (sbyte)data[12];
            doubleValue = sbyteValue * 0.1;
            value = doubleValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, value);

            // LOW 온도 경보
            tempB[0] = data[14]; tempB[1] = data[13];
            // The threshold below which the alarm reads as unused depends on the protocol variant.
            // A ProtocolKey that matches no case leaves txtSetupLowTemper untouched.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            switch (controller.ProtocolKey)
            {
                case "UCSS3301LINTV100001":
                    // At 19 or below the alarm is off. For example, 19 shows "unused" and 20 shows
                    // 2℃, which matches the 2.0~30.0 range and the matched value 19 used in
                    // btnSetupLowTemper_Click.
                    if (uintValue > 19)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupLowTemper, value);
                    break;
                case "UCSS3301LINTV240002":
                    // For this variant only 0 means off, so 1 already shows as 0.1℃.
                    if (uintValue > 0)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupLowTemper, value);
                    break;
                case "UCSS3301XINTV221001":
                    // For this variant 4 or below means off; 5 shows as 0.5℃, the bottom of its
                    // setup range.
                    if (uintValue > 4)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupLowTemper, value);
                    break;
            }

            // HI 온도 경보
            tempB[0] = data[16]; tempB[1] = data[15];
            // Same per-variant off thresholds as the low alarm, applied to the word at offsets
            // 15–16.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            switch (controller.ProtocolKey)
            {
                case "UCSS3301LINTV100001":
                    if (uintValue > 19)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupHiTemper, value);
                    break;
                case "UCSS3301LINTV240002":
                    if (uintValue > 0)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupHiTemper, value);
                    break;
                case "UCSS3301XINTV221001":
                    if (uintValue > 4)
                    {
                        doubleValue = uintValue * 0.1;
                        value = doubleValue.ToString() + "℃";
                    }
                    else
                        value = Res2Str("unused");
                    UpdateTextBlock(txtSetupHiTemper, value);
                    break;
            }

            // 가온 온도
            tempB[0] = data[18]; tempB[1] = data[17];
            uintValue = BitConverter.ToUInt16(tempB, 0);
            // 10 or below means heating is off; 11 shows as 1.1℃, the lower bound
            // btnSetupHeatingTolerance_Click offers.
            if (uintValue > 10)
            {
                doubleValue = uintValue * 0.1;
                value = doubleValue.ToString() + "℃";
            }
            else
                value = Res2Str("unused");
            UpdateTextBlock(txtSetupHeatingTolerance, value);

            // 제상방법
            tempB[0] = data[20]; tempB[1] = data[19];
            // Two-way choice: 0 means natural defrost and any nonzero value means heater, matching
            // list items 0 and 1 in btnSetupDefrostType_Click.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("natural");
            else
                value = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, value);

            // 제상시표시
            tempB[0] = data[22]; tempB[1] = data[21];
            // 0 shows the defrosting indication and any nonzero value shows the temperature,
            // mirroring the list in btnSetupDefrostDisplay_Click.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("defrosting2");
            else
                value = Res2Str("temp_display");
            UpdateTextBlock(txtSetupDefrostDisplay, value);

            // 제상후 송풍지연시간
            tempB[0] = data[24]; tempB[1] = data[23];
            // 0 means unused; other values are shown as a bare number with no unit appended.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
            {
                value = Res2Str("unused");
            }
            else
            {
                value = uintValue.ToString();
            }
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, value);

            // 송풍모드
            tempB[0] = data[26]; tempB[1] = data[25];
            // 0 is manual and anything else is auto, matching list items 0 and 1 in the fan mode
            // handler.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("manual");
            else
                value = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, value);

            // 펌프 다운
            tempB[0] = data[28]; tempB[1] = data[27];
            // 0 means pump-down is off; otherwise the value is a count of minutes.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("unused");
            else
                value = uintValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupPumpDown, value);

            // 제상감지방식
            tempB[0] = data[30]; tempB[1] = data[29];
            // Values 0, 1 and 2 map to the three list items offered by btnSetupDefrost_Click.
            uintValue = BitConverter.ToUInt16(tempB, 0);
            if (uintValue == 0)
                value = Res2Str("defrost_input");
            else if (uintValue == 1)
                value = Res2Str("defrost_cycle");
            else if (uintValue == 2)
                value = Res2Str("comp_run_time");
            // The text shown is whatever value holds when the chain above ends.
            UpdateTextBlock(txtSetupDefrost, value);

            // 전원
            SetImagePowerButton(imgPower, data[34], 1);

            // 강제 제상
            SetImageDefrostButton(imgForcedDefrost, data[34], 2);

            // 동작 상태
            SetLEDForSystem(data[34], 2, imgSystemDefrost);
            // Each call tests one bit of the output-status byte data[34]: 2 defrost, 4 solenoid, 8
            // compressor, 16 fan, 32 defrost heater, 64 room heater. Bit 1 drives the power button
            // above.
            SetLEDForSystem(data[34], 4, imgSystemSol);
            SetLEDForSystem(data[34], 8, imgSystemComp);
            SetLEDForSystem(data[34], 16, imgSystemFan);
            SetLEDForSystem(data[34], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[34], 64, imgSystemRoomHeater);

            // 보호 기능 상태
            SetLEDForWarning(data[36], 1, imgWarnSensor);
            // Protection flags come from data[36]: 1 sensor, 2 compressor, 4 high pressure, 16 low
            // temperature, 32 high temperature.
            SetLEDForWarning(data[36], 2, imgWarnComp);
            SetLEDForWarning(data[36], 4, imgWarnHiPress);
            SetLEDForWarning(data[36], 16, imgWarnLowTemper);
            SetLEDForWarning(data[36], 32, imgWarnHiTemper);

            // 감지 온도
            tempB[0] = data[38]; tempB[1] = data[37];
            // Signed, like the setpoint; e.g. 250 becomes 25.0, and F1 keeps one decimal so the
            // main panel reads "25.0℃" rather than "25℃".
            dataValue = BitConverter.ToInt16(tempB, 0);
            doubleValue = dataValue * 0.1;
            double sensorValue = doubleValue;
            value = string.Format("{0:F1}℃", sensorValue);
            UpdateTextBlock(txtCurTemperMainPanel, value);

            // 제어 화면의 애니메이션을 변경
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // The animations reuse the output bits of data[34]; the defrost animation above runs
            // when any of bits 0x02, 0x20 or 0x40 is set.
            if ((data[34] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // The compressor bit drives both the compressor and condenser parts together.
            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            // The fan bit 0x10 drives the evaporator animation.
            if ((data[34] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The pipe animates while either the solenoid or the compressor output is on.
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // 실시간 그래프 업데이트
            UpdateRealtimeGraph(sensorValue);
        }

        /// <summary>
        /// Posts the point to the plotter's Dispatcher with BeginInvoke, so rtgraph_col1 is only
        /// changed on that dispatcher's thread, and the caller does not wait for the graph update.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Runs on the plotter's dispatcher. It drops points that have aged out of the graph
        /// window, then appends one timestamped point unless one already exists for this instant or
        /// later.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured before the trim loop, so the duplicate check below compares against the
            // moment the call started.
            DateTime currentTime = DateTime.Now;

            try
            {
                // 그래프 넓이보다 이전 데이타는 지툠
                while (true)
                {
                    // Items are appended in time order, so the loop only needs to look at the
                    // oldest item and stops at the first one still inside the window.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        double checkTime = (DateTime.Now - item.Date).TotalSeconds;
                        // RealtimeGraphWidth is in minutes; a width of 10 keeps points younger
                        // than 600 seconds.
                        if (checkTime > XProtocolManager.Instance().RealtimeGraphWidth * 60) // 분을 초로 환산
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // 마지막에 갱신한 시각과 현재 시각이 같다면 데이타 갱신 및 Dispatcher 호출 중단
                if (rtgraph_col1.Count > 0)
                {
                    // If the newest point is stamped at or after currentTime, nothing is added, so
                    // two updates arriving within one clock tick produce a single point.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (currentTime <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = currentTime,
                    Rate = value1,
                });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and swallowed, so a failing graph
                // update does not stop later ones.
                Util.Logging.PrintLog(string.Format("DV_GARTEVEX3301LV24::UpdateRealtimeGraphCall() : {0}", ex.Message + "\n" + ex.StackTrace));
            }
        }

        #region ========== 제어 ==========
        /// <summary>
        /// 설정온도
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 200, with scale 10 matching the tenths UpdateUI decodes, limited to
            // -45~45℃.
            SetupControllerValue(
                Res2Str("set_temp"),
                txtSetupTemper.Text, "℃", 200, 10,
                string.Format("{0}:-45~45℃", Res2Str("range")),
                -45, 45);
        }

        /// <summary>
        /// 온도차
        /// </summary>
        private void btnSetupToleranceTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 201, scale 10, 0.1~12.7℃.
            ParameterSetupControllerValue(
                Res2Str("cooling_dev"),
                txtSetupToleranceTemper.Text, "℃", 201, 10,
                string.Format("{0}:0.1~12.7℃", Res2Str("range")),
                0.1, 12.7);
        }

        /// <summary>
        /// 제상주기
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 202 uses scale 1 because the cycle is a whole number of hours; 0 is
            // allowed and UpdateUI shows it as unused.
            ParameterSetupControllerValue(
                Res2Str("defrost_cycle"),
                txtSetupDefrostCycle.Text, Res2Str("hour"), 202, 1,
                string.Format("{0}:0~24{1}", Res2Str("range"), Res2Str("hour")),
                0, 24);
        }

        /// <summary>
        /// 제상시간
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 203, whole minutes from 1 to 59.
            ParameterSetupControllerValue(
                Res2Str("defrost_time"),
                txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1,
                string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")),
                1, 59);
        }

        /// <summary>
        /// 감지부온도센서 조정
        /// </summary>
        private void btnSetupSensorTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 204, scale 10, -5~5℃, which is -50~50 in the tenths read from the single
            // signed byte in UpdateUI.
            ParameterSetupControllerValue(
                Res2Str("sensor_cal"),
                txtSetupSensorTolerance.Text, "℃", 204, 10,
                string.Format("{0}:-5~5℃", Res2Str("range")),
                -5, 5);
        }

        /// <summary>
        /// LOW 온도 경보
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Range and "unused" marker value differ per protocol variant, matching the thresholds
            // UpdateUI applies. recent_data[5] equal to the marker means the alarm is currently
            // off. An unknown ProtocolKey opens no dialog.
            switch (controller.ProtocolKey)
            {
                case "UCSS3301LINTV100001":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_low_temper"),
                        txtSetupLowTemper.Text, "℃", 205, 10,
                        string.Format("{0}:2.0~30.0℃", Res2Str("range")),
                        2, 30,
                        true, 19, Res2Str("unused"),
                        (controller.recent_data[5] == 19));
                    break;
                case "UCSS3301LINTV240002":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_low_temper"),
                        txtSetupLowTemper.Text, "℃", 205, 10,
                        string.Format("{0}:0.1~20.0℃", Res2Str("range")),
                        0.1, 20,
                        true, 0, Res2Str("unused"),
                        (controller.recent_data[5] == 0));
                    break;
                case "UCSS3301XINTV221001":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_low_temper"),
                        txtSetupLowTemper.Text, "℃", 205, 10,
                        string.Format("{0}:0.5~20.0℃", Res2Str("range")),
                        0.5, 20.0,
                        true, 4, Res2Str("unused"),
                        (controller.recent_data[5] == 4)); 
                    break;
            }
        }

        /// <summary>
        /// HI 온도 경보
        /// </summary>
        private void btnSetupHiTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Same per-variant rules as the low alarm, for parameter 206 read from recent_data[6].
            switch (controller.ProtocolKey)
            {
                case "UCSS3301LINTV100001":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_high_temper"),
                        txtSetupHiTemper.Text, "℃", 206, 10,
                        string.Format("{0}:2.0~30.0℃", Res2Str("range")),
                        2, 30,
                        true, 19, Res2Str("unused"),
                        (controller.recent_data[6] == 19));
                    break;
                case "UCSS3301LINTV240002":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_high_temper"),
                        txtSetupHiTemper.Text, "℃", 206, 10,
                        string.Format("{0}:0.1~20.0℃", Res2Str("range")),
                        0.1, 20,
                        true, 0, Res2Str("unused"),
                        (controller.recent_data[6] == 0));
                    break;
                case "UCSS3301XINTV221001":
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("alarm_high_temper"),
                        txtSetupHiTemper.Text, "℃", 206, 10,
                        string.Format("{0}:0.5~20.0℃", Res2Str("range")),
                        0.5, 20.0,
                        true, 4, Res2Str("unused"),
                        (controller.recent_data[6] == 4)); 
                    break;
            }
        }

        /// <summary>
        /// 가온 온도
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 207: raw value 10 is the "unused" marker, matching UpdateUI's off case at
            // 10 or below; enabled values run 1.1~20.0℃.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_dev"),
                txtSetupHeatingTolerance.Text, "℃", 207, 10,
                string.Format("{0}:1.1~20.0℃", Res2Str("range")),
                1.1, 20,
                true, 10, Res2Str("unused"),
                (controller.recent_data[7] == 10));
        }

        /// <summary>
        /// 제상방법
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Keys are the raw values written to parameter 208; the current selection comes from
            // recent_data[8].
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        /// <summary>
        /// 제상시표시
        /// </summary>
        private void btnSetupDefrostDisplay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 209, two choices keyed 0 and 1, current value from recent_data[9].
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add(0, Res2Str("defrosting2"));
            items.Add(1, Res2Str("temp_display"));

            SetupControllerListValue(Res2Str("defrost_display"), controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// 제상후 송풍지연시간
        /// </summary>
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The delay is stored in whole seconds, as UpdateUI shows it.
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("airblow_delay"),
                    txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), 210, 1,
                    string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec")),
                    1, 240,
                    true, 0, Res2Str("unused"),
                    (controller.recent_data[10] == 0));
        }

        /// <summary>
        /// 송풍모드
        /// </summary>
        private void btnSetupAirBlowControl_Cooling_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 211, manual 0 or auto 1, current value from recent_data[11].
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// 펌프 다운
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 212: 0 is the "unused" marker, and enabled values run 1~30 minutes.
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("pump_down"),
                    txtSetupPumpDown.Text, Res2Str("minute"), 212, 1,
                    string.Format("{0}:1~30{1}", Res2Str("range"), Res2Str("minute")),
                    1, 30,
                    true, 0, Res2Str("unused"),
                    (controller.recent_data[12] == 0));
        }

        /// <summary>
        /// 제상감지방식
        /// </summary>
        private void btnSetupDefrost_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Parameter 213, three choices keyed 0–2 in the same order UpdateUI decodes them.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add(0, Res2Str("defrost_input"));
            items.Add(1, Res2Str("defrost_cycle"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(Res2Str("set_defrost"), controller.recent_data[13], 213, true, items);
        }
        #endregion

        #region ========== 버튼 ==========
        /// <summary>
        /// 전원
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user gets an error box
            // instead of a dialog.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Power and forced defrost both write parameter 215, starting from its current value
            // recent_data[15]; the last argument is bit 1 here, the same bit SetImagePowerButton
            // reads from data[34].
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }

        /// <summary>
        /// 강제 제상
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same parameter 215 as the power button, but acting on bit 2, the bit
            // SetImageDefrostButton reads from data[34].
            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }
        #endregion

        /// <summary>
        /// 전원 OFF 에 따른 LED 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Initialize Animation
            RunAnimation(ani, false);

            // Initiailize LEDs
            SetImagePowerButton(imgPower, 0, 0);
            // A value and mask of 0 turn every LED off, including the protection LEDs, which are
            // reset through the same call.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnHiPress);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);

            // Initialize TextBlock
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            // Empty strings clear every text block UpdateUI fills, so stale readings do not stay
            // on screen after power off.
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostDisplay, "");
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDefrost, "");
        }
    }
}
