/*
 * Shows the state of one tank-heating controller and lets the user change its settings. UpdateUI
 * decodes a raw status frame at fixed byte offsets into text blocks, contact labels, LED images
 * and the current temperature, and feeds that temperature to a realtime line graph. Graph points
 * live in one shared collection that is only changed on the plotter's dispatcher. The click
 * handlers open setup dialogs, passing a setting code, a scale factor, a range and the current raw
 * value from controller.recent_data. InitializeUI blanks every indicator and label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_UCDWTankControlV100.xaml에 대한 상호 작용 논리
    /// </summary>        
    public partial class DV_UCDWTankControlV100 : BaseDetailView {
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        /// <summary>
        /// Temperature points bound to the realtime graph, kept in time order.
        /// UpdateRealtimeGraphCall trims old points from the front and appends new ones at the end.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private delegate void UpdateRealtimGraphDelegate(double value);


        /// <summary>
        /// Does not assign controller, so the setup handlers that read controller.recent_data rely
        /// on whatever the base class holds.
        /// </summary>
        public DV_UCDWTankControlV100() {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs so it is available to the handlers as soon as
        /// the view is built.
        /// </summary>
        public DV_UCDWTankControlV100(Common.Controller ctrl, string controllerName) {
            InitializeComponent();
            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent because it uses realtimePlotter. The collection is
        /// created before being wrapped as a data source, so the graph and UpdateRealtimeGraphCall
        /// share the same instance. A single orange line of width 2 is added.
        /// </summary>
        private void Init() {
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                new Color[] { Color.FromRgb(255, 161, 0) }[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// X values are the item timestamps converted through dateAxis, so points line up with the
        /// date axis. Y is the stored temperature.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Only null or empty frames are rejected. Any other frame must be at least 127 bytes long,
        /// because the last read is data[126]. Every 16-bit field uses data[offset] as the low byte
        /// and data[offset - 1] as the high byte on a little-endian machine. Example: data[5]=0x00
        /// and data[6]=0xFA give bytes {0xFA,0x00}, which is 250, shown as 25 ℃. data[5]=0xFF and
        /// data[6]=0x38 give -200, shown as -20 ℃.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            if (data == null) return;
            if (data.Length == 0) return;
            // Scratch buffer reused for every two-byte field. Both bytes are overwritten before
            // each conversion.
            byte[] bytes = new byte[2];
            // setup 희망온도
            ushort offset = 0;
            // Each offset names the low byte of its field, so the high byte sits one position
            // earlier.
            offset = 6;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            short stemp = BitConverter.ToInt16(bytes, 0);
            // Temperatures are signed tenths of a degree.
            double gtemp_set = stemp * 0.1;
            string svalue = gtemp_set.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, svalue);

            // setup 난방편차
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            stemp = BitConverter.ToInt16(bytes, 0);
            gtemp_set = stemp * 0.1;
            svalue = gtemp_set.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, svalue);
            // setup 난방지연
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            // The heating delay is read unsigned, in whole seconds, and has no "unused" case,
            // unlike the timers below.
            ushort usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, svalue);
            // setup 온도센서 보정
            offset = 24;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            stemp = BitConverter.ToInt16(bytes, 0);
            gtemp_set = stemp * 0.1;
            svalue = gtemp_set.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCal, svalue);
            // setup 정전 복귀 시간
            offset = 36;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            // Zero means the function is off, so a label is shown instead of "0 sec".
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, svalue);
            // setup 펌프 정지 지연
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, svalue);
            // setup 접점 설정
            offset += 2;
            // One byte holds five contact flags: 0x1 pump, 0x2 water flow, 0x4 pump run, 0x8
            // heater, 0x10 remote. A clear bit shows N.O and a set bit shows N.C.
            UpdateTextBlock(txtPumpContact, (data[offset] & 0x1) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtWaterFlowContact, (data[offset] & 0x2) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtPumpRunContact, (data[offset] & 0x4) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtHeaterContact, (data[offset] & 0x8) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtRemoteContact, (data[offset] & 0x10) == 0 ? "N.O" : "N.C");
            // setup 펌프 입력 감지 시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            // The alarm detection timers at offsets 44 to 52 follow the same rule as the outage
            // timers: 0 shows as unused, anything else as seconds.
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPump, svalue);
            // setup 물흐름 입력 감지 시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmWaterFlow, svalue);
            // setup 펌프 기동 입력 감지 시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPumpRun, svalue);
            // setup 히터 입력 감지 시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHeater, svalue);
            // setup 리모트 입력 감지 시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, svalue);
            // setup 히터이평감도
            offset = 60;
            // Codes 0, 1 and 2 map to 32, 64 and 128, the same list that
            // btnSetupSensorSensitivity_Click offers.
            if (data[offset] == 0x0) svalue = "32회";
            else if (data[offset] == 0x1) svalue = "64회";
            else if (data[offset] == 0x2) svalue = "128회";
            UpdateTextBlock(txtSetupSensorSensitivity, svalue);
            // setup 펌프 누적시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            // Running hours are unsigned, so each counter shows 0 to 65535 hours.
            usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPumpAccumTime, svalue);
            // setup 히터1 누적시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, svalue);
            // setup 히터2 누적시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, svalue);
            // setup 히터3 누적시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, svalue);
            // setup 히터4 누적시간
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            usltemp = BitConverter.ToUInt16(bytes, 0);
            svalue = usltemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, svalue);

            // setup 난방순환방식
            offset = 78;
            // 0 selects sequential switching and 1 selects runtime, matching the list in
            // btnSetupHeatingSwitching_Click.
            if (data[offset] == 0x0) svalue = Res2Str("sequencial");
            else if (data[offset] == 0x1) svalue = Res2Str("runtime");
            UpdateTextBlock(txtSetupHeatingSwitching, svalue);
            // setup 난방단계
            offset += 2;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            // Zero means no heating step. Otherwise the count of steps is shown, matching the 0 to
            // 4 list in btnSetupHeatingStep_Click.
            usltemp = BitConverter.ToUInt16(bytes, 0);
            if (usltemp == 0) svalue = Res2Str("unused");
            else svalue = usltemp.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, svalue);

            // Control Status
            // 제어상태1, 번지사용, 전원상태, 0x0100(1:Init 모드, 0:일반 모드)
            offset = 102;
            // Byte 102 drives two indicators: bit 0x1 sets the power button image and bit 0x20
            // sets the system pump LED.
            SetImagePowerButton(imgPower, data[offset], 1);
            // 시스템 상태, 동작중, 0x20(시스템펌프)
            SetLEDForSystem(data[offset], 32, imgSystemPump);

            // 경고, 
            offset += 2;
            // Warning bits 16, 64 and 128 come from byte 104. The heater warning is bit 1 of byte
            // 103, the high byte of the same word.
            SetLEDForWarning(data[offset], 16, imgWarnTemperSensor);
            SetLEDForWarning(data[offset], 64, imgWarnPump);
            SetLEDForWarning(data[offset], 128, imgWarnWaterCirculation);
            SetLEDForWarning(data[offset - 1], 1, imgWarnHeater);

            // Output상태, 1(시스템펌프)/2(히터1)/4(히터2)/8(히터3)/16(히터4)
            offset = 108;
            // Output byte bits: 1 pump, 2 to 16 heaters 1 to 4.
            SetLEDForSystem(data[offset], 1, imgOutputPump);
            SetLEDForSystem(data[offset], 2, imgOutputHeater1);
            SetLEDForSystem(data[offset], 4, imgOutputHeater2);
            SetLEDForSystem(data[offset], 8, imgOutputHeater3);
            SetLEDForSystem(data[offset], 16, imgOutputHeater4);

            // 현재 온도
            offset = 126;
            bytes[0] = data[offset];
            bytes[1] = data[offset - 1];
            // The current temperature is signed tenths like the setpoint. The same double is shown
            // as text and plotted.
            short temp = BitConverter.ToInt16(bytes, 0);
            double gtemp = temp * 0.1;
            string value = gtemp.ToString() + "℃";
            UpdateTextBlock(curTemper, value);

            UpdateRealtimeGraph(gtemp);
        }

        /// <summary>
        /// BeginInvoke queues the update on the plotter's dispatcher and returns without waiting.
        /// This keeps every change to rtgraph_col1 on that dispatcher's thread, whatever thread
        /// UpdateUI runs on.
        /// </summary>
        private void UpdateRealtimeGraph(double value) {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new Object[] { value }
            );
        }

        /// <summary>
        /// Trims and appends in one pass. Errors are logged rather than thrown, so a failed update
        /// only skips that point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value) {
            DateTime now = DateTime.Now;

            try {
                // 표시 영역 외 오래된 데이터 삭제
                while (rtgraph_col1.Count > 0) {
                    RealtimeGraphItem item = rtgraph_col1[0];

                    if ((DateTime.Now - item.Date).TotalSeconds
                        > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 신규 데이터 삽입
                if (rtgraph_col1.Count > 0) {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A new point is dropped unless it is strictly later than the last one. This
                    // keeps X values increasing when two updates share a timestamp or the clock
                    // moves back.
                    if (now <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value });
            } catch (Exception ex) {
                Logging.PrintLog(string.Format("DV_UCDWTankControlV100::UpdateRealtimeGraphCall() : {0}\n{1}",
                    ex.Message, ex.StackTrace));
            }
        }
        /// <summary>
        /// Setting code 201 with scale 10 matches the tenths decoding in UpdateUI. The range is -20
        /// to 80 ℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(Res2Str("set_temp"),
                txtSetupTemper.Text, "℃", 201, 10, "범위:-20.0~80.0℃", -20, 80);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(Res2Str("heating_dev"),
                txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        // 정전 복귀 시간
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e) {
            // Accepts 1 to 250 s, plus 0 shown as the unused label. Each recent_data index is the
            // setting code minus 200: 216 reads recent_data[16], 217 reads [17], 219 to 223 read
            // [19] to [23]. The last argument tells the dialog whether the current value is 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                txtSetupPowerCutReturn.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[16] == 0x0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                txtSetupStopDelay.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[17] == 0x0);
        }
        /// <summary>
        /// Uses a different setup helper that takes the controller explicitly. It has the same
        /// scale of 10 and a range of -9.9 to 9.9 ℃.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(controller, Res2Str("temper_cal"),
                txtSetupTemperCal.Text, "℃", 210, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        /// <summary>
        /// The heating delay is in whole seconds with scale 1 and a range of 1 to 240. Zero is not
        /// offered.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(controller, "난방지연",
                txtSetupHeatingDelay.Text, Res2Str("sec"), 203, 1, "범위:1~240초", 1, 240);
        }
        /// <summary>
        /// The list keys are the raw codes written back. The current code comes from
        /// recent_data[28] for setting code 228.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");
            SetupControllerListValue("센서감도", controller.recent_data[28], 228, true,
                items);
        }
        /// <summary>
        /// Key 0 is the unused option and keys 1 to 4 are the step counts. The current value is
        /// recent_data[38] for code 238.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[38], 238, true,
                items);
        }
        /// <summary>
        /// Key 0 is sequential and key 1 is runtime. The current value is recent_data[37] for code
        /// 237.
        /// </summary>
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[37], 237, true,
                items);
        }
        private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue("펌프입력시간",
                txtSetupAlarmPump.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[19] == 0x0);
        }
        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue("물흐름입력시간",
                txtSetupAlarmWaterFlow.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[20] == 0x0);
        }
        private void btnSetupAlarmPumpRun_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue("펌프기동입력시간",
                txtSetupAlarmPumpRun.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[21] == 0x0);
        }
        private void btnSetupAlarmHeater_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue("히터입력시간",
                txtSetupAlarmHeater.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[22] == 0x0);
        }
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue("리모트입력시간",
                txtSetupAlarmRemote.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[23] == 0x0);
        }

        /// <summary>
        /// Reports an error instead of opening the power change when no controller is attached.
        /// Otherwise it passes setting code 249, the current raw value from recent_data[49] and 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            } else {
                SetupChangePowerValue(249, (ushort)controller.recent_data[49], 1);
            }
        }

        /// <summary>
        /// Passing 0 as both data and mask puts every LED and the power button into their off
        /// image. Text blocks are set to empty strings. The graph points are not cleared here.
        /// </summary>
        public override void InitializeUI() {
            // Image Init
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForWarning(0, 0, imgWarnHeater);
            SetLEDForWarning(0, 0, imgWarnPump);
            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnWaterCirculation);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputPump);

            // Label Init
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtPumpAccumTime, "");
            UpdateTextBlock(txtHeaterContact, "");
            UpdateTextBlock(txtPumpContact, "");
            UpdateTextBlock(txtPumpRunContact, "");
            UpdateTextBlock(txtRemoteContact, "");
            UpdateTextBlock(txtWaterFlowContact, "");
            UpdateTextBlock(txtSetupAlarmHeater, "");
            UpdateTextBlock(txtSetupAlarmPump, "");
            UpdateTextBlock(txtSetupAlarmPumpRun, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmWaterFlow, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupSensorSensitivity, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtWaterFlowContact, "");
            UpdateTextBlock(txtWaterFlowContact, "");
        }
    }
}
