/*
 * Decodes a controller's byte frame into setting texts, status and warning LEDs, equipment
 * animations and a rolling temperature graph, and lets the user change each setting through dialog
 * helpers inherited from BaseDetailView. UpdateUI reads fixed byte offsets, mostly as two-byte
 * big-endian values, and writes the results through UpdateTextBlock. It hands the current inner
 * temperature to UpdateRealtimeGraph, which queues the graph update on the plotter's dispatcher.
 * Each click handler passes a numeric setting code and, for most settings, the raw current value
 * from controller.recent_data. InitializeUI returns every indicator to off and every text to
 * empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media; 
using System.Windows.Controls.Primitives;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UC1CycleSepPTV14.xaml
    /// </summary>
    public partial class DV_UC1CycleSepPTV14 : BaseDetailView
    {
        /// <summary>
        /// Designer-friendly constructor; it leaves controller unassigned, so the click handlers
        /// that read controller.recent_data expect the other constructor.
        /// </summary>
        public DV_UC1CycleSepPTV14()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Normal constructor: shows the controller name and keeps the controller that the click
        /// handlers read recent_data and ProtocolKey from.
        /// </summary>
        public DV_UC1CycleSepPTV14(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter and dateAxis, which
        /// the XAML creates.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[1];
            colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The plotter reads rtgraph_col1 through the data source, so adding or removing items
            // later redraws the line without rebinding.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        ObservableCollection<RealtimeGraphItem> rtgraph_col1; // 실시간 그래프 데이터컬렉션

        /// <summary>
        /// 실시간 그래프 DataSource를 생성한다.
        /// </summary>
        /// <param name="rates">RealtimeGraphItem 컬렉션</param>
        /// <returns>Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The data source wraps the live collection rather than a copy, so changes made by
            // UpdateRealtimeGraphCall show on the plot.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates go through the same date axis that draws the X scale, so points line up with
            // the axis labels.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// 컨트롤러 정보를 갱신한다.
        /// </summary>
        /// <param name="data">컨트롤러 데이터 바이트배열</param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves the display unchanged; any other frame is indexed up to
            // data[60].
            if (data == null) return;
            if (data.Length == 0) return;

            // Reused scratch buffer: each two-byte field is copied in with the later byte first,
            // so the earlier byte becomes the high byte on a little-endian host.
            byte[] wbytes = new byte[2];

            // [4]:단위시스템 [3]설정온도
            wbytes[0] = data[4];
            wbytes[1] = data[3]; // 설정온도
            // Example: data[3]=0x00, data[4]=0xFA gives 250, shown as 25℃; data[3]=0xFF,
            // data[4]=0x38 gives -200, shown as -20℃.
            short sval = BitConverter.ToInt16(wbytes, 0);
            // The value travels in tenths of a degree, so it is scaled by 0.1 here and by a factor
            // of 10.0 in the matching setup handler.
            double dval = (sval * 0.1);
            String strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strVal);

            // 냉방 편차
            wbytes[0] = data[6];
            wbytes[1] = data[5];
            sval = BitConverter.ToInt16(wbytes, 0);
            dval = (sval * 0.1);
            strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, strVal);

            // 난방 편차
            wbytes[0] = data[8];
            wbytes[1] = data[7];
            sval = BitConverter.ToInt16(wbytes, 0);
            dval = (sval * 0.1);
            strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, strVal);

            // 제상 주기
            wbytes[0] = data[10];
            wbytes[1] = data[9];
            // Durations and counts are read unsigned, unlike the signed temperature fields above.
            ushort usval = BitConverter.ToUInt16(wbytes, 0);
            // A raw zero is a sentinel shown as "unused" rather than as 0 hours.
            if (usval == 0)
                strVal = Res2Str("unused");
            else
                strVal = usval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, strVal);

            // 제상 시간
            wbytes[0] = data[12];
            wbytes[1] = data[11];
            usval = BitConverter.ToUInt16(wbytes, 0);
            strVal = usval.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, strVal);

            // Air blow 지연
            wbytes[0] = data[14];
            wbytes[1] = data[13];
            usval = BitConverter.ToUInt16(wbytes, 0);
            strVal = usval.ToString() + Res2Str("sec");
            // Zero means the delay is off; any other value from 1 to 65535 shows as seconds.
            if (usval == 0)
                UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelay, strVal);

            // fan 지연
            wbytes[0] = data[16];
            wbytes[1] = data[15];
            usval = BitConverter.ToUInt16(wbytes, 0);
            strVal = usval.ToString() + Res2Str("sec");
            if (usval == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, strVal);

            // For this one protocol key the low limit keeps raw 19 (1.9℃) as its "unused"
            // sentinel; for every other key the sentinel is 0, matching the values
            // btnSetupLowTemper_Click passes.
            if (controller.ProtocolKey == "UCDDC2011SV250001")
            {
                // Low temper
                wbytes[0] = data[18];
                wbytes[1] = data[17];
                usval = BitConverter.ToUInt16(wbytes, 0);
                dval = usval * 0.1;
                // Rounding brings products such as 19 × 0.1, which lands just above 1.9 in binary
                // floating point, back to 1.9 so the comparison below matches.
                dval = Math.Round(dval, 2);
                if (dval <= 1.9) // 사용하지 않음
                    strVal = Res2Str("unused");
                else
                    strVal = dval.ToString() + "℃";
                UpdateTextBlock(txtSetupLowTemper, strVal);
            }
            else
            {
                // Low temper
                wbytes[0] = data[18];
                wbytes[1] = data[17];
                usval = BitConverter.ToUInt16(wbytes, 0);
                dval = usval * 0.1;
                dval = Math.Round(dval, 2);
                // Values are unsigned, so only raw 0 reaches this branch; everything from 0.1℃
                // upward is displayed.
                if (dval <= 0) // 사용하지 않음
                    strVal = Res2Str("unused");
                else
                    strVal = dval.ToString() + "℃";
                UpdateTextBlock(txtSetupLowTemper, strVal);
            }
            

            // Same sentinel rule as the low limit: raw 19 or below is "unused" for this key, raw 0
            // for the rest.
            if (controller.ProtocolKey == "UCDDC2011SV250001")
            {
                // high temper 
                wbytes[0] = data[20];
                wbytes[1] = data[19];
                usval = BitConverter.ToUInt16(wbytes, 0);
                dval = usval * 0.1;
                dval = Math.Round(dval, 2);
                if (dval <= 1.9) // 사용하지 않음
                    strVal = Res2Str("unused");
                else
                    strVal = dval.ToString() + "℃";
                UpdateTextBlock(txtSetupHighTemper, strVal);
            }
            else
            {
                // high temper 
                wbytes[0] = data[20];
                wbytes[1] = data[19];
                usval = BitConverter.ToUInt16(wbytes, 0);
                dval = usval * 0.1;
                dval = Math.Round(dval, 2);
                if (dval <= 0) // 사용하지 않음
                    strVal = Res2Str("unused");
                else
                    strVal = dval.ToString() + "℃";
                UpdateTextBlock(txtSetupHighTemper, strVal);
            }

            // 제상방식
            wbytes[0] = data[22];
            wbytes[1] = data[21];
            usval = BitConverter.ToUInt16(wbytes, 0);
            // Only codes 0, 1 and 2 have labels; any other code leaves the previous text on
            // screen.
            if (usval == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));  // 자연         
            else if (usval == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));  // 히터     
            else if (usval == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));  // 압축기 운전시간

            // AirBlow 방식
            UpdateTextBlock(txtSetupAirBlowType, data[24] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // pump down
            wbytes[0] = data[26];
            wbytes[1] = data[25];
            usval = BitConverter.ToUInt16(wbytes, 0);
            // Zero means pump down ends on the LP signal instead of a timer, so "LP" is shown in
            // place of a duration.
            UpdateTextBlock(txtSetupPumpDown, usval == 0 ? "LP" : usval.ToString() + Res2Str("sec"));

            // 내부센서 온도보정
            sbyte sbval = (sbyte)data[28];
            dval = (sbval * 0.1);
            strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerSensorTemperCal, strVal);

            // comp 경고
            wbytes[0] = data[30];
            wbytes[1] = data[29];
            usval = BitConverter.ToUInt16(wbytes, 0);
            if (usval == 0)
                strVal = Res2Str("unused");
            else
                strVal = usval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, strVal);

            // LP 경고
            wbytes[0] = data[32];
            wbytes[1] = data[31];
            usval = BitConverter.ToUInt16(wbytes, 0);
            // 1 to 59 are seconds; 60 and up are minutes offset by 59, so 60 shows as 1 minute and
            // 119 as 60 minutes. This matches the list btnSetupLP_Click builds.
            if (usval == 0)
                strVal = Res2Str("unused");
            else if ((usval >= 0) && (usval <= 59))
                strVal = usval.ToString() + Res2Str("sec");
            else
                strVal = (usval - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, strVal);

            // 제상마감온도 사용여부
            wbytes[0] = data[34];
            wbytes[1] = data[33];
            usval = BitConverter.ToUInt16(wbytes, 0);
            UpdateTextBlock(txtSetupDefrostEndingUse, usval == 0 ? "사용안함" : Res2Str("used"));

            // 제상마감온도
            wbytes[0] = data[36];
            wbytes[1] = data[35];
            // Signed, like the setpoint, so ending temperatures below zero decode correctly.
            sval = BitConverter.ToInt16(wbytes, 0);
            dval = (sval * 0.1);
            strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndingTemper, strVal);

            // 제상센서온도보정
            sbval = (sbyte)data[38];
            dval = (sbval * 0.1);
            strVal = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, strVal);

            // 현재 상태 시스템 상태
            SetImagePowerButton(imgPower, data[40], 1);
            SetImageDefrostButton(imgForcedDefrost, data[40], 2);
            // Each call lights one LED when its mask bit is set in the status byte.
            SetLEDForSystem(data[40], 2, imgSystemDefrost);
            SetLEDForSystem(data[40], 4, imgSystemSol);
            SetLEDForSystem(data[40], 8, imgSystemComp);
            SetLEDForSystem(data[40], 16, imgSystemFan);
            SetLEDForSystem(data[40], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[40], 64, imgSystemRoomHeater);
            // The remote stop indicator comes from a separate byte rather than a bit of data[40].
            SetLEDRemoteStop2(data[54], imgSystemRemoteStop);

            // 제상, 전자밸브, 압축기, 송풍기, 배관, 증발기 애니메이션
            if (((data[40] & 2) > 0) || ((data[40] & 32) > 0) || ((data[40] & 64) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Animation parts follow the same bits as the LEDs. Defrost is lit by bit 2, 32 or 64,
            // as checked just above.
            if ((data[40] & 4) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // The compressor and condenser always animate together, both driven by bit 8.
            if ((data[40] & 8) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // Refrigerant flow is shown whenever either the solenoid valve (4) or the compressor
            // (8) is on.
            if (((data[40] & 4) > 0) || ((data[40] & 8) > 0))
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // The evaporator animation follows the fan bit.
            if ((data[40] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // 현재 상태 에러상태
            SetLEDForWarning(data[42], 1, imgWarnInnerSensor);
            SetLEDForWarning(data[42], 2, imgWarnFan);
            SetLEDForWarning(data[42], 4, imgWarnComp);
            SetLEDForWarning(data[42], 8, imgWarnReverse);
            SetLEDForWarning(data[42], 16, imgWarnDefrostHeater);
            SetLEDForWarning(data[42], 32, imgWarnLP);
            SetLEDForWarning(data[42], 64, imgWarnLowTemper);
            SetLEDForWarning(data[42], 128, imgWarnHighTemper);

            // A second warning byte holds six more alarms in its low bits. The door-open alarm
            // comes from data[56] on its own.
            SetLEDForWarning(data[41], 1, imgWarnDefrostSensor);
            SetLEDForWarning(data[41], 2, imgWarnLPUnstable);
            SetLEDForWarning(data[41], 4, imgWarnHP);
            SetLEDForWarning(data[41], 8, imgWarnOP);
            SetLEDForWarning(data[41], 16, imgWarnOverCooling);
            SetLEDForWarning(data[41], 32, imgWarnINT);
            // Door-open uses its own helper with a whole byte, unlike the bit-masked warnings
            // above.
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);

            // 현재온도/ 제상온도
            wbytes[0] = data[44];
            wbytes[1] = data[43];
            sval = BitConverter.ToInt16(wbytes, 0);
            dval = (sval * 0.1);

            // Saved before dval is reused for the defrost temperature, so the graph receives the
            // inner temperature.
            double gdval = dval;    // 실시간 그래프용 현재온도

            // F1 always shows one decimal place, unlike the setting fields, which use the default
            // double formatting.
            strVal = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curInnerTemper, strVal);
            wbytes[0] = data[46];
            wbytes[1] = data[45];
            sval = BitConverter.ToInt16(wbytes, 0);
            dval = (sval * 0.1);
            strVal = string.Format("{0:F1}℃", dval);

            UpdateTextBlock(curDefrostTemper, strVal);
            // During defrost (bit 2) only the minutes until defrost ends are shown from data[52].
            // Otherwise data[48] hours and data[50] minutes until the next defrost are shown.
            if (((data[40] & 2) > 0))
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 남음", data[52]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[48], data[50]));
            }

            // 고온 감지 시간
            wbytes[0] = data[58];
            wbytes[1] = data[57];
            usval = BitConverter.ToUInt16(wbytes, 0);
            strVal = usval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHighTempSensing, strVal);

            // 저온 감지 시간
            wbytes[0] = data[60];
            wbytes[1] = data[59];
            usval = BitConverter.ToUInt16(wbytes, 0);
            strVal = usval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLowTempSensing, strVal);

            // The graph is fed once per decoded frame, after all text fields have been updated.
            UpdateRealtimeGraph(gdval);
        }

        /// <summary>
        /// Delegate type that lets BeginInvoke call UpdateRealtimeGraphCall with its double
        /// argument.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// 실시간 그래프 갱신
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call without waiting, so the shared collection is only
            // changed on the plotter's dispatcher thread, whatever thread UpdateUI runs on.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// UpdateRealtimeGraph 콜
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once so the ordering check and the new point use the same time.
            DateTime dNow = DateTime.Now;

            try
            {
                // Items are added in time order, so trimming from the front removes every expired
                // point and stops at the first one still inside the window.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem r = rtgraph_col1[0];
                        // RealtimeGraphWidth is in minutes. A width of 10 keeps roughly the last
                        // 600 seconds of points.
                        if ((DateTime.Now - r.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the newest kept point is not older than now, nothing is added, so X values
                // never go backwards on the plot.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem r = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dNow <= r.Date) return; // 그래프의 역전현상 방지(데이터 갱신은 그래프 폭 변경에 따라 이뤄짐)
                }


                // Appended at the end, which keeps the collection sorted by time for the trimming
                // loop above.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dNow, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed graph update does not break the
                // dispatcher loop.
                Util.Logging.PrintLog("DV_UC1CycleSepPTV14::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 온도 설정 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // [4]:단위시스템 [3]설정온도
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-80~60℃", -80, 60);
        }

        /// <summary>
        /// 냉방편차 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The 201 to 217 codes used by these handlers match recent_data indices 1 to 17, and
            // 10.0 is passed for every field UpdateUI scales by 0.1.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        /// <summary>
        /// 난방편차 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        /// <summary>
        /// 제상주기 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments give the value 0 with the label "unused" as an allowed choice
            // outside the 1 to 24 range. The last argument says whether the current raw value is
            // that sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 203, 1.0, "범위:1~24시간", 1, 24,
                true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        /// <summary>
        /// 제상시간 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // No "unused" option here: UpdateUI always shows this field as minutes, even when it
            // is zero.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1.0, "범위:1~59분", 1, 59);
        }

        /// <summary>
        /// Air blow 지연 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Zero is offered as "unused", matching UpdateUI, which shows raw 0 for this delay as
            // "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 205, 1.0, "범위:1~240초", 1, 240,
                true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        /// <summary>
        /// Fan 지연 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelay.Text, Res2Str("sec"), 206, 1.0, "범위:1~240초", 1, 240,
                true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// Low temper 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The sentinel passed here, 19 or 0, and the lower bound, 2 or 0.1, follow the same
            // protocol-key split UpdateUI uses to decide when to show "unused".
            if (controller.ProtocolKey == "UCDDC2011SV250001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 207, 10.0, "범위:2.0~80.0℃", 2, 80,
                    true, 19, Res2Str("unused"), controller.recent_data[7] == 19);
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 207, 10.0, "범위:0.1~80.0℃", 0.1, 80,
                    true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        /// <summary>
        /// High temper 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "UCDDC2011SV250001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", 208, 10.0, "범위:2.0~80.0℃", 2, 80,
                    true, 19, Res2Str("unused"), controller.recent_data[8] == 19);
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", 208, 10.0, "범위:0.1~80.0℃", 0.1, 80,
                    true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// 제상방식 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // List codes 0 to 2 are the same codes UpdateUI decodes from data[21..22] for this
            // setting.
            SetupWindows.ListValueItems lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("comp_run_time"));

            // The dialog receives the raw current code from recent_data[9] rather than the
            // displayed text.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, lvi);
        }

        /// <summary>
        /// AirBlow 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            // The codes 0 and 1 match the test on data[24] in UpdateUI: 0 shows manual, anything
            // else shows auto.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, lvi);
        }

        /// <summary>
        /// pumpDown 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Zero is offered under the label "LP", the same text UpdateUI shows for a zero
            // pump-down value.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 211, 1.0, "범위:1~250초", 1, 250,
                true, 0, "LP", controller.recent_data[11] == 0);
        }

        /// <summary>
        /// 내부센서 온도보정 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Negative calibrations are allowed. With the 10.0 factor, -9.9 corresponds to the raw
            // value -99.
            SetupControllerValue(Res2Str("sensor_cal"), txtSetupInnerSensorTemperCal.Text, "℃", 212, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Comp 경고 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            // Same zero-is-"unused" pattern as the defrost cycle, with seconds from 1 to 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), 213, 1.0, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        /// <summary>
        /// LP 경고 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // Seconds 1 to 59 are typed in as numbers. Zero and the 60 minute entries come from
            // this list.
            SetupWindows.ListValueItems lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            for (int t = 0; t < 60; ++t)
            {
                // Codes 60 to 119 map to 1 to 60 minutes, the inverse of the usval - 59 decoding
                // in UpdateUI.
                lvi.Add(t + 60, string.Format("{0}분", t + 1));
            }

            // The raw current code is passed, so the dialog can tell whether it is a list entry or
            // a plain number of seconds.
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), 214, 1.0, "범위:1~59초", 1, 59,
                true, lvi, controller.recent_data[14]);
        }

        /// <summary>
        /// 제상마감온도 사용여부 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            // Two-entry list: 0 is unused and 1 is used, matching the zero test in UpdateUI.
            SetupControllerListValue("제상마감온도사용", controller.recent_data[15], 215, true, lvi);
        }

        /// <summary>
        /// 제상마감온도 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The -45 to 80 range includes negatives, which the signed decoding in UpdateUI
            // supports.
            SetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", 216, 10.0, "범위:-45~80℃", -45, 80);
        }

        /// <summary>
        /// 제상센서 온도보정 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", 217, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// 고온감지시간 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupHighTempSensing_Click(object sender, RoutedEventArgs e)
        {
            // Codes 227 and 228 skip the 218 to 226 block used elsewhere; they match the fields
            // UpdateUI reads from data[57..60].
            SetupControllerValue("고온감지시간", txtSetupHighTempSensing.Text, Res2Str("sec"), 227, 1.0, "범위:1~300초", 1, 300);
        }

        /// <summary>
        /// 저온감지시간 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void btnSetupLowTempSensing_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("저온감지시간", txtSetupLowTempSensing.Text, Res2Str("sec"), 228, 1.0, "범위:1~300초", 1, 300);
        }

        /// <summary>
        /// 파워버튼 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.Input.MouseButtonEventArgs</param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Both image handlers show an error dialog instead of sending anything when no
            // controller was supplied.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(218, (ushort)controller.recent_data[18], 1);
        }

        /// <summary>
        /// 강제제상 선택 버튼 클릭
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.Windows.Input.MouseButtonEventArgs</param>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Uses the same code 218 and recent_data[18] as the power button. The last argument is
            // 2 instead of 1, the same bits that drive these two images in UpdateUI.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangeDefrostValue(218, (ushort)controller.recent_data[18], 2);
        }

        /// <summary>
        /// UI 값을 초기화한다.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every animation at once, instead of one per part as UpdateUI does.
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // A zero status byte and zero mask turn each LED off. The same helper also clears the
            // warning LEDs below.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgWarnInnerSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrostHeater);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnDoorOpen);
            // The status texts are emptied along with the LEDs, so a stale temperature or
            // countdown is never left on screen.
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");

            // Every setting text that UpdateUI fills is cleared here, so the screen shows blanks
            // until the next frame arrives.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupDefrostEndingUse, "");
            UpdateTextBlock(txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
            UpdateTextBlock(txtSetupHighTempSensing, "");
            UpdateTextBlock(txtSetupLowTempSensing, "");
        }
    }
}
