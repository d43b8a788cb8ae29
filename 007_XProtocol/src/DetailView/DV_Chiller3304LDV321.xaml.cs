/*
 * Shows one chiller controller's detail panel and lets the user edit it. UpdateUI decodes a raw
 * register block into setup texts, status and warning LEDs, equipment animations and a rolling
 * outlet-temperature graph. The click handlers open editors that write values back to the same
 * register addresses (200–232). Each handler reads the current value from controller.recent_data
 * at the address minus 200; for example, address 202 uses recent_data[2] and address 232 uses
 * recent_data[32]. Graph points live in rtgraph_col1, which Init binds to the plotter once; later
 * updates only add or remove items on the plotter's dispatcher. InitializeUI returns every
 * indicator to a blank, idle state.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3304LDV321.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3304LDV321 : BaseDetailView
    {
        /// <summary>
        /// The single collection shared by the graph data source built in Init and by
        /// UpdateRealtimeGraphCall. Assigning a new instance after Init would leave the plotter
        /// drawing the old one.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Constructor
        /// </summary>
        public DV_Chiller3304LDV321()
        {
            // InitializeComponent has to come first, because Init uses the XAML elements
            // realtimePlotter and dateAxis.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor with controller & containername
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="controllerName"></param>
        public DV_Chiller3304LDV321(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Set before Init so the view is complete when constructed. imgPower_MouseUp and the
            // setup handlers read the current register values from this controller's recent_data.
            this.controller = ctrl;
            // Shows the controller's name in the panel header.
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Builds the panel's only graph line, orange and two pixels wide, labelled with the
        /// "temper" resource, over rtgraph_col1. The legend is right-aligned.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection so the plotter reads it directly. X is the item's Date converted by
        /// dateAxis, so points line up with the time axis, and Y is Rate. The graph shows what
        /// UpdateRealtimeGraphCall adds to and removes from the collection.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graphData = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graphData.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphData.SetYMapping(ci => ci.Rate);

            return graphData;
        }

        /// <summary>
        /// Null or empty data leaves the panel unchanged. Otherwise each field is read by register
        /// address through CalAddress. Temperatures are stored in tenths of a degree, and for
        /// several time fields a raw zero means the feature is disabled. The outlet temperature is
        /// kept and sent to the graph only after every other field is shown.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            int value;
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] masterdata = new byte[2];

            double roll30_value;
            string warning = string.Empty;

            ////// 설정확인

            // 설정온도
            value = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Raw tenths become degrees with one decimal: raw 235 shows "23.5℃" and raw -50 shows
            // "-5.0℃".
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value * 0.1));

            // 냉각 강전온도차
            value = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupCoolingDev, string.Format("{0:F1}℃", value * 0.1));

            // 정전검출 시간
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            // Zero shows the "unused" resource instead of "0 sec". Any other value is shown with
            // the seconds suffix, so raw 30 shows 30 followed by the "sec" string.
            if (value == 0) UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", value, Res2Str("sec")));

            // 정지딜레이
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            // 냉각딜레이
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 204);
            UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            // 압축기 딜레이
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            if (value == 0) UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            // 펌프 다운
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
            if (value == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", value, Res2Str("sec")));

            // 빙축열 운전
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            // Only 0 and 1 have resource labels; any other raw value shows the literal "Unknown".
            if (value == 0) UpdateTextBlock(txtSetupFreezingOperation, Res2Str("unused"));
            else if (value == 1) UpdateTextBlock(txtSetupFreezingOperation, Res2Str("used"));
            else UpdateTextBlock(txtSetupFreezingOperation, "Unknown");

            // 빙축열 제어온도
            value = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupFreezing, string.Format("{0:F1}℃", value * 0.1));

            // 빙축열 강전온도차
            value = CalAddress.mGetConverterAddrToInt16(data, 209);
            UpdateTextBlock(txtSetupFreezingDev, string.Format("{0:F1}℃", value * 0.1));

            // 빙축열 운전시간
            value = CalAddress.mGetConverterAddrToInt16(data, 210);
            // Unlike the stop time just below, the operation time has no zero case and always
            // shows a number of minutes.
            UpdateTextBlock(txtSetupFreezingOperationTime, string.Format("{0}{1}", value, Res2Str("minute")));

            // 빙축열 중단시간
            value = CalAddress.mGetConverterAddrToInt16(data, 211);
            if (value == 0) UpdateTextBlock(txtSetupFreezingStopTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupFreezingStopTime, string.Format("{0}{1}", value, Res2Str("minute")));

            // 저수온 경보온도
            value = CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtSetupLowTempWarning, string.Format("{0:F1}℃", value * 0.1));

            // 저수온경보 검출시간
            value = CalAddress.mGetConverterAddrToInt16(data, 213);
            if (value == 0) UpdateTextBlock(txtSetupLowTempWarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTempWarningTime, string.Format("{0}{1}", value, Res2Str("minute")));

            // 고수온 경보온도
            value = CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtSetupHighTempWarning, string.Format("{0:F1}℃", value * 0.1));

            // 고수온경보 검출시간
            value = CalAddress.mGetConverterAddrToInt16(data, 215);
            if (value == 0) UpdateTextBlock(txtSetupHighTempWarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTempWarningTime, string.Format("{0}{1}", value, Res2Str("minute")));

            ////// 실시간 데이터

            // 전원
            int idxData = CalAddress.mGetConverterAddressPos(217);
            // mGetConverterAddressPos gives the byte position of register 217, and the byte after
            // it holds the run bits. Bit 1 drives the power button. Bits 2, 4, 8, 16 and 32 light
            // the system LEDs. The same bits start the animations: 2 for the pump and
            // cooling-water pipe, 4 for the compressor and refrigerant pipe, 8 for the solenoid
            // valve and water, 16 for the heater. For example, 0x07 shows power on with pump and
            // compressor running.
            SetImagePowerButton(imgPower, data[idxData + 1], 1);
            // 유휴상태
            SetLEDForSystem(data[idxData + 1], 2, imgSystemPump);
            // 운전
            SetLEDForSystem(data[idxData + 1], 4, imgSystemComp);    
            // 배수
            SetLEDForSystem(data[idxData + 1], 8, imgSystemSol);
            // 히터
            SetLEDForSystem(data[idxData + 1], 16, imgSystemHeater);
            // 원격
            SetLEDForSystem(data[idxData + 1], 32, imgSystemRemoteStop);

            // 펌프 운전 애니메이션
            if ((data[idxData + 1] & 2) > 0) UpdateAnimation(ani, "CirculatingPump", true);
            else UpdateAnimation(ani, "CirculatingPump", false);

            // 압축기 운전 애니메이션
            if ((data[idxData + 1] & 4) > 0) UpdateAnimation(ani, "Compressor", true);
            else UpdateAnimation(ani, "Compressor", false);

            // 솔레노이드 밸브 애니메이션
            if ((data[idxData + 1] & 8) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            // 냉각수 순환 애니메이션
            if ((data[idxData + 1] & 2) > 0) UpdateAnimation(ani, "CoolingWaterPipe", true);
            else UpdateAnimation(ani, "CoolingWaterPipe", false);

            // 냉매 순환 애니메이션
            if ((data[idxData + 1] & 4) > 0) UpdateAnimation(ani, "RefrigerantPipe", true);
            else UpdateAnimation(ani, "RefrigerantPipe", false);

            // 물순환 애니메이션
            if ((data[idxData + 1] & 8) > 0) UpdateAnimation(ani, "Water", true);
            else UpdateAnimation(ani, "Water", false);

            // 히터 애니메이션
            if ((data[idxData + 1] & 16) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);

            // 경보
            idxData = CalAddress.mGetConverterAddressPos(218);

            // Register 218 carries alarms in both bytes. The byte after the position holds eight
            // alarm bits, 1 through 128, one per LED. The byte at the position itself holds three
            // more: 1, 2 and 4. For example, 0x0A in the second byte lights only the compressor
            // and sensor LEDs.
            SetLEDForWarning(data[idxData + 1], 1, imgWarnPump);        // 펌프 인터락
            SetLEDForWarning(data[idxData + 1], 2, imgWarnComp);        // 압축기 인터락
            SetLEDForWarning(data[idxData + 1], 4, imgWarnWaterFlow);   // 물흐름 인터락
            SetLEDForWarning(data[idxData + 1], 8, imgWarnSensor);      // 센서 고장
            SetLEDForWarning(data[idxData + 1], 16, imgWarnLowTemper);  // 저수온 경보
            SetLEDForWarning(data[idxData + 1], 32, imgWarnHighTemper); // 고수온 경보
            SetLEDForWarning(data[idxData + 1], 64, imgWarnHighPressure); // 고압측 압력 이상
            SetLEDForWarning(data[idxData + 1], 128, imgWarnCondenserFan); // 응축기 팬 인터락
            // 1. 저수위
            // 2. OP
            // 3. INT
            SetLEDForWarning(data[idxData], 1, imgWarnLowWaterLevel);   // 저충수경보
            SetLEDForWarning(data[idxData], 2, imgWarnOP);              // OP
            SetLEDForWarning(data[idxData], 4, imgWarnINT);             // INT

            // 출구온도
            value = CalAddress.mGetConverterAddrToInt16(data, 219);
            // The outlet temperature is kept in degrees so the same value can be pushed to the
            // graph at the end of the method.
            roll30_value = value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", roll30_value));

            // 입력
            idxData = CalAddress.mGetConverterAddressPos(220);

            // The input register's bits 1 to 16 use the system LED style, not the warning style,
            // since they show input states rather than alarms.
            SetLEDForSystem(data[idxData + 1], 1, imgInputWaterCirculation);    // 물순환 LED
            SetLEDForSystem(data[idxData + 1], 2, imgInputComp);                // 압축기 LED
            SetLEDForSystem(data[idxData + 1], 4, imgInputPump);                // 순환펌프 LED
            SetLEDForSystem(data[idxData + 1], 8, imginputHighPressure);        // 고압측 LED
            SetLEDForSystem(data[idxData + 1], 16, imgInputCondenserFan);       // 응축기 팬

            // 센서고장 판단온도차
            value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 222);
            // The editor for address 222 accepts -9.9~9.9℃, so negative raw values are expected
            // here; raw -5 shows "-0.5℃".
            UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", value * 0.1));

            // 히터 ON/OFF 제어 강/약전 온도차
            value = CalAddress.mGetConverterAddrToInt16(data, 223);
            // Zero shows "unused"; any other value is a temperature difference in tenths, the same
            // scale its editor uses.
            if (value == 0) UpdateTextBlock(txtSetupHeaterDev, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeaterDev, string.Format("{0:F1}℃", value * 0.1));

            // 순환펌프 원격/ 강제/정지 선택
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 224);
            // 0 and 1 select between the a_cp and b_cp labels; any other value shows "Unknown".
            if (value == 0) UpdateTextBlock(txtSetupCPRemote, Res2Str("a_cp"));
            else if (value == 1) UpdateTextBlock(txtSetupCPRemote, Res2Str("b_cp"));
            else UpdateTextBlock(txtSetupCPRemote, "Unknown");

            // 리모트
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
            // The detection times at 225, 229 and 230 fill the Input1, Input5 and Input6 boxes.
            // Their captions are chosen from register 231 below.
            if (value == 0) UpdateTextBlock(txtSetupInput1WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInput1WarningTime, string.Format("{0}{1}", value, Res2Str("sec")));

            // OP
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 229);
            if (value == 0) UpdateTextBlock(txtSetupInput5WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInput5WarningTime, string.Format("{0}{1}", value, Res2Str("sec")));

            // INT
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
            if (value == 0) UpdateTextBlock(txtSetupInput6WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupInput6WarningTime, string.Format("{0}{1}", value, Res2Str("sec")));

            // INT_S, OP_S, REMOTE_S
            idxData = CalAddress.mGetConverterAddressPos(231);

            // Bit 0x01 of register 231 chooses which of two fixed labels input 1 gets. The input
            // label and its detection-time caption are built from the same choice so they always
            // agree. The handler for input 1 toggles this same bit.
            warning = (data[idxData + 1] & 0x01) > 0 ? "저수위" : "물흐름";
            UpdateTextBlock(txtSetupInput1, warning);
            UpdateTextBlock(txtSetupInput1Warning, warning + " 감지시간");

            // Bit 0x10 chooses input 5's label; it is the mask btnSetupInput5_Click passes as 16.
            warning = (data[idxData + 1] & 0x10) > 0 ? "OP" : "응축기 팬";
            UpdateTextBlock(txtSetupInput5, warning);
            UpdateTextBlock(txtSetupInput5Warning, warning + " 감지시간");

            // Bit 0x20 chooses input 6's label; it is the mask btnSetupInput6_Click passes as 32.
            warning = (data[idxData + 1] & 0x20) > 0 ? "INT" : "리모트";
            UpdateTextBlock(txtSetupInput6, warning);
            UpdateTextBlock(txtSetupInput6Warning, warning + " 감지시간");

            // 기동 펌프
            value = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            // 0 shows "manual" and 1 shows "auto"; other values show "Unknown".
            if (value == 0) UpdateTextBlock(txtSetupPump, Res2Str("manual"));
            else if (value == 1) UpdateTextBlock(txtSetupPump, Res2Str("auto"));
            else UpdateTextBlock(txtSetupPump, "Unknown");

            // 실시간 온도 그래프 업데이트
            UpdateRealtimeGraph(roll30_value);
        }

        /// <summary>
        /// Delegate type used only to post UpdateRealtimeGraphCall with its single temperature
        /// argument.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the change on the plotter's dispatcher and returns at once. The
            // collection bound to the graph is therefore only changed on that dispatcher's thread,
            // and UpdateUI does not wait for the redraw.
            realtimePlotter.Dispatcher.BeginInvoke(
            new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
            value1
            );
        }

        /// <summary>
        /// Runs on the dispatcher. It trims expired points from the front, skips a point not newer
        /// than the last one, then appends the new reading.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp taken at the start is used both for the freshness check and for the
            // new point.
            DateTime now = System.DateTime.Now;

            try
            {
                // ObservableCollection에 있는 데이터 삭제 (그래프는 주기별로 Clear() 해두지 않음)
                while (true)
                {
                    // Points are appended in time order, so removal stops at the first point still
                    // inside the window. The loop also ends when the collection empties. With a
                    // RealtimeGraphWidth of 10, points older than 600 seconds are removed.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem i = rtgraph_col1[0];

                        if ((System.DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // 이전 값을 비교해 갱신 전이면 무시
                if (rtgraph_col1.Count > 0)
                {
                    // If the last point's time is not earlier than now, for example when two
                    // updates fall within one clock tick, the reading is dropped. This keeps X
                    // values strictly increasing.
                    RealtimeGraphItem i = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= i.Date) return;
                }

                // 데이터 체인지
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so a failed graph
                // update does not propagate out of the dispatcher callback.
                Logging.PrintLog("DV_Chiller3304LDV321::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Unlike the other handlers, the power toggle checks for a missing controller and
            // shows an error box before any write.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            // Passes register 217's current value from recent_data[17] and bit 1, the same bit
            // UpdateUI uses for the power image.
            SetupChangePowerValue(217, (ushort)controller.recent_data[17], 1);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) 
        {
            // The range text only labels the dialog; the numeric limits are the last two
            // arguments.
            string rangestring = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            // A scale of 10 turns an entered degree value into the stored tenths, so 23.5 becomes
            // 235. Limits are -35 to 75.
            SetupControllerValue(sender, "℃", 200, 10, rangestring, -35, 75);
        }
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10, rangestring, 0.2, 9.9);
        }
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Besides the 1~240 range, this editor allows 0, labelled "unused", to disable the
            // feature. The last argument tells it whether the stored value currently equals 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 203, 1, rangestring, 1, 240);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 204, 1, rangestring, 1, 240);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }
        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }
        private void btnSetupFreezingOperation_Click(object sender, RoutedEventArgs e)
        {
            // The list pairs each raw value with the label UpdateUI shows for it: 0 is unused and
            // 1 is used.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Opens a choice editor seeded with the stored value from recent_data[7] for address
            // 207.
            SetupControllerListValue(sender, controller.recent_data[7], 207, true, list);
        }
        private void btnSetupFreezing_Click(object sender, RoutedEventArgs e) 
        {
            string rangestring = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 208, 10, rangestring, -35, 75);
        }

        private void btnSetupFreezingDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // Range 0.1 to 30.0 degrees, stored in tenths, so raw 1 to 300.
            SetupControllerValue(sender, "℃", 209, 10, rangestring, 0.1, 30);
        }

        private void btnSetupFreezingOperationTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 210, 1, rangestring, 1, 240);
        }

        private void btnSetupFreezingStopTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            // As for the other disable-able times, 0 means "unused" and 1 to 240 are minutes.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 211, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupLowTempWarning_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
            // Alarm temperatures share one 0 to 50 degree range, stored in tenths.
            SetupControllerValue(sender, "℃", 212, 10, rangestring, 0, 50);
        }

        private void btnSetupLowTempWarningTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 213, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupHighTempWarning_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 214, 10, rangestring, 0, 50);
        }

        private void btnSetupHighTempWarningTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 215, 1, rangestring, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 216 is edited here with 1 to 250 seconds, or 0 for unused. The current value
            // comes from recent_data[16].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 216, 1, rangestring, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Uses ParameterSetupControllerValue with a signed range of -9.9 to 9.9, matching the
            // negative values UpdateUI can show for address 222.
            ParameterSetupControllerValue(sender, "℃", 222, 10, rangestring, -9.9, 9.9);
        }

        private void btnSetupCPRemoteSelection_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("a_cp"));
            list.Add(1, Res2Str("b_cp"));

            // Seeded from recent_data[24]; the labels match the two values UpdateUI decodes for
            // address 224.
            SetupControllerListValue(sender, controller.recent_data[24], 224, true, list);
        }

        private void btnSetupHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // The scale of 10 matches the tenths UpdateUI shows; 0.1~20.0℃ is the raw range 1~200.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 223, 10, rangestring, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupInput1WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The input 1 detection time: 1 to 250 seconds, with 0 allowed as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, rangestring, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupInput5WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same rule for input 5's time at address 229.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 229, 1, rangestring, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        private void btnSetupInput6WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string rangestring = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same rule for input 6's time at address 230.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 230, 1, rangestring, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            // The start-pump mode at 232: 0 is manual and 1 is auto, as UpdateUI labels them.
            SetupControllerListValue(sender, controller.recent_data[32], 232, true, list);
        }

        /// <summary>
        /// Returns the text of the first TextBlock inside a button whose content is a StackPanel
        /// with at least two children, with every colon removed. For any other layout, or a
        /// non-button sender, it returns an empty string.
        /// </summary>
        private string GetBtnTitle(object obj)
        {
            Button btn = obj as Button;
            if (btn == null) return string.Empty;

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return string.Empty;

            if (sp.Children.Count < 2) return string.Empty;

            TextBlock tb = sp.Children[0] as TextBlock;
            if (tb == null) return string.Empty;

            return tb.Text.Replace(":", "");
        }

        private void btnSetupInput1_Click(object sender, RoutedEventArgs e)
        {
            // Inputs 1, 5 and 6 share register 231 and differ only by bit mask: 1 here, then 16
            // and 32. These are the bits UpdateUI tests to pick each input's label.
            ushort posaddr = 231;
            ushort val = 1;

            // The two labels are passed in the same order as UpdateUI's choice: the first for the
            // bit set, the second for it clear.
            SettingBitValue3(sender, posaddr, val, val, Res2Str("low_water_level"), Res2Str("water_flow"));
        }

        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ushort posaddr = 231;
            ushort val = 16;

            // The bit-set label is the literal "OP", as in UpdateUI.
            SettingBitValue3(sender, posaddr, val, val, "OP", Res2Str("condenser_fan"));
        }

        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            ushort posaddr = 231;
            ushort val = 32;

            // The bit-set label is the literal "INT", as in UpdateUI.
            SettingBitValue3(sender, posaddr, val, val, "INT", Res2Str("remote"));
        }

        /// <summary>
        /// Puts the panel in an idle, empty state. It stops the animations, passes zero data to the
        /// power button and every LED, and blanks the value texts. The graph collection is left as
        /// it is.
        /// </summary>
        public override void InitializeUI()
        {
            // 애니메이션
            RunAnimation(ani, false);

            // A zero value with a zero bit leaves the power button in its off image.
            SetImagePowerButton(imgPower, 0, 0);

            // 시스
            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            // The warning LEDs are reset here with the system LED helper and zero data, like the
            // status LEDs above.
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHighPressure);
            SetLEDForSystem(0, 0, imgWarnCondenserFan);
            SetLEDForSystem(0, 0, imgWarnLowWaterLevel);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnINT);

            // The input LEDs get their own masks, 1 to 16, but with zero data.
            SetLEDForSystem(0, 1, imgInputWaterCirculation);
            SetLEDForSystem(0, 2, imgInputComp);
            SetLEDForSystem(0, 4, imgInputPump);
            SetLEDForSystem(0, 8, imginputHighPressure);
            SetLEDForSystem(0, 16, imgInputCondenserFan);

            // Blanked rather than given a placeholder so no old reading remains until the next
            // UpdateUI.
            UpdateTextBlock(curTemper, "");
            
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeaterDev, "");
            UpdateTextBlock(txtSetupFreezingOperation, "");
            UpdateTextBlock(txtSetupFreezing, "");
            UpdateTextBlock(txtSetupFreezingDev, "");
            UpdateTextBlock(txtSetupFreezingOperationTime, "");
            UpdateTextBlock(txtSetupFreezingStopTime, "");
            UpdateTextBlock(txtSetupLowTempWarning, "");
            UpdateTextBlock(txtSetupLowTempWarningTime, "");
            UpdateTextBlock(txtSetupHighTempWarning, "");
            UpdateTextBlock(txtSetupHighTempWarningTime, "");

            // The input labels and captions are cleared too, because UpdateUI rebuilds them from
            // register 231 on every update.
            UpdateTextBlock(txtSetupInput1, "");
            UpdateTextBlock(txtSetupInput5, "");
            UpdateTextBlock(txtSetupInput6, "");
            UpdateTextBlock(txtSetupInput1Warning, "");
            UpdateTextBlock(txtSetupInput5Warning, "");
            UpdateTextBlock(txtSetupInput6Warning, "");
            UpdateTextBlock(txtSetupInput1WarningTime, "");
            UpdateTextBlock(txtSetupInput5WarningTime, "");
            UpdateTextBlock(txtSetupInput6WarningTime, "");
            // The pump-selection text is also cleared. txtSetupPump, txtSetupCompWarning and
            // txtSetupCPRemote-related boxes are otherwise set only by UpdateUI.
            UpdateTextBlock(txtSetupCPRemote, "");
        }
    }
}
