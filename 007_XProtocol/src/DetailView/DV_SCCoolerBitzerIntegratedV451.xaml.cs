/*
 * Turns a controller's status frame into a detail screen and sends parameter changes back to the
 * controller. UpdateUI reads fixed byte offsets: two-byte values stored high byte first and scaled
 * by 0.1, single-byte counts, and bit flags that drive LEDs, the equipment animation and which
 * setup buttons are shown. It also records the compressor 50% setting in bMode, which the defrost
 * compressor dialog reads later. Three temperature series are queued to the plotter's dispatcher
 * and trimmed to the configured time window. Click handlers send a parameter code 200+k, and
 * UpdateUI reads that setting at offset 2k+4. InitializeUI blanks the screen.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using XProtocol;
using XProtocol.SetupWindows;
using Common;
using Facilities;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerIntegratedV451.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerIntegratedV451 : BaseDetailView
    {
        /// <summary>
        /// Holds the compressor 50% setting taken from frame byte 62 in UpdateUI.
        /// btnSetupCompOperationAtDefrost_Click uses it to choose between a two-option and a
        /// three-option list.
        /// </summary>
        private enum MODE
        {
            NO_USE_50PERCENT = 0,
            USE_50PERCENT = 1
        }

        /// <summary>
        /// Signature used to move the panel show/hide calls onto the UI thread. Both
        /// ShowDischargeTemperInCurValuesPanel and ShowOilTemperInCurValuesPanel wrap their worker
        /// methods with it.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowDischargeTemperInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Matches UpdateRealtimeGraphCall, so a graph update can be queued through BeginInvoke
        /// with all five arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// Starts with the two-option list until the first frame arrives. Only UpdateUI changes it.
        /// </summary>
        private MODE bMode = MODE.NO_USE_50PERCENT;

        /// <summary>
        /// Backing collections for the current, oil and discharge temperature series, in the same
        /// order as the colors and legend names in Init. Points are always appended at the end with
        /// the current time, so the oldest point sits at index 0. The trimming in
        /// UpdateRealtimeGraphCall depends on that order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Leaves controller unset. The power and forced-defrost handlers show an error box in that
        /// case.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV451()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the click handlers read, and shows its name
        /// before the chart is built.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV451(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Builds the three line series. Each collection gets its own data source, so each
        /// collection backs exactly one line.
        /// </summary>
        private void Init()
        {
            // Line colors by series index: 0 is current temperature, 1 is oil temperature and 2 is
            // discharge temperature.
            System.Windows.Media.Color[] colors = new System.Windows.Media.Color[]
            {
            System.Windows.Media.Color.FromRgb(0xFF, 0xA1, 0x00),
            System.Windows.Media.Color.FromRgb(0x4B, 0xFA, 0x06),
            System.Windows.Media.Color.FromRgb(0xFF, 0x03, 0xC7), 
            };

            // .. create charts ..

            // new item source
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // graph1
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            // Legend names come from resources, in the same series order as the colors.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("oil_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("discharge_temper"));

            // Places the legend at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a chart source. X is the item's Date converted through dateAxis,
        /// so points land on the time axis. Y is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> datasource = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // .. create mapping ..
            datasource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            datasource.SetYMapping(ci => ci.Rate);

            return datasource;
        }

        private void ShowDischargeTemperInCurValuesPanel(Boolean bShow)
        {
            // Row heights must be changed on the UI thread. A call from another thread is queued
            // with BeginInvoke and returns at once, so the change happens later, while UpdateUI
            // carries on.
            if (!DischargeTemperInCurValuesPanel.CheckAccess())
            {
                DischargeTemperInCurValuesPanel.Dispatcher.BeginInvoke(
                    new ResizeCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanelCall), bShow);

                return;
            }

            ShowDischargeTemperInCurValuesPanelCall(bShow);
        }

        /// <summary>
        /// A height of 45 shows the discharge row and 0 collapses it. UpdateUI calls this on every
        /// frame, using byte 80.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanelCall(Boolean bShow)
        {
            if (bShow)
            {
                DischargeTemperInCurValuesPanel.Height = new GridLength(45);
            }
            else
            {
                DischargeTemperInCurValuesPanel.Height = new GridLength(0);
            }
        }

        private void ShowOilTemperInCurValuesPanel(Boolean bShow)
        {
            // Same thread hand-off as the discharge row. The visibility here follows the oil
            // sensor flag in byte 54.
            if (!OilTemperInCurValuesPanel.CheckAccess())
            {
                OilTemperInCurValuesPanel.Dispatcher.BeginInvoke(
                    new ResizeCurValuesPanelDelegate(ShowOilTemperInCurValuesPanelCall), bShow);

                return;
            }

            ShowOilTemperInCurValuesPanelCall(bShow);
        }

        /// <summary>
        /// Same 45/0 height toggle as the discharge row.
        /// </summary>
        private void ShowOilTemperInCurValuesPanelCall(Boolean bShow)
        {
            if (bShow)
            {
                OilTemperInCurValuesPanel.Height = new GridLength(45);
            }
            else
            {
                OilTemperInCurValuesPanel.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Decodes one status frame. It returns silently on null or empty input. Otherwise it
        /// indexes up to offset 148, so a non-empty frame shorter than 149 bytes throws partway
        /// through, after earlier fields have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            String str;
            // Scratch buffer reused for every two-byte field. Index 0 gets the later byte and
            // index 1 the earlier byte, so on a little-endian host BitConverter reads the pair as
            // a big-endian value.
            byte[] temperByte = new byte[2];
            short temperShort;
            ushort temperUShort;
            double temper;
            double oiltemper = 0;
            double curTemperValue = 0;
            double dischargetemper = 0;

            // 3-4. 온도 설정치.
            temperByte[0] = data[4];
            temperByte[1] = data[3];
            // Read as signed, so set points below zero decode correctly. For example, bytes 0xFF,
            // 0x38 give -200, shown as -20℃ after the 0.1 scale.
            temperShort = BitConverter.ToInt16(temperByte, 0);
            temper = temperShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            // 31-32. 온도편차 설정치.
            temperByte[0] = data[32];
            temperByte[1] = data[31];
            // Deviations are read unsigned. For example, 0x00, 0x14 gives 20, shown as 2℃.
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper, str);

            // 44. 제상주기.
            str = data[44].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, str);

            // 46. 제상시간.
            str = data[46].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, str);

            // 67-68. OBCT 설정온도.
            temperByte[0] = data[68];
            temperByte[1] = data[67];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOBCTTemper, str);

            // 69-70. OBCT 온도편차.
            temperByte[0] = data[70];
            temperByte[1] = data[69];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationOBCTTemper, str);

            // 80. 토출사용유무.
            str = (data[80] > 0) ? "ON" : "OFF";
            // Byte 80 also sets the discharge row's visibility and graph bit 0x04 further down.
            // Any non-zero value counts as on.
            UpdateTextBlock(txtSetupUseDischarge, str);

            // icurvalues 패널 표시
            if (data[80] > 0)
                ShowDischargeTemperInCurValuesPanel(true);
            else
                ShowDischargeTemperInCurValuesPanel(false);

            // 81-82. 토출온도편차.
            temperByte[0] = data[82];
            temperByte[1] = data[81];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeDeviation, str);

            // 37-38. 오일온도
            temperByte[0] = data[38];
            temperByte[1] = data[37];
            // The oil set point is read unsigned, which fits the 0.0–99.9 range its setup button
            // offers.
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOilTemper, str);

            // 65-66. 오일온도편차
            temperByte[0] = data[66];
            temperByte[1] = data[65];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOilDeviationTemper, str);

            // 62 : 콤프 50% 사용유무
            str = (data[62] > 0) ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseComp50Percent, str);

            // 콤프 50% 사용유무에 따른 제상시 콤프운전.

            if (data[62] == 0)
            {
                // Without the 50% option, byte 92 value 0 means 75% and any other value means
                // 100%. These labels match the two-item list the defrost compressor dialog offers
                // in this mode.
                bMode = MODE.NO_USE_50PERCENT;

                if (data[92] == 0) // 75%
                    str = "75%";
                else
                    str = "100%";
            }
            else
            {
                // With the 50% option, 0 maps to 50%, 1 to 75%, and any other value falls through
                // to 100%. This matches the three-item list.
                bMode = MODE.USE_50PERCENT;

                if (data[92] == 0) // 50%
                    str = "50%";
                else if (data[92] == 1)
                    str = "75%";
                else
                    str = "100%";
            }

            UpdateTextBlock(txtSetupCompOperationAtDefrost, str);

            // 64 : 강제시간 설정
            str = data[64].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupForcedTime, str);

            // 12 : TC1 온도보정
            sbyte tempsbyte;
            // Each sensor correction is one signed byte in tenths. For example, 0xF6 casts to -10
            // and is shown as -1℃, which covers the ±9.9 dialog range.
            tempsbyte = (sbyte)data[12];
            temper = tempsbyte * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor1, str);

            // 14 : TC2 온도보정
            tempsbyte = (sbyte)data[14];
            temper = tempsbyte * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor2, str);

            // 84 : 토출온도보정
            tempsbyte = (sbyte)data[84];
            temper = tempsbyte * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor3, str);

            // 20 : 펌프다운시간
            str = data[20].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str);

            // 7-8 : 스위퍼 최저온도
            temperByte[0] = data[8];
            temperByte[1] = data[7];
            // The minimum and maximum temperature limits are signed like the main set point, which
            // fits their -45 to 45 range.
            temperShort = BitConverter.ToInt16(temperByte, 0);
            temper = temperShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, str);

            // 9-10 : 스위퍼 최고온도
            temperByte[0] = data[10];
            temperByte[1] = data[9];
            temperShort = BitConverter.ToInt16(temperByte, 0);
            temper = temperShort * 0.1;
            str = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, str);

            // 22 : 재기동시간
            str = data[22].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReRunTime, str);

            // 24 : 스텝1시간
            str = data[24].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, str);

            // 26 : 스텝2시간
            str = data[26].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, str);

            // 28 : 스텝3시간
            str = data[28].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, str);

            // 30 : 스텝4시간
            str = data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Time, str);

            // 34 : 오일레벨
            str = data[34].ToString() + Res2Str("sec");
            // Oil level and oil circulation are shown in seconds, like their 1–240 second dialogs.
            UpdateTextBlock(txtSetupOilLevel, str);

            // 50 : 오일순환
            str = data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, str);

            // 36 : 송풍제어
            str = (data[36] > 0) ? Res2Str("manual") : Res2Str("auto");
            // Non-zero means manual here. The LP alarm at byte 90 tests for zero instead, but both
            // map 0 to auto.
            UpdateTextBlock(txtSetupAirBlowControl, str);

            // 40 : 제상방법
            if (data[40] == 0)
                str = "OFF";
            else if (data[40] == 1)
                str = Res2Str("heater");
            else
                str = Res2Str("natural");

            // Defrost method: 0 is OFF, 1 is heater, and every other value is shown as natural.
            // This lines up with list codes 0–2 in btnSetupDefrostType_Click.
            UpdateTextBlock(txtSetupDefrostType, str);

            // 42 : 제상 후 팬 지연
            str = data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, str);

            // 48 : 제상 후 콤프 지연
            str = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, str);

            // 102 : 스텝제어
            str = (data[102] == 0) ? "3단" : "1단";
            // These labels are the same strings as the step control list, so byte 102 value 0
            // pairs with list item 0.
            UpdateTextBlock(txtSetupStepControl, str);

            // 52 : 기동종류
            str = (data[52] == 0) ? "OFF" : ((data[52] == 1) ? "펌프" : "팬");
            // Byte 52 values: 0 is OFF, 1 is pump, and any other value is fan. Value 1 also
            // switches the screen to the pump layout further down.
            UpdateTextBlock(txtSetupDriveType, str);

            // 72 : 구동방식
            str = (data[72] == 0) ? "기본" : "연동";
            UpdateTextBlock(txtSetupDrive, str);

            // 74 : 정지지연
            if (data[74] <= 59)
                str = data[74].ToString() + Res2Str("sec");
            else
                str = (data[74] - 59).ToString() + Res2Str("minute");

            // Values 0–59 are seconds. From 60 up, the value counts minutes as value minus 59, so
            // 60 shows 1 minute and 119 shows 60 minutes. This matches the list built in
            // btnSetupStopDelay_Click.
            UpdateTextBlock(txtSetupStopDelay, str);

            // 76 : 알람시간
            str = data[76].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTime, str);

            // 60 : ISV 설정
            if (data[60] == 0)
                str = Res2Str("unused");
            else
                str = data[60].ToString() + Res2Str("sec");

            // Zero means unused; otherwise the value is seconds. This matches the matched-value
            // dialog, where 0 is the unused choice.
            UpdateTextBlock(txtSetupISV, str);

            // 90 : LP알람
            str = (data[90] == 0) ? Res2Str("auto") : Res2Str("manual");
            UpdateTextBlock(txtSetupLPAlarm, str);

            // 54 : 오일센서
            str = (data[54] == 0) ? "사용안함" : Res2Str("used");
            // Byte 54 also controls the oil row and graph bit 0x02.
            UpdateTextBlock(txtSetupUseOilSensor, str);

            // icurvalues 패널 표시
            if (data[54] > 0)
                ShowOilTemperInCurValuesPanel(true);
            else
                ShowOilTemperInCurValuesPanel(false);

            // 56 : HS74
            str = (data[56] == 0) ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupHS74, str);

            // 58 : CSH
            str = (data[58] == 0) ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupCSH, str);

            // 78 : 인젝션
            str = data[78].ToString() + "℃";
            // Injection and the high-pressure warning are whole degrees from one byte each. Their
            // dialogs allow 0–150.
            UpdateTextBlock(txtSetupInjection, str);

            // 87-88 : P - R
            temperByte[0] = data[88];
            temperByte[1] = data[87];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            str = temper.ToString() + Res2Str("sec");
            // A two-byte value in tenths, shown as seconds. For example, 0x00, 0x3C gives 60,
            // shown as 6 seconds, the top of its 0–6.0 range.
            UpdateTextBlock(txtSetupP_R, str);

            // 86 : 토출고압경보
            str = data[86].ToString() + "℃";
            UpdateTextBlock(txtSetupHPWarning, str);

            // 95-96 : 압축기 누적 시간
            temperByte[0] = data[96];
            temperByte[1] = data[95];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            // Run-hour counters are unsigned and unscaled, so they can show at most 65535 hours.
            str = temperUShort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, str);

            // 97-98 : 팬 누적 시간
            temperByte[0] = data[98];
            temperByte[1] = data[97];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            str = temperUShort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFanAccumTime, str);

            // 99-100 : 제상히터 누적시간
            temperByte[0] = data[100];
            temperByte[1] = data[99];
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            str = temperUShort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtDefrostHeaterAccumTime, str);

            // Bit 0x01 of byte 106 drives the power image and bit 0x20 the forced-defrost image.
            // The two MouseUp handlers send these same masks with code 251.
            SetImagePowerButton(imgPower, data[106], 0x01);
            SetImageDefrostButton(imgForcedDefrosting, data[106], 0x20);

            // Status

            SetLEDForSystem(data[106], 0x02, imgSystemMagnet);
            SetLEDForSystem(data[106], 0x04, imgSystemComp);
            SetLEDForSystem(data[105], 0x01, imgRemoteStop);

            // Warning flags fill all eight bits of byte 110 and the low six bits of byte 109.
            SetLEDForWarning(data[110], 0x01, imgWarnHighPressure);
            SetLEDForWarning(data[110], 0x02, imgWarnDischargeHighTemper);
            SetLEDForWarning(data[110], 0x04, imgWarnReverse);
            SetLEDForWarning(data[110], 0x08, imgWarnOilCirculation);
            SetLEDForWarning(data[110], 0x10, imgWarnOilLevel);
            SetLEDForWarning(data[110], 0x20, imgWarnLowPressure);
            SetLEDForWarning(data[110], 0x40, imgWarnOverCurrent);
            SetLEDForWarning(data[110], 0x80, imgWarnInnerTemperSensor);
            SetLEDForWarning(data[109], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[109], 0x02, imgWarnOverCooling);
            SetLEDForWarning(data[109], 0x04, imgWarnOilTemperSensor);
            SetLEDForWarning(data[109], 0x08, imgWarnOilTemperOverHeat);
            SetLEDForWarning(data[109], 0x10, imgWarnWFS);
            SetLEDForWarning(data[109], 0x20, imgWarnDischargeSensor);

            // Output

            SetLEDForSystem(data[112], 0x01, imgOutputCR1);
            SetLEDForSystem(data[112], 0x02, imgOutputCR2);
            SetLEDForSystem(data[112], 0x04, imgOutputMC1);
            SetLEDForSystem(data[112], 0x08, imgOutputMC2);
            SetLEDForSystem(data[112], 0x10, imgOutputLSV);
            SetLEDForSystem(data[112], 0x20, imgOutputByPass);
            SetLEDForSystem(data[112], 0x40, imgOutputFan);
            SetLEDForSystem(data[112], 0x80, imgOutputDH);
            SetLEDForSystem(data[114], 0x01, imgOutputPump);
            SetLEDForSystem(data[114], 0x02, imgOutputCR3);
            SetLEDForSystem(data[114], 0x04, imgOutputCR4);
            SetLEDForSystem(data[114], 0x08, imgOutputISV);
            SetLEDForSystem(data[114], 0x10, imgOutputOBCT);
            SetLEDForSystem(data[114], 0x20, imgOutputOilFan);

            // 현재 값 표시

            // 119-120 : 현재 온도
            temperByte[0] = data[120];
            temperByte[1] = data[119];
            // Current temperature and oil temperature are signed. Each value is kept in a local
            // for the graph call at the end.
            temperShort = BitConverter.ToInt16(temperByte, 0);
            temper = temperShort * 0.1;
            curTemperValue = temper;
            // F1 always shows one decimal place, unlike the set-point fields, which use default
            // double formatting.
            str = String.Format("{0:F1}℃", temper);
            UpdateTextBlock(curTemper, str);

            // 121-122 : 현재 오일 온도
            temperByte[0] = data[122];
            temperByte[1] = data[121];
            temperShort = BitConverter.ToInt16(temperByte, 0);
            temper = temperShort * 0.1;
            oiltemper = temper;
            str = String.Format("{0:F1}℃", temper);
            UpdateTextBlock(curOilTemper, str);

            // 123-124 : 토출온도
            temperByte[0] = data[124];
            temperByte[1] = data[123];
            // Discharge temperature is read unsigned. For example, 0x01, 0xF4 gives 500, shown as
            // 50.0℃.
            temperUShort = BitConverter.ToUInt16(temperByte, 0);
            temper = temperUShort * 0.1;
            dischargetemper = temper;
            str = String.Format("{0:F1}℃", temper);
            UpdateTextBlock(curDischargeTemper, str);

            // 146 : 제상시 전자변
            str = (data[146] == 0) ? "사용안함" : Res2Str("used");
            UpdateTextBlock(txtSetupSVAtDefrost, str);

            // 148 : DI4
            str = (data[148] == 0) ? "과냉" : "역상";
            // These labels match the list in btnSetupDi4_Click, so byte 148 value 0 pairs with
            // list item 0.
            UpdateTextBlock(txtSetupDi4, str);

            // 냉각기 타입에 따라 화면 변경

            if (data[52] == 1)
            {
                // The pump layout (byte 52 equal to 1) hides the defrost-related setup buttons and
                // swaps in animation ani2. Every other value restores the buttons and uses ani1.
                // Both branches set every part on each frame, so switching layouts needs no extra
                // reset.
                ShowControl(btnSetupDefrostCycle, false);
                ShowControl(btnSetupDefrostTime, false);
                ShowControl(btnSetupAirBlowControl, false);
                ShowControl(btnSetupDefrostType, false);
                ShowControl(btnSetupFanDelayAfterDefrost, false);
                ShowControl(btnSetupCompDelayAfterDefrost, false);
                ShowControl(btnSetupCompOperationAtDefrost, false);
                ShowControl(btnSetupSVAtDefrost, false);

                // The layout not in use is stopped and hidden, so only one animation is visible at
                // a time.
                RunAnimation(ani1, false);
                ShowControl(ani1, false);
                ShowControl(ani2, true);

                // The pump animation follows output byte 114 bit 0x01.
                if ((data[114] & 0x01) > 0)
                    UpdateAnimation(ani2, "Pump", true);
                else
                    UpdateAnimation(ani2, "Pump", false);

                if ((data[112] & 0x04) > 0)
                    UpdateAnimation(ani2, "Compressor1", true);
                else
                    UpdateAnimation(ani2, "Compressor1", false);

                if ((data[112] & 0x08) > 0)
                    UpdateAnimation(ani2, "Compressor2", true);
                else
                    UpdateAnimation(ani2, "Compressor2", false);

                if ((data[112] & 0x10) > 0)
                {
                    UpdateAnimation(ani2, "SolenoidValve1", true);
                    UpdateAnimation(ani2, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani2, "SolenoidValve1", false);
                    UpdateAnimation(ani2, "SolenoidValve2", false);
                }

                // Pipe1 animates when compressor 1 or the solenoid valve output is on. Pipe2 does
                // the same with compressor 2.
                if (((data[112] & 0x04) > 0) || ((data[112] & 0x10) > 0))
                    UpdateAnimation(ani2, "Pipe1", true);
                else
                    UpdateAnimation(ani2, "Pipe1", false);

                if (((data[112] & 0x08) > 0) || ((data[112] & 0x10) > 0))
                    UpdateAnimation(ani2, "Pipe2", true);
                else
                    UpdateAnimation(ani2, "Pipe2", false);

                if ((data[112] & 0x80) > 0)
                    UpdateAnimation(ani2, "Defrost", true);
                else
                    UpdateAnimation(ani2, "Defrost", false);
            }
            else
            {
                // Non-pump layout: the defrost buttons return and ani1 is shown.
                ShowControl(btnSetupDefrostCycle, true);
                ShowControl(btnSetupDefrostTime, true);
                ShowControl(btnSetupAirBlowControl, true);
                ShowControl(btnSetupDefrostType, true);
                ShowControl(btnSetupFanDelayAfterDefrost, true);
                ShowControl(btnSetupCompDelayAfterDefrost, true);
                ShowControl(btnSetupCompOperationAtDefrost, true);
                ShowControl(btnSetupSVAtDefrost, true);

                RunAnimation(ani2, false);
                ShowControl(ani1, true);
                ShowControl(ani2, false);

                if ((data[112] & 0x80) > 0)
                    UpdateAnimation(ani1, "Defrost", true);
                else
                    UpdateAnimation(ani1, "Defrost", false);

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

                // Each compressor bit also animates its condenser.
                if ((data[112] & 0x04) > 0)
                {
                    UpdateAnimation(ani1, "Compressor1", true);
                    UpdateAnimation(ani1, "Condensor1", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor1", false);
                    UpdateAnimation(ani1, "Condensor1", false);
                }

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


                if (((data[112] & 0x10) > 0) || ((data[112] & 0x04) > 0))
                    UpdateAnimation(ani1, "Pipe1", true);
                else
                    UpdateAnimation(ani1, "Pipe1", false);

                if (((data[112] & 0x10) > 0) || ((data[112] & 0x08) > 0))
                    UpdateAnimation(ani1, "Pipe2", true);
                else
                    UpdateAnimation(ani1, "Pipe2", false);

                // The evaporator follows the fan output bit 0x40.
                if ((data[112] & 0x40) > 0)
                    UpdateAnimation(ani1, "Evaporator", true);
                else
                    UpdateAnimation(ani1, "Evaporator", false);
            }

            // Graph mask: bit 0x01 (current temperature) is always set. Bits 0x02 and 0x04 are
            // added only when the oil sensor and discharge-use flags are on, so disabled series
            // get no new points.
            byte bShowValue = 0x01;

            if (data[54] > 0) // 오일센서 사용유무
                bShowValue |= 0x02;

            if (data[80] > 0) // 토출온도 사용유무
                bShowValue |= 0x04;

            // The fourth value is passed as 0.
            UpdateRealtimeGraph(curTemperValue, oiltemper, dischargetemper, 0, bShowValue);
        }

        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // Always queued, even when called from the UI thread, so the plot update runs after
            // UpdateUI returns.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Runs on the plotter's thread. Each series is first trimmed from the front of points
        /// older than RealtimeGraphWidth minutes. The new points are then appended with one shared
        /// timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            DateTime dateTime = DateTime.Now;

            try
            {
                // Points are appended in time order, so the loop stops at the first point inside
                // the window. With a width of 10, anything older than 600 seconds is dropped.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col1[0];

                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col2[0];

                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem ritem = rtgraph_col3[0];

                    if ((DateTime.Now - ritem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // Skips the whole update when the clock has not moved past the last
                // current-temperature point, which keeps X values strictly increasing in series 1.
                // Only series 1 is checked because UpdateUI always sets its bit.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastRitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dateTime <= lastRitem.Date)
                        return;
                }

                // Each bit of bShowValues gates one series.
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = dateTime, Rate = value1 });
                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = dateTime, Rate = value2 });
                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dateTime, Rate = value3 });
            }
            catch (Exception ee)
            {
                // Any failure is logged with its stack trace, and the new points are not added.
                Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + ee.Message + "\n" + ee.StackTrace);
                return;
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Arguments are title, current text, unit, parameter code, scale, range text, minimum
            // and maximum. Code 200 is the set point that UpdateUI reads at bytes 3–4. Scale 10
            // appears on values UpdateUI decodes in tenths, and scale 1 on whole numbers.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            // Code 214 pairs with bytes 31–32 (2×14+3 and 2×14+4). The same code-to-offset rule
            // holds for the numeric buttons below.
            SetupControllerValue("온도편차", txtSetupDeviationTemper.Text, "℃", 214, 10, "범위:0.2 ~ 10.0℃", 0.2, 10.0);
        }

        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최고온도", txtSetupMaxTemper.Text, "℃", 203, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최저온도", txtSetupMinTemper.Text, "℃", 202, 10, "범위:-45.0 ~ 45.0℃", -45, 45);
        }

        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            // Step times are whole seconds with scale 1. Codes 210–213 map to bytes 24, 26, 28 and
            // 30.
            ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), 210, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), 211, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), 212, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStep4Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝4시간", txtSetupStep4Time.Text, Res2Str("sec"), 213, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일설정온도", txtSetupOilTemper.Text, "℃", 217, 10, "범위:0.0 ~ 99.9℃", 0.0, 99.9);
        }

        private void btnSetupOilDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일편차", txtSetupOilDeviationTemper.Text, "℃", 231, 10, "범위:0.1 ~ 10.0℃", 0.1, 10.0);
        }

        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일레벨", txtSetupOilLevel.Text, Res2Str("sec"), 215, 1, "범위:1 ~ 240초", 1, 240);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일순환", txtSetupOilCirculation.Text, Res2Str("sec"), 223, 1, "범위:1 ~ 240초", 1, 240);
        }

        private void btnSetupUseDischarge_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "OFF");
            items.Add(1, "ON");

            // List dialogs take the current value from controller.recent_data at index code minus
            // 200 (38 for code 238). That index's byte in UpdateUI's frame is 2×38+4 = 80.
            SetupControllerListValue("토출사용유무", controller.recent_data[38], 238, true, items);
        }

        private void btnSetupDischargeDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도편차", txtSetupDischargeDeviation.Text, "℃", 239, 10, "범위:0.1 ~ 9.9℃", 0.1, 9.9);
        }

        private void btnSetupUseComp50Percent_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "OFF");
            items.Add(1, "ON");

            // Changing this affects which list btnSetupCompOperationAtDefrost_Click offers, but
            // only after a new frame has updated bMode.
            SetupControllerListValue("콤프50%사용", controller.recent_data[29], 229, true, items);
        }

        private void btnSetupDeviationSensor1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupDeviationSensor1.Text, "℃", 204, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일온도보정", txtSetupDeviationSensor2.Text, "℃", 205, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도보정", txtSetupDeviationSensor3.Text, "℃", 240, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 208, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 설정온도", txtSetupOBCTTemper.Text, "℃", 232, 10, "범위:0.0 ~ 99.9℃", 0.0, 99.9);
        }

        private void btnSetupDeviationOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 온도편차", txtSetupDeviationOBCTTemper.Text, "℃", 233, 10, "범위:0.1 ~ 10.0℃", 0.1, 10.0);
        }

        private void btnSetupForcedTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("강제시간설정", txtSetupForcedTime.Text, Res2Str("minute"), 230, 1, "범위:1 ~ 240분", 1, 240);
        }

        private void btnSetupReRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("재기동시간", txtSetupReRunTime.Text, Res2Str("sec"), 209, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "3단");
            items.Add(1, "1단");

            SetupControllerListValue("스텝제어", controller.recent_data[49], 249, true, items);
        }

        private void btnSetupDriveType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "펌프");
            items.Add(2, "팬");

            // Codes 0–2 match the byte 52 labels in UpdateUI. Choosing 1 switches UpdateUI to the
            // pump layout.
            SetupControllerListValue("기동종류", controller.recent_data[24], 224, true, items);
        }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "기본");
            items.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[34], 234, true, items);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            for (int i = 0; i < 60; i++)
            {
                // Minute entries use codes 60–119 labelled 1–60 minutes, the same mapping UpdateUI
                // applies to byte 74. Plain seconds 0–59 come from the numeric range.
                items.Add(i + 60, String.Format("{0}분", i + 1));
            }

            SetupControllerValue_MultiMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 235, 1, "범위:0~59초", 0, 59,
                true, items, controller.recent_data[35]);
        }

        private void btnSetupAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("알람시간", txtSetupAlarmTime.Text, Res2Str("sec"), 236, 1, "범위:0 ~ 60초", 0, 60);
        }

        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            // Value 0 is offered as the unused choice, outside the 1–250 numeric range. The last
            // argument reports whether the stored value is currently 0.
            SetupControllerValue_SingleMatchedValue(
                "ISV 설정", txtSetupISV.Text, Res2Str("sec"), 228, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));

            SetupControllerListValue("LP알람", controller.recent_data[43], 243, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 220, 1, "범위:1 ~ 24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 221, 1, "범위:1 ~ 60분", 1, 60);
        }

        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));

            SetupControllerListValue("송풍제어", controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));

            SetupControllerListValue("제상방법", controller.recent_data[18], 218, true, items);
        }

        private void btnSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 팬 지연", txtSetupFanDelayAfterDefrost.Text, Res2Str("sec"), 219, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupCompDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 콤프 지연", txtSetupCompDelayAfterDefrost.Text, Res2Str("sec"), 222, 1, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("인젝션", txtSetupInjection.Text, "℃", 237, 1, "범위:0 ~ 150℃", 0, 150);
        }

        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출고압경보", txtSetupHPWarning.Text, "℃", 241, 1, "범위:0 ~ 150℃", 0, 150);
        }

        private void btnSetupUseOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("오일센서", controller.recent_data[25], 225, true, items);
        }

        private void btnSetupCSH_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("CSH", controller.recent_data[27], 227, true, items);
        }

        private void btnSetupHS74_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("HS74", controller.recent_data[26], 226, true, items);
        }

        private void btnSetupP_R_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 with limits 0.0–6.0 corresponds to raw tenths 0–60 at bytes 87–88.
            ParameterSetupControllerValue("P - R", txtSetupP_R.Text, Res2Str("sec"), 242, 10, "범위:0 ~ 6.0초", 0.0, 6.0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // recent_data is read below, so the handler stops with an error box when no controller
            // is attached.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Code 251 pairs with recent_data[51] and status byte 106. Mask 0x01 is the power bit
            // that UpdateUI uses for imgPower.
            SetupChangePowerValue(251, (ushort)controller.recent_data[51], 0x01);
        }

        private void btnSetupCompOperationAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            // bMode reflects byte 62 of the last frame. Both lists write code 244, and UpdateUI
            // reads the stored 0, 1 or 2 according to the same mode.
            if (bMode == MODE.NO_USE_50PERCENT)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, "75%");
                items.Add(1, "100%");

                SetupControllerListValue("제상시 콤프운전", controller.recent_data[44], 244, true, items);
            }
            else if (bMode == MODE.USE_50PERCENT)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, "50%");
                items.Add(1, "75%");
                items.Add(2, "100%");

                SetupControllerListValue("제상시 콤프운전", controller.recent_data[44], 244, true, items);
            }
        }

        private void btnSetupSVAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("제상시 전자변", controller.recent_data[71], 271, true, items);
        }

        private void btnSetupDi4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "과냉");
            items.Add(1, "역상");

            SetupControllerListValue("DI4", controller.recent_data[72], 272, true, items);
        }

        /// <summary>
        /// Resets the screen to a blank state: both animations stopped, warning and output LEDs
        /// given a zero byte, and the text fields cleared.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // A zero byte with a zero mask leaves no bit set.
            SetLEDForSystem(0x00, 0x00, imgRemoteStop);

            SetLEDForWarning(0x00, 0x00, imgWarnHighPressure);
            SetLEDForWarning(0x00, 0x00, imgWarnDischargeHighTemper);
            SetLEDForWarning(0x00, 0x00, imgWarnReverse);
            SetLEDForWarning(0x00, 0x00, imgWarnOilCirculation);
            SetLEDForWarning(0x00, 0x00, imgWarnOilLevel);
            SetLEDForWarning(0x00, 0x00, imgWarnLowPressure);
            SetLEDForWarning(0x00, 0x00, imgWarnOverCurrent);
            SetLEDForWarning(0x00, 0x00, imgWarnInnerTemperSensor);
            SetLEDForWarning(0x00, 0x00, imgWarnAirBlower);
            SetLEDForWarning(0x00, 0x00, imgWarnOverCooling);
            SetLEDForWarning(0x00, 0x00, imgWarnOilTemperSensor);
            SetLEDForWarning(0x00, 0x00, imgWarnOilTemperOverHeat);
            SetLEDForWarning(0x00, 0x00, imgWarnWFS);
            SetLEDForWarning(0x00, 0x00, imgWarnDischargeSensor);

            SetLEDForSystem(0x00, 0x00, imgOutputCR1);
            SetLEDForSystem(0x00, 0x00, imgOutputCR2);
            SetLEDForSystem(0x00, 0x00, imgOutputMC1);
            SetLEDForSystem(0x00, 0x00, imgOutputMC2);
            SetLEDForSystem(0x00, 0x00, imgOutputLSV);
            SetLEDForSystem(0x00, 0x00, imgOutputByPass);
            SetLEDForSystem(0x00, 0x00, imgOutputFan);
            SetLEDForSystem(0x00, 0x00, imgOutputDH);
            SetLEDForSystem(0x00, 0x00, imgOutputPump);
            SetLEDForSystem(0x00, 0x00, imgOutputCR3);
            SetLEDForSystem(0x00, 0x00, imgOutputCR4);
            SetLEDForSystem(0x00, 0x00, imgOutputISV);
            SetLEDForSystem(0x00, 0x00, imgOutputOBCT);
            SetLEDForSystem(0x00, 0x00, imgOutputOilFan);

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
            UpdateTextBlock(txtSetupCompOperationAtDefrost, "");
            UpdateTextBlock(txtSetupSVAtDefrost, "");
            UpdateTextBlock(txtSetupDi4, "");

            SetImagePowerButton(imgPower, 0x00, 0x00);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Uses the same code and source byte as the power handler, with mask 0x20, the
            // forced-defrost bit shown by imgForcedDefrosting.
            SetupChangeDefrostValue(251, (ushort)controller.recent_data[51], 0x20);
        }


    }
}
