/*
 * Shows one refrigeration controller's state in a WPF detail view and sends setting changes back
 * to it. UpdateUI takes a raw status frame and decodes fixed byte offsets into setting texts,
 * indicator LEDs, a choice between two equipment animations, and three live temperature readings.
 * It then queues those readings for the realtime chart. The chart is backed by three
 * ObservableCollection series that Init builds and that are trimmed and extended on the plotter's
 * dispatcher thread. Button handlers open setup dialogs keyed by numeric setting codes; every
 * list-type handler here reads its current choice from controller.recent_data at the code minus
 * 200. InitializeUI blanks the display back to an idle look.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerIntegratedV431.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerIntegratedV431 : BaseDetailView
    {
        /// <summary>
        /// Chart series for the current temperature. Each item pairs a timestamp with a value, and
        /// items are kept in time order so the oldest point is at index 0 for trimming in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Oil temperature series; it gains points only while the oil sensor flag data[54] is
        /// non-zero.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Discharge temperature series; it gains points only while the discharge flag data[80] is
        /// non-zero.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Builds the XAML tree and the chart without assigning controller here, so the power and
        /// defrost click handlers report an error unless a controller is set elsewhere.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV431()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller before Init so later handlers can read controller.recent_data. The
        /// controller name is written into the header text block.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV431(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent because it adds line graphs to realtimePlotter and
        /// uses dateAxis through the data-source mapping. Color i, series i and its legend caption
        /// are paired by position, so the three arrays and calls must stay in the same order.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[3];
            colors[0] = Color.FromRgb(0xff, 0xa1, 0x0);
            colors[1] = Color.FromRgb(0x4b, 0xfa, 0x06);       // 오일
            colors[2] = Color.FromRgb(0xff, 0x03, 0xc7);       // 토출
            
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("oil_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("discharge_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series in a DynamicDataDisplay data source. X is the item's Date converted to a
        /// double by dateAxis, so points line up on the time axis, and Y is Rate. The source is
        /// built over the collection itself, so items later added to or removed from that
        /// collection are what the line shows.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(

            ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source

             = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// Shows or hides the discharge-temperature row of the current-values grid. If the caller
        /// is not on the grid's thread, CheckAccess fails and the change is queued with
        /// Dispatcher.BeginInvoke instead of touching a dispatcher-owned object from the wrong
        /// thread.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanel(bool bShow)
        {
            if (DischargeTemperInCurValuesPanel.CheckAccess())
                ShowDischargeTemperInCurValuesPanelCall(bShow);
            else
                DischargeTemperInCurValuesPanel.Dispatcher.BeginInvoke(
                    new ShowDischargeTemperInCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanelCall), bShow);
        }

        /// <summary>
        /// Collapses the row to height 0 or restores it to a fixed 45 pixels; it must run on the UI
        /// thread.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                DischargeTemperInCurValuesPanel.Height = new GridLength(45);
            else
                DischargeTemperInCurValuesPanel.Height = new GridLength(0);
        }        
        
        /// <summary>
        /// Same pattern for the oil-temperature row. It reuses the discharge delegate type, which
        /// fits because both methods take a single bool.
        /// </summary>
        private void ShowOilTemperInCurValuesPanel(bool bShow)
        {
            if (OilTemperInCurValuesPanel.CheckAccess())
                ShowOilTemperInCurValuesPanelCall(bShow);
            else
                OilTemperInCurValuesPanel.Dispatcher.BeginInvoke(
                    new ShowDischargeTemperInCurValuesPanelDelegate(ShowOilTemperInCurValuesPanelCall), bShow);
        }

        private void ShowOilTemperInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                OilTemperInCurValuesPanel.Height = new GridLength(45);
            else
                OilTemperInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one status frame. Only null and empty arrays are rejected. The highest index
        /// read is 124, so a non-empty frame shorter than 125 bytes throws IndexOutOfRangeException
        /// after every field before the missing byte has already been updated. Two-byte fields
        /// store the high byte at the lower offset: they are copied into temp_arr swapped and read
        /// with BitConverter, which on a little-endian host gives data[n] * 256 + data[n + 1].
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // 데이터 사이즈는 diag_sccooler-bitzer-integratedV431.c 참조
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Hold the three live readings decoded near the end, so they can be handed to
            // UpdateRealtimeGraph together in one call.
            double temper = 0;
            double oil_temper = 0;
            double discharge_temper = 0;

            // Scratch buffer reused by every two-byte field. Both bytes are overwritten each time,
            // so nothing carries over from one field to the next.
            byte[] temp_arr = new byte[2];
            short stemp;
            ushort utemp;
            double fValue;

            string sFValue;

            // 설정온도
            temp_arr[0] = data[4];
            temp_arr[1] = data[3];
            // Signed 16-bit value from data[3] (high) and data[4] (low). For example, bytes 0xFF
            // and 0x9C give 0xFF9C = -100, which the 0.1 factor turns into -10 degrees. Setup
            // texts use default double formatting, unlike the fixed one-decimal live readings
            // further down.
            stemp = BitConverter.ToInt16(temp_arr, 0);
            fValue = stemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, sFValue);

            // 온도편차
            temp_arr[0] = data[32];
            temp_arr[1] = data[31];
            // Read as unsigned, so a deviation cannot display as negative. Bytes 0x00 and 0x14
            // give 20, which displays as 2 degrees.
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper, sFValue);

            // 제상주기
            sFValue = data[44].ToString() + Res2Str("hours");
            // Single-byte settings are shown as raw counts followed by a localized unit string,
            // with no scaling.
            UpdateTextBlock(txtSetupDefrostCycle, sFValue);

            // 제상시간
            sFValue = data[46].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, sFValue);

            // OBCT 설정온도
            temp_arr[0] = data[68];
            temp_arr[1] = data[67];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOBCTTemper, sFValue);

            // OBCT 온도편차
            temp_arr[0] = data[70];
            temp_arr[1] = data[69];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationOBCTTemper, sFValue);

            // 토출온도 사용유무
            sFValue = data[80] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseDischarge, sFValue);
            // The same flag both labels the setting and resizes the current-values row. It is read
            // again at the end to decide whether discharge readings are plotted.
            if (data[80] > 0)
                ShowDischargeTemperInCurValuesPanel(true);
            else
                ShowDischargeTemperInCurValuesPanel(false);

            // 토출온도편차
            temp_arr[0] = data[82];
            temp_arr[1] = data[81];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeDeviation, sFValue);

            // 오일설정온도
            temp_arr[0] = data[38];
            // Fields are decoded in display order rather than offset order. Each block reads only
            // its own bytes, so the blocks can be reordered without changing the result.
            temp_arr[1] = data[37];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOilTemper, sFValue);

            // 오일 온도편차
            temp_arr[0] = data[66];
            temp_arr[1] = data[65];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOilDeviationTemper, sFValue);


            // 콤프50%사용
            sFValue = data[62] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseComp50Percent, sFValue);

            // 강제시간
            sFValue = data[64].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupForcedTime, sFValue);

            // 온도보정(센서1)
            sbyte temp;
            // The byte is reinterpreted as signed so that corrections can be negative. For
            // example, 0xF6 becomes -10, which is shown as -1 degree.
            temp = (sbyte)data[12];
            fValue = temp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor1, sFValue);

            // 온도보정(센서2)          
            temp = (sbyte)data[14];
            fValue = temp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor2, sFValue);

            // 온도보정(센서3)           
            temp = (sbyte)data[84];
            fValue = temp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor3, sFValue);

            // 펌프다운
            sFValue = data[20].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, sFValue);

            // 최저온도
            temp_arr[0] = data[8];
            temp_arr[1] = data[7];
            stemp = BitConverter.ToInt16(temp_arr, 0);
            fValue = stemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, sFValue);

            // 최고온도
            temp_arr[0] = data[10];
            temp_arr[1] = data[9];
            stemp = BitConverter.ToInt16(temp_arr, 0);
            fValue = stemp * 0.1;
            sFValue = fValue.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, sFValue);

            // 재기동시간
            sFValue = data[22].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReRunTime, sFValue);

            // 스텝1시간
            sFValue = data[24].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, sFValue);

            // 스텝2시간
            sFValue = data[26].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, sFValue);

            // 스텝3시간
            sFValue = data[28].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, sFValue);

            // 스텝4시간
            sFValue = data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Time, sFValue);

            // 오일레벨
            sFValue = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilLevel, sFValue);

            // 오일순환
            sFValue = data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, sFValue);

            // 송풍제어
            sFValue = data[36] > 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl, sFValue);

            // 제(해)상방법
            sFValue = (data[40] == 0) ? "OFF" : (data[40] == 1) ? Res2Str("heater") : Res2Str("natural");
            // 0 shows OFF and 1 shows the heater label. Every other value, such as 2 or an
            // out-of-range 7, falls through to the natural-defrost label.
            UpdateTextBlock(txtSetupDefrostType, sFValue);

            // 제상후 팬지연
            sFValue = data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, sFValue);

            // 제상후 콤프지연
            sFValue = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, sFValue);

            // 스텝제어
            sFValue = data[102] == 0 ? "3단" : "1단";
            // Zero shows '3단' and any other value shows '1단', in the same 0/1 order that the
            // step-control dialog offers.
            UpdateTextBlock(txtSetupStepControl, sFValue);

            // 기동종류
            sFValue = (data[52] == 0) ? "OFF" : (data[52] == 1) ? "펌프" : "팬";
            // 0 shows OFF, 1 shows pump, and anything else shows fan. Value 1 also switches the
            // equipment drawing to ani2 further down.
            UpdateTextBlock(txtSetupDriveType, sFValue);

            // 운전모드
            sFValue = data[72] == 0 ? "기본" : "연동";
            UpdateTextBlock(txtSetupDrive, sFValue);

            // 정지딜레이
            if (data[74] <= 59) 
                sFValue = data[74].ToString() + Res2Str("sec");                
            else
                sFValue = (data[74] - 59).ToString() + Res2Str("minute");
            // Values up to 59 are seconds. Larger values count minutes after an offset of 59, so
            // 60 shows 1 minute and 119 shows 60 minutes; btnSetupStopDelay_Click offers those
            // same codes 60 to 119.
            UpdateTextBlock(txtSetupStopDelay, sFValue);

            // 알람시간
            sFValue = data[76].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTime, sFValue);

            // ISV 설정
            if (data[60] == 0)
                sFValue = Res2Str("unused");
            else
                sFValue = data[60].ToString() + Res2Str("sec");
            // Zero is displayed as the 'unused' string instead of '0 sec'. Every other value is
            // seconds.
            UpdateTextBlock(txtSetupISV, sFValue);

            // LP알람
            sFValue = data[90] == 0 ? Res2Str("auto") : Res2Str("manual");
            UpdateTextBlock(txtSetupLPAlarm, sFValue);

            // 오일센서
            sFValue = data[54] == 0 ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupUseOilSensor, sFValue);
            // The oil sensor flag controls whether the oil-temperature row is visible. It also
            // decides, at the end, whether oil readings go to the chart.
            if (data[54] > 0)
                ShowOilTemperInCurValuesPanel(true);
            else
                ShowOilTemperInCurValuesPanel(false);

            // HS74
            sFValue = data[56] == 0 ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupHS74, sFValue);

            // CSH
            sFValue = data[58] == 0 ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupCSH, sFValue);

            // 인젝션
            sFValue = data[78].ToString() + "℃";
            UpdateTextBlock(txtSetupInjection, sFValue);

            // P-R
            temp_arr[0] = data[88];
            temp_arr[1] = data[87];
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            sFValue = fValue.ToString() + Res2Str("sec");
            // P-R is stored as unsigned tenths of a second. For example, bytes 0x00 and 0x3C give
            // 60, which displays as 6 seconds, the top of the range the P-R dialog accepts.
            UpdateTextBlock(txtSetupP_R, sFValue);

            // 토출고압경보
            sFValue = data[86].ToString() + "℃";
            UpdateTextBlock(txtSetupHPWarning, sFValue);

            // 압축기운전시간
            temp_arr[0] = data[96];
            temp_arr[1] = data[95];
            utemp = BitConverter.ToUInt16(temp_arr, 0);                    
            sFValue = utemp.ToString() + Res2Str("hours");
            // Run-hour counters are unscaled unsigned 16-bit totals, so they can show at most
            // 65535 hours.
            UpdateTextBlock(txtCompAccumTime, sFValue);

            // FAN운전시간
            temp_arr[0] = data[98];
            temp_arr[1] = data[97];
            utemp = BitConverter.ToUInt16(temp_arr, 0);                     
            sFValue = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFanAccumTime, sFValue);

            // 제상히터운전시간
            temp_arr[0] = data[100];
            temp_arr[1] = data[99];
            utemp = BitConverter.ToUInt16(temp_arr, 0);                     
            sFValue = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtDefrostHeaterAccumTime, sFValue);

            // 전원스위치
            SetImagePowerButton(imgPower, data[106], (byte)WindowCommandTypes.RemotePower);

            // 강제제상스위치
            SetImageDefrostButton(imgForcedDefrosting, data[106], (byte)WindowCommandTypes.ForcedDefrosting);

            // 지시등-자화
            SetLEDForSystem(data[106], 0x02, imgSystemMagnet);

            // 지시등-공조
            SetLEDForSystem(data[106], 0x04, imgSystemComp);

            // 경보-고압
            SetLEDForWarning(data[110], 0x01, imgWarnHighPressure);

            // 경보-토출 고온
            SetLEDForWarning(data[110], 0x02, imgWarnDischargeHighTemper);

            // 경보-역상
            SetLEDForWarning(data[110], 0x04, imgWarnReverse);

            // 경보-오일순환
            SetLEDForWarning(data[110], 0x08, imgWarnOilCirculation);

            // 경보-오일수준
            SetLEDForWarning(data[110], 0x10, imgWarnOilLevel);

            // 경보-저압(FREEZE)
            SetLEDForWarning(data[110], 0x20, imgWarnLowPressure);

            // 경보-과부하
            SetLEDForWarning(data[110], 0x40, imgWarnOverCurrent);

            // 경보-입구온도 센서
            SetLEDForWarning(data[110], 0x80, imgWarnInnerTemperSensor);

            // 경보-송풍
            SetLEDForWarning(data[109], 0x01, imgWarnAirBlower);

            // 경보-과냉
            SetLEDForWarning(data[109], 0x02, imgWarnOverCooling);

            // 경보-오일 온도 센서
            SetLEDForWarning(data[109], 0x04, imgWarnOilTemperSensor);

            // 경보-오일 과열
            SetLEDForWarning(data[109], 0x08, imgWarnOilTemperOverHeat);

            // 경보 - WFS
            SetLEDForWarning(data[109], 0x10, imgWarnWFS);

            // 경보-토출 온도센서 
            SetLEDForWarning(data[109], 0x20, imgWarnDischargeSensor);

            // 출력-CR1
            SetLEDForSystem(data[112], 0x01, imgOutputCR1);

            // 출력-CR2
            SetLEDForSystem(data[112], 0x02, imgOutputCR2);

            // 출력-MC1
            SetLEDForSystem(data[112], 0x04, imgOutputMC1);

            // 출력-MC2
            SetLEDForSystem(data[112], 0x08, imgOutputMC2);

            // 출력-LSV
            SetLEDForSystem(data[112], 0x10, imgOutputLSV);

            // 출력-바이패스
            SetLEDForSystem(data[112], 0x20, imgOutputByPass);

            // 출력-팬
            SetLEDForSystem(data[112], 0x40, imgOutputFan);

            // 출력-DH
            SetLEDForSystem(data[112], 0x80, imgOutputDH);

            // 출력-펌프
            SetLEDForSystem(data[114], 0x01, imgOutputPump);

            // 출력-CR3
            SetLEDForSystem(data[114], 0x02, imgOutputCR3);

            // 출력-CR4
            SetLEDForSystem(data[114], 0x04, imgOutputCR4);     // 인젝션 운전

            // 출력-ISV
            SetLEDForSystem(data[114], 0x08, imgOutputISV);

            // 출력-OBCT
            SetLEDForSystem(data[114], 0x10, imgOutputOBCT);

            // 출력-오일팬
            SetLEDForSystem(data[114], 0x20, imgOutputOilFan);

            // 현재온도
            temp_arr[0] = data[120];
            // Before this point, the bit fields at offsets 106, 109, 110, 112 and 114 have each
            // set their LEDs from one mask bit; for example, data[112] = 0x14 lights MC1 and LSV.
            // The live readings below use the F1 format, so they always show one decimal.
            temp_arr[1] = data[119];
            stemp = BitConverter.ToInt16(temp_arr, 0);
            fValue = stemp * 0.1;
            // Saved for the chart. Oil and discharge values are decoded even when their sensors
            // are off; the chart mask at the end decides whether they are plotted.
            temper = fValue;
            sFValue = string.Format("{0:F1}℃", fValue);
            UpdateTextBlock(curTemper, sFValue);

            // 오일온도
            temp_arr[0] = data[122];
            temp_arr[1] = data[121];
            stemp = BitConverter.ToInt16(temp_arr, 0);
            fValue = stemp * 0.1;
            oil_temper = fValue;
            sFValue = sFValue = string.Format("{0:F1}℃", fValue);
            UpdateTextBlock(curOilTemper, sFValue);

            // 토출온도
            temp_arr[0] = data[124];
            temp_arr[1] = data[123];
            // Discharge is read unsigned, unlike the two readings above. So bytes 0xFF and 0x9C
            // give 6543.6 here rather than -10.0.
            utemp = BitConverter.ToUInt16(temp_arr, 0);
            fValue = utemp * 0.1;
            discharge_temper = fValue;
            sFValue = sFValue = string.Format("{0:F1}℃", fValue);
            UpdateTextBlock(curDischargeTemper, sFValue);

            // exp 타입
            if (data[52] == 1)
            {
                // Drive type 1 (pump) hides the defrost and air-blow setting buttons, stops and
                // hides ani1, and shows ani2, which is driven from the output bits. The else
                // branch reverses every one of these calls, so one drawing is shown and the other
                // hidden after each frame.
                ShowControl(btnSetupDefrostCycle, false);
                ShowControl(btnSetupDefrostTime, false);
                ShowControl(btnSetupAirBlowControl, false);
                ShowControl(btnSetupDefrostType, false);
                ShowControl(btnSetupFanDelayAfterDefrost, false);
                ShowControl(btnSetupCompDelayAfterDefrost, false);
                RunAnimation(ani1, false);
                ShowControl(ani1, false);
                ShowControl(ani2, true);

                // 펌프ON
                if ((data[114] & 0x01) > 0)
                    UpdateAnimation(ani2, "Pump", true);
                else
                    UpdateAnimation(ani2, "Pump", false);

                // MC1
                if ((data[112] & 0x04) > 0)
                    UpdateAnimation(ani2, "Compressor1", true);
                else
                    UpdateAnimation(ani2, "Compressor1", false);

                // MC2
                if ((data[112] & 0x08) > 0)
                    UpdateAnimation(ani2, "Compressor2", true);
                else
                    UpdateAnimation(ani2, "Compressor2", false);

                // LSV ON
                if ((data[112] & 0x10) > 0)
                {
                    // One LSV bit (0x10) drives both valve parts, and the pipe checks below reuse
                    // it. So 0x10 alone lights both pipes, while 0x04 alone lights only Pipe1
                    // along with Compressor1.
                    UpdateAnimation(ani2, "SolenoidValve1", true);
                    UpdateAnimation(ani2, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani2, "SolenoidValve1", false);
                    UpdateAnimation(ani2, "SolenoidValve2", false);
                }

                // 냉매배관1
                if ((data[112] & 0x04) > 0 || (data[112] & 0x10) > 0)
                    UpdateAnimation(ani2, "Pipe1", true);
                else
                    UpdateAnimation(ani2, "Pipe1", false);

                // 냉매배관2
                if ((data[112] & 0x08) > 0 || (data[112] & 0x10) > 0)
                    UpdateAnimation(ani2, "Pipe2", true);
                else
                    UpdateAnimation(ani2, "Pipe2", false);

                // DH ON
                if ((data[112] & 0x80) > 0)
                {
                    // The defrost part follows the same 0x80 DH output bit that lights
                    // imgOutputDH.
                    UpdateAnimation(ani2, "Defrost", true);
                }
                else
                {
                    UpdateAnimation(ani2, "Defrost", false);
                }
            }
            else
            {
                // Any drive type other than 1, including OFF and fan, uses ani1 and shows again
                // the buttons that the pump branch hides.
                ShowControl(btnSetupDefrostCycle, true);
                ShowControl(btnSetupDefrostTime, true);
                ShowControl(btnSetupAirBlowControl, true);
                ShowControl(btnSetupDefrostType, true);
                ShowControl(btnSetupFanDelayAfterDefrost, true);
                ShowControl(btnSetupCompDelayAfterDefrost, true);
                // ani2 is stopped as well as hidden, mirroring how the pump branch stops ani1
                // before hiding it.
                RunAnimation(ani2, false);
                ShowControl(ani1, true);
                ShowControl(ani2, false);

                // DEFROST ON
                if ((data[112] & 0x80) > 0)
                {
                    UpdateAnimation(ani1, "Defrost", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Defrost", false);
                }

                // LSV ON
                if ((data[112] & 0x10) > 0)
                {
                    UpdateAnimation(ani1, "SolenoidValve1", true);
                    UpdateAnimation(ani1, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "SolenoidValve1", false);
                    UpdateAnimation(ani1, "SolenoidValve2", false);
                }

                // COMP1, Condensor
                if ((data[112] & 0x04) > 0)
                {
                    // In this drawing, each compressor bit also animates its matching condenser,
                    // which the pump branch does not drive. The fan bit 0x40 further down drives
                    // the evaporator.
                    UpdateAnimation(ani1, "Compressor1", true);
                    UpdateAnimation(ani1, "Condensor1", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor1", false);
                    UpdateAnimation(ani1, "Condensor1", false);
                }

                // COMP2, Condensor
                if ((data[112] & 0x08) > 0)
                {
                    UpdateAnimation(ani1, "Compressor2", true);
                    UpdateAnimation(ani1, "Condensor2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor2", false);
                    UpdateAnimation(ani1, "Condensor2", false);
                }

                // 냉매배관1
                if ((data[112] & 0x10) > 0 || (data[112] & 0x04) > 0)
                    UpdateAnimation(ani1, "Pipe1", true);
                else
                    UpdateAnimation(ani1, "Pipe1", false);

                // 냉매배관2
                if ((data[112] & 0x10) > 0 || (data[112] & 0x08) > 0)
                    UpdateAnimation(ani1, "Pipe2", true);
                else
                    UpdateAnimation(ani1, "Pipe2", false);

                // 팬ON
                if ((data[112] & 0x40) > 0)
                    UpdateAnimation(ani1, "Evaporator", true);
                else
                    UpdateAnimation(ani1, "Evaporator", false);
            }

            // realtime graph update
            byte bshowvalues = (byte)0x1;
            // Bit 0 (temperature) is always set. Oil adds 0x02 when data[54] is non-zero, and
            // discharge adds 0x04 when data[80] is non-zero, so oil on with discharge off gives
            // 0x03. These are the same flags that show or hide the current-value rows.
            if (data[54] > 0)
                bshowvalues |= 0x2;
            if (data[80] > 0)
                bshowvalues |= 0x4;

            // Hands the readings to the chart's dispatcher queue. UpdateUI returns without waiting
            // for the chart to change.
            UpdateRealtimeGraph(temper, oil_temper, discharge_temper, 0.0, bshowvalues);
        }

        /// <summary>
        /// Delegate types used with Dispatcher.BeginInvoke, which needs a concrete delegate whose
        /// parameters match the queued arguments.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowDischargeTemperInCurValuesPanelDelegate(bool bShow);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// Always queues through BeginInvoke, even on the UI thread. Chart updates therefore run in
        /// queue order on the plotter's dispatcher, and the collections are never changed from the
        /// caller's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Runs on the UI thread. It first drops points older than the window from the front of
        /// each series, then appends the new sample to each series whose mask bit is set. Any
        /// exception is logged with its stack trace and not rethrown, so one failed update does not
        /// stop later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            DateTime currDate = DateTime.Now;

            try
            {
                // Trimming depends on each series being in time order: it removes from index 0
                // until it reaches the first point young enough to keep. RealtimeGraphWidth is
                // multiplied by 60 before it is compared with seconds, so a width of 10 keeps the
                // last 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem itemPrev = rtgraph_col1[0];
                    TimeSpan dtDiff = DateTime.Now - itemPrev.Date;

                    if (dtDiff.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Oil and discharge series are trimmed even while their sensors are off. A
                // disabled series therefore empties once its last point ages past the window.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem itemPrev = rtgraph_col2[0];
                    TimeSpan dtDiff = DateTime.Now - itemPrev.Date;

                    if (dtDiff.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem itemPrev = rtgraph_col3[0];
                    TimeSpan dtDiff = DateTime.Now - itemPrev.Date;

                    if (dtDiff.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // Only the temperature series is checked. That is enough because UpdateUI always
                // sets bit 0, so this series holds the newest timestamp of all three.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem itemPrev = rtgraph_col1[rtgraph_col1.Count - 1];

                    // 이전값이 시간보다 큰 경우 무시
                    if (currDate <= itemPrev.Date)
                        return;
                }

                // If the clock has not moved past the last point, the method has already returned
                // and the sample is dropped for all three series; this happens when two frames
                // share a DateTime.Now value or the clock goes backwards. Each set bit here
                // appends a point with the shared currDate, so the three lines stay aligned in
                // time.
                if ((bShowValues & 0x01) > 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = currDate, Rate = value1 });
                }

                if ((bShowValues & 0x02) > 0)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = currDate, Rate = value2 });
                }

                if ((bShowValues & 0x04) > 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = currDate, Rate = value3 });
                }
            }
            catch (Exception ex)
            {
                // The exception is logged rather than rethrown because this runs as a dispatcher
                // callback, where an unhandled exception would surface on the UI thread.
                Util.Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region [Event For ControllerSetup]

        /// <summary>
        /// Set temperature, code 200. The scale of 10 matches the 0.1 factor used to display
        /// data[3..4]. The range label and the numeric limits -45..45 are separate arguments, so
        /// they must be changed together. This handler and the defrost cycle and time handlers call
        /// SetupControllerValue, while most others call ParameterSetupControllerValue.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        /// <summary>
        /// Code 214 with scale 10. The range label and the limits 0.2..10 must be kept in step by
        /// hand.
        /// </summary>
        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            // 표시단위 "℃", 0.2 ~ 10℃
            SetupControllerValue("온도편차", txtSetupDeviationTemper.Text, "℃", (ushort)214, 10, "범위:0.2 ~ 10.0℃", 0.2, 10);
        }
                

        /// <summary>
        /// Maximum temperature, code 203, uses the same -45..45 range and scale 10 as the set
        /// temperature; minimum temperature below uses code 202.
        /// </summary>
        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최고온도", txtSetupMaxTemper.Text, "℃", (ushort)203, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최저온도", txtSetupMinTemper.Text, "℃", (ushort)202, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        /// <summary>
        /// Step times 1 to 4 use the consecutive codes 210 to 213 with scale 1, so values are whole
        /// seconds from 0 to 240.
        /// </summary>
        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), (ushort)210, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), (ushort)211, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), (ushort)212, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep4Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝4시간", txtSetupStep4Time.Text, Res2Str("sec"), (ushort)213, 1, "범위:0 ~ 240초", 0, 240);
        }
        
        /// <summary>
        /// Oil set temperature, code 217. Scale 10 is for tenths, so 99.9 is the largest value the
        /// dialog accepts.
        /// </summary>
        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일설정온도", txtSetupOilTemper.Text, "℃", (ushort)217, 10, "범위:0.0 ~ 99.9℃", 0, 99.9);
        }

        private void btnSetupOilDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일편차", txtSetupOilDeviationTemper.Text, "℃", (ushort)231, 10, "범위:0.1 ~ 10.0℃", 0.1, 10);
        }

        /// <summary>
        /// Oil level, code 215: whole seconds from 1 to 240, shown from the raw byte data[34].
        /// </summary>
        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일레벨", txtSetupOilLevel.Text, Res2Str("sec"), (ushort)215, 1, "범위:1 ~ 240초", 1, 240);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일순환", txtSetupOilCirculation.Text, Res2Str("sec"), (ushort)223, 1, "범위:1 ~ 240초", 1, 240);
        }

        /// <summary>
        /// The list choices use the ListValueItems keys as values and the strings as their labels.
        /// The current choice comes from recent_data at the code minus 200, here index 38 for code
        /// 238. Choosing ON also shows the discharge row and starts plotting discharge on the next
        /// frame.
        /// </summary>
        private void btnSetupUseDischarge_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "OFF");
            nvcEnumValues.Add(1, "ON");
            SetupControllerListValue("토출사용유무", controller.recent_data[38], (ushort)238, true, nvcEnumValues);
        }

        private void btnSetupDischargeDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도편차", txtSetupDischargeDeviation.Text, "℃", (ushort)239, 10, "범위:0.1 ~ 9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Comp 50% use, code 229, with its current value from recent_data[29]. The OFF/ON keys
        /// match the 0 / non-zero test UpdateUI applies to data[62].
        /// </summary>
        private void btnSetupUseComp50Percent_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "OFF");
            nvcEnumValues.Add(1, "ON");
            SetupControllerListValue("콤프50%사용", controller.recent_data[29], (ushort)229, true, nvcEnumValues);
        }

        /// <summary>
        /// Sensor corrections accept -9.9..9.9 in tenths, which matches the signed single byte
        /// UpdateUI decodes. Sensors 1, 2 and 3 use codes 204, 205 and 240.
        /// </summary>
        private void btnSetupDeviationSensor1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupDeviationSensor1.Text, "℃", (ushort)204, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일온도보정", txtSetupDeviationSensor2.Text, "℃", (ushort)205, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도보정", txtSetupDeviationSensor3.Text, "℃", (ushort)240, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Pump down, code 208: whole seconds from 0 to 240.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)208, 1, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// OBCT set temperature, code 232, in tenths from 0 to 99.9, matching the unsigned value
        /// decoded from data[67..68].
        /// </summary>
        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 설정온도", txtSetupOBCTTemper.Text, "℃", (ushort)232, 10, "범위:0.0 ~ 99.9℃", 0, 99.9);
        }

        private void btnSetupDeviationOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 온도편차", txtSetupDeviationOBCTTemper.Text, "℃", (ushort)233, 10, "범위:0.1 ~ 10.0℃", 0.1, 10);
        }

        /// <summary>
        /// Forced time is in minutes, from 1 to 240, code 230.
        /// </summary>
        private void btnSetupForcedTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("강제시간설정", txtSetupForcedTime.Text, Res2Str("minute"), (ushort)230, 1, "범위:1 ~ 240분", 1, 240);
        }

        private void btnSetupReRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("재기동시간", txtSetupReRunTime.Text, Res2Str("sec"), (ushort)209, 1, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// Key 0 is '3단' and key 1 is '1단', matching how UpdateUI labels data[102]. The current
        /// value comes from recent_data[49].
        /// </summary>
        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "3단");
            nvcEnumValues.Add(1, "1단");
            SetupControllerListValue("스텝제어", controller.recent_data[49], (ushort)249, true, nvcEnumValues);
        }

        /// <summary>
        /// Keys 0, 1 and 2 match the OFF, pump and fan labels UpdateUI derives from data[52].
        /// Choosing 1 switches the view to ani2 and hides the defrost buttons on the next frame.
        /// </summary>
        private void btnSetupDriveType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "OFF");
            nvcEnumValues.Add(1, "펌프");
            nvcEnumValues.Add(2, "팬");
            SetupControllerListValue("기동종류", controller.recent_data[24], (ushort)224, true, nvcEnumValues);
        }

        /// <summary>
        /// Operating mode, code 234. Key 0 matches the '기본' label UpdateUI shows when data[72] is
        /// 0; key 1 uses a localized string.
        /// </summary>
        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "기본");
            nvcEnumValues.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[34], (ushort)234, true, nvcEnumValues);
        }

        /// <summary>
        /// The dialog takes 0..59 seconds as a number and also offers list choices 60 to 119, where
        /// key nCnt + 60 is labelled nCnt + 1 minutes. This matches UpdateUI, which subtracts 59
        /// from values above 59: 75 shows as 16 minutes in both places.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            for (int nCnt = 0; nCnt < 60; nCnt++)
            {
                nvcEnumValues.Add(nCnt + 60, string.Format("{0}분", nCnt + 1));
            }

            SetupControllerValue_MultiMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)235, 1, "범위:0~59초", 0, 59, true, nvcEnumValues, controller.recent_data[35]);
        }

        /// <summary>
        /// Alarm time, code 236: whole seconds from 0 to 60.
        /// </summary>
        private void btnSetupAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("알람시간", txtSetupAlarmTime.Text, Res2Str("sec"), (ushort)236, 1, "범위:0 ~ 60초", 0, 60);
        }

        /// <summary>
        /// ISV accepts 1..250 seconds, or the single special value 0 labelled 'unused'. The last
        /// argument tells the dialog whether recent_data[28] currently holds that special value.
        /// </summary>
        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("ISV 설정", txtSetupISV.Text, Res2Str("sec"), (ushort)228, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        /// <summary>
        /// LP alarm, code 243. Key 0 is auto and key 1 is manual, the same mapping UpdateUI uses
        /// for data[90].
        /// </summary>
        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();                    
            nvcEnumValues.Add(0, Res2Str("auto"));
            nvcEnumValues.Add(1, Res2Str("manual"));

            SetupControllerListValue("LP알람", controller.recent_data[43], (ushort)243, true, nvcEnumValues);
        }

        /// <summary>
        /// The buttons for this handler and for the following defrost time, air-blow, defrost type
        /// and post-defrost delay handlers are hidden by UpdateUI while data[52] is 1.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)220, 1, "범위:1 ~ 24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)221, 1, "범위:1 ~ 60분", 1, 60);
        }

        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, Res2Str("auto"));
            nvcEnumValues.Add(1, Res2Str("manual"));
            SetupControllerListValue("송풍제어", controller.recent_data[16], (ushort)216, true, nvcEnumValues);
        }

        /// <summary>
        /// Keys 0, 1 and 2 map to OFF, heater and natural, the same labels UpdateUI derives from
        /// data[40].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, "OFF");
            nvcEnumValues.Add(1, Res2Str("heater"));
            nvcEnumValues.Add(2, Res2Str("natural"));
            SetupControllerListValue("제상방법", controller.recent_data[18], (ushort)218, true, nvcEnumValues);
        }

        private void btnSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 팬 지연", txtSetupFanDelayAfterDefrost.Text, Res2Str("sec"), (ushort)219, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupCompDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 콤프 지연", txtSetupCompDelayAfterDefrost.Text, Res2Str("sec"), (ushort)222, 1, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// Injection and the high-pressure warning are whole degrees, with scale 1 and range
        /// 0..150. This matches the single raw bytes data[78] and data[86] that UpdateUI shows.
        /// </summary>
        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("인젝션", txtSetupInjection.Text, "℃", (ushort)237, 1, "범위:0 ~ 150℃", 0, 150);
        }

        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출고압경보", txtSetupHPWarning.Text, "℃", (ushort)241, 1, "범위:0 ~ 150℃", 0, 150);
        }

        /// <summary>
        /// Oil sensor, code 225. Choosing 'used' shows the oil row and adds oil readings to the
        /// chart from the next frame.
        /// </summary>
        private void btnSetupUseOilSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, Res2Str("unused"));
            nvcEnumValues.Add(1, Res2Str("used"));
            SetupControllerListValue("오일센서", controller.recent_data[25], (ushort)225, true, nvcEnumValues);
        }

        private void btnSetupCSH_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, Res2Str("unused"));
            nvcEnumValues.Add(1, Res2Str("used"));
            SetupControllerListValue("CSH", controller.recent_data[27], (ushort)227, true, nvcEnumValues);
        }
        
        /// <summary>
        /// HS74, code 226, with its current value from recent_data[26] and the same unused/used
        /// keys as the other sensor switches.
        /// </summary>
        private void btnSetupHS74_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems nvcEnumValues = new XProtocol.SetupWindows.ListValueItems();
            nvcEnumValues.Add(0, Res2Str("unused"));
            nvcEnumValues.Add(1, Res2Str("used"));
            SetupControllerListValue("오일센서", controller.recent_data[26], (ushort)226, true, nvcEnumValues);
        }

        /// <summary>
        /// P - R, code 242, scale 10. A request of 6.0 seconds corresponds to the raw 60 that
        /// UpdateUI reads from data[87..88].
        /// </summary>
        private void btnSetupP_R_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("P - R", txtSetupP_R.Text, Res2Str("sec"), (ushort)242, 10, "범위:0 ~ 6.0초", 0, 6);
        }

        #endregion

        // 제어기 파워 스위치
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Power switch click. Without a controller there is no recent_data to read, so the
            // click ends with an error dialog.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes recent_data[51] as the current value, together with the setup command code
            // and the RemotePower command code.
            SetupChangePowerValue((ushort)WindowCommandTypes.SetupUseRemoutConOnOff, (ushort)controller.recent_data[51], (ushort)WindowCommandTypes.RemotePower);
        }

        /// <summary>
        /// Returns the view to an idle look: both animations stopped, the warning and output LEDs
        /// given a zero byte and mask, the text blocks emptied, and the power image reset with
        /// zeros.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // A zero byte with a zero mask means no bit can test as set for any of these LEDs.
            SetLEDForWarning(0, 0, imgWarnHighPressure);
            SetLEDForWarning(0, 0, imgWarnDischargeHighTemper);
            SetLEDForWarning(0, 0, imgWarnReverse);
            SetLEDForWarning(0, 0, imgWarnOilCirculation);
            SetLEDForWarning(0, 0, imgWarnOilLevel);
            SetLEDForWarning(0, 0, imgWarnLowPressure);
            SetLEDForWarning(0, 0, imgWarnOverCurrent);
            SetLEDForWarning(0, 0, imgWarnInnerTemperSensor);
            SetLEDForWarning(0, 0, imgWarnAirBlower);
            SetLEDForWarning(0, 0, imgWarnOverCooling);
            SetLEDForWarning(0, 0, imgWarnOilTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOilTemperOverHeat);
            SetLEDForWarning(0, 0, imgWarnWFS);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor);

            SetLEDForSystem(0, 0, imgOutputCR1);
            SetLEDForSystem(0, 0, imgOutputCR2);
            SetLEDForSystem(0, 0, imgOutputMC1);
            SetLEDForSystem(0, 0, imgOutputMC2);
            SetLEDForSystem(0, 0, imgOutputLSV);
            SetLEDForSystem(0, 0, imgOutputByPass);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputDH);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputCR3);
            SetLEDForSystem(0, 0, imgOutputCR4);
            SetLEDForSystem(0, 0, imgOutputISV);
            SetLEDForSystem(0, 0, imgOutputOBCT);
            SetLEDForSystem(0, 0, imgOutputOilFan);


            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtDefrostHeaterAccumTime, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curOilTemper, "");
            UpdateTextBlock(curDischargeTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupDeviationTemper, "");
            UpdateTextBlock(txtSetupMaxTemper, "");
            UpdateTextBlock(txtSetupMinTemper, "");

            UpdateTextBlock(txtSetupStep1Time, "");
            UpdateTextBlock(txtSetupStep2Time, "");
            UpdateTextBlock(txtSetupStep3Time, "");
            UpdateTextBlock(txtSetupStep4Time, "");

            UpdateTextBlock(txtSetupOilTemper, "");
            UpdateTextBlock(txtSetupOilDeviationTemper, "");
            UpdateTextBlock(txtSetupOilLevel, "");
            UpdateTextBlock(txtSetupOilCirculation, "");

            UpdateTextBlock(txtSetupUseDischarge, "");
            UpdateTextBlock(txtSetupUseOilSensor, "");
            UpdateTextBlock(txtSetupDischargeDeviation, "");
            UpdateTextBlock(txtSetupUseComp50Percent, "");

            UpdateTextBlock(txtSetupDeviationSensor1, "");
            UpdateTextBlock(txtSetupDeviationSensor2, "");
            UpdateTextBlock(txtSetupDeviationSensor3, "");

            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupOBCTTemper, "");
            UpdateTextBlock(txtSetupDeviationOBCTTemper, "");
            UpdateTextBlock(txtSetupForcedTime, "");
            UpdateTextBlock(txtSetupReRunTime, "");
            UpdateTextBlock(txtSetupStepControl, "");
            UpdateTextBlock(txtSetupDriveType, "");
            UpdateTextBlock(txtSetupDrive, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAlarmTime, "");
            UpdateTextBlock(txtSetupISV, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowControl, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupP_R, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupHS74, "");
            UpdateTextBlock(txtSetupCSH, "");





            SetImagePowerButton(imgPower, 0, 0);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Forced-defrost click, with the same controller guard as the power switch. It then
            // passes recent_data[51] and the ForcedDefrosting command code to
            // SetupChangeDefrostValue.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue((ushort)WindowCommandTypes.SetupUseRemoutConOnOff, (ushort)controller.recent_data[51], (byte)WindowCommandTypes.ForcedDefrosting);
        }
    }
}
