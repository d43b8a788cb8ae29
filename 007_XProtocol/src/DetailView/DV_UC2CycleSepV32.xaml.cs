/*
 * Shows one refrigeration controller's settings, live state and temperature trend, and sends
 * changed settings back to it. UpdateUI is the inbound path. It decodes a raw byte frame into text
 * blocks, warning and output LEDs, and equipment animations. It adds the current indoor
 * temperature to a time-windowed graph collection on the plotter's dispatcher. It also feeds the
 * open defrost schedule window. Each click handler opens an edit through a base-class setup
 * helper, passing a write address and the last value held in controller.recent_data. The schedule
 * window reports edited slots back through ChangeDefrostTime, which writes hour and minute
 * addresses. A one-second timer blinks the remote-stop notice while the frame flags it.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV32.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV32 : BaseDetailView
    {
        //realtime graph
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Holds the schedule window only while its modal dialog is open. UpdateUI checks it for
        /// null to decide whether to push the current time and slot settings into the chart, so it
        /// must be reset to null once the dialog closes.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Blinks txtRemoteStop once per second while the frame's remote flag is set. UpdateUI
        /// starts and stops it, and the Unloaded handler added in Init stops it when the view
        /// leaves the tree.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop; //리모트 스탑 경고 Delegate

        /// <summary>
        /// Creates the view without a controller or a displayed controller name. UpdateUI then
        /// returns early until controller is assigned, because of its null guard.
        /// </summary>
        public DV_UC2CycleSepV32()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first, because txtDetailController and every other named
        /// element used by UpdateTextBlock and Init are created there.
        /// </summary>
        public DV_UC2CycleSepV32(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // The timer is created here and left stopped. UpdateUI enables it only when byte 126
            // of a frame is non-zero.
            tFlickerRemoteStop = new DispatcherTimer();
            // A one-second interval gives one visibility flip per tick, so the notice is shown for
            // one second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the timer from ticking against a view that is no longer
            // shown. It is restarted only by a later frame with the remote flag set.
            this.Unloaded += (s, e) => tFlickerRemoteStop.Stop();


            // A single orange colour is used, because the plot has only one series: the indoor
            // temperature.
            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0) };

            //realtime graph
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The collection passed here is the same one that UpdateRealtimeGraphCall later prunes
            // and appends to. The line therefore shows whatever that collection holds, drawn 2
            // units thick with the temperature resource string as its legend label.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            // Moves the plot legend to the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // 기능제한에 따라 보이지 않도록 숨겨진 것들, 대신 스케쥴 버튼은 보이게 한다.
            ShowControl(btnSetupDefrostSchdule, true);

            // 제상카운트 기능 사용
            ShowControl(btnSetupDefrostCnt, true); // 보일지 않보일지 원래 설정을 복구한다.

            //AO 센서 열화정도
            ShowControl(brAoSettingPanel, true);
            // These panels and buttons are switched on at construction. UpdateUI later hides or
            // shows the schedule button and the defrost temperature display according to the frame
            // contents.
            ShowControl(brAoPanel, true);

            // The title is three resource strings joined with no separator between them.
            UpdateTextBlock(txtSetupDefrostCycleTitle, string.Format("{0}{1}{2}", Res2Str("defrost"), Res2Str("comp_run_time"), Res2Str("hours")));
        }

        /// <summary>
        /// Flips txtRemoteStop between visible and hidden on every tick, which produces the
        /// blinking remote-stop notice.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // The toggle is based on the current Visibility, so any hidden state, including
            // collapsed, becomes visible on the next tick.
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// 그래프 데이터 소스를 만드는 함수.
        /// </summary>
        /// <param name="rates">컨트롤러로부터 받은 데이터 배열</param>
        /// <returns>그래프 데이터 소스</returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the given collection as a plot data source. The X mapping and Y mapping below
            // decide where each RealtimeGraphItem is drawn.
            EnumerableDataSource<RealtimeGraphItem> graphsource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates are converted through dateAxis, so X positions use the same scale as the
            // plot's time axis.
            graphsource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // The Rate value is plotted directly. UpdateRealtimeGraphCall stores it already in
            // degrees, meaning the raw word times 0.1.
            graphsource.SetYMapping(ci => ci.Rate);
            return graphsource;
        }

        /// <summary>
        /// AN03 컨트롤러로부터 받은 데이터로 현재 변수 및 UI 상태를 업데이트한다.
        /// </summary>
        /// <param name="data">AN03 컨트롤러로부터 받은 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Only a null frame, an empty frame, or a missing controller stops the update.
            // Otherwise every field below is read by fixed index.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // This two-byte scratch buffer is reused for every 16-bit field. Each pair is loaded
            // and converted before the next pair overwrites it.
            byte[] dataBuf = new byte[2];

            // 설정온도
            dataBuf[0] = data[4]; dataBuf[1] = data[3];
            // The frame stores words high byte first. Copying data[4] into dataBuf[0] and data[3]
            // into dataBuf[1] lets BitConverter, which reads dataBuf[0] as the low byte on
            // little-endian hosts, rebuild the value. For example, bytes 0x00,0xFA give 250, and
            // bytes 0xFF,0x38 give -200.
            short tmp_val = BitConverter.ToInt16(dataBuf, 0);
            // Temperatures arrive in tenths of a degree. A raw value of 250 is shown as "25.0℃",
            // and -200 is shown as "-20.0℃". The same text also goes into the current-status
            // setpoint field.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", (double)(tmp_val * 0.1)));
            UpdateTextBlock(setupTemper, String.Format("{0:F1}℃", (double)(tmp_val * 0.1)));

            // 냉방편차
            dataBuf[0] = data[6]; dataBuf[1] = data[5];
            // The cooling tolerance uses the same tenths scale, but it is built with default
            // double-to-string conversion rather than the F1 format used for the setpoint.
            tmp_val = BitConverter.ToInt16(dataBuf, 0);

            // 기능제한에 따라 냉방온도편차 값을 표시한다.
            string output = (Double)tmp_val * 0.1 + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, output);

            // 난방편차
            dataBuf[0] = data[8]; dataBuf[1] = data[7];
            // For the heating tolerance, a raw value of 0 means the function is off and shows the
            // unused label. Any other value is shown in tenths of a degree.
            tmp_val = BitConverter.ToInt16(dataBuf, 0);

            // 기능제한에 따라 난방온도편차 값을 표시한다.
            if (tmp_val == 0) UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
            {
                // This reuses output from the cooling tolerance step and overwrites it with the
                // heating value.
                output = (Double)tmp_val * 0.1 + "℃";
                UpdateTextBlock(txtSetupHeatingTolerance, output);
            }

            // 정전복귀
            UpdateTextBlock(txtSetupPowerCutReturn, (data[10] == 0) ? "사용안함" : string.Format("{0}초", data[10]));

            // 정지지연
            UpdateTextBlock(txtSetupStopDelay, (data[12] == 0) ? "사용안함" : string.Format("{0}초", data[12]));

            // 송풍종류	
            UpdateTextBlock(txtSetupAirBlowType, (data[14] == 0) ? Res2Str("manual") : Res2Str("auto"));

            // 냉방지연
            dataBuf[0] = data[20]; dataBuf[1] = data[19];
            // The cooling delay is read as an unsigned word, so it can go above 255 seconds. A
            // value of 0 shows the fixed not-used text, and any other value is shown in seconds.
            ushort tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupCoolingDelay, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}초", tmp_val2));

            // 콤프지연
            UpdateTextBlock(txtSetupCompDelay, (data[22] == 0) ? "사용안함" : string.Format("{0}초", data[22]));

            // Pump-Down
            dataBuf[0] = data[24]; dataBuf[1] = data[23];
            // Pump-down has two special raw values. 0xFF,0xFF becomes -1 and shows "LP", and 0
            // shows not-used text. Any other value is shown as seconds.
            tmp_val = BitConverter.ToInt16(dataBuf, 0);
            if (tmp_val == -1) UpdateTextBlock(txtSetupPumpDown, "LP");
            else
            {
                // This branch is reached for every value except -1, including other negative
                // values, which are then shown as negative seconds.
                UpdateTextBlock(txtSetupPumpDown, (tmp_val == 0) ? "사용안함" : string.Format("{0}초", tmp_val));
            }

            // 냉방 No.1
            UpdateTextBlock(txtSetupNo1Run, (data[26] == 0) ? Res2Str("stop") : Res2Str("run"));

            // 냉방 No.2
            UpdateTextBlock(txtSetupNo2Run, (data[28] == 0) ? Res2Str("stop") : Res2Str("run"));

            // 편차운전
            UpdateTextBlock(txtSetupRunDeviation, (data[30] == 0) ? "편차" : "듀얼");

            // 냉방전환
            UpdateTextBlock(txtSetupCoolingSwitching, (data[32] == 0) ? "적산교번" : ((data[32] == 1) ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start")));

            // 송풍알람
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, (data[36] == 0) ? "사용안함" : string.Format("{0}초", data[36]));

            // 콤프1 알람
            UpdateTextBlock(txtSetupAlarmTimeComp1, (data[38] == 0) ? "사용안함" : string.Format("{0}초", data[38]));

            // LP1 알람
            dataBuf[0] = data[40]; dataBuf[1] = data[39];
            // The LP alarm times are read as full unsigned words, unlike the single-byte
            // compressor, blower and reverse-phase alarm times around them. This matches the
            // larger 600-second range offered in their setup handlers.
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP1, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}초", tmp_val2));

            // 콤프2 알람
            UpdateTextBlock(txtSetupAlarmTimeComp2, (data[42] == 0) ? "사용안함" : string.Format("{0}초", data[42]));

            // LP2 알람
            dataBuf[0] = data[44]; dataBuf[1] = data[43];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP2, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}초", tmp_val2));

            // 역상 알람
            UpdateTextBlock(txtSetupAlarmTimeReverse, (data[46] == 0) ? "사용안함" : string.Format("{0}초", data[46]));

            // 제상 알람
            UpdateTextBlock(txtSetupAlarmTimeDefrost, (data[48] == 0) ? "사용안함" : string.Format("{0}초", data[48]));

            // 리모트 알람
            UpdateTextBlock(txtSetupAlarmTimeRemote, (data[50] == 0) ? "사용안함" : string.Format("{0}초", data[50]));

            // 제상방식
            if (data[52] == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (data[52] == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (data[52] == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (data[52] == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");

            // 제상운전
            if (data[54] == 0)
            {
                // Run modes 0 to 4 map to labels, and any other value shows "unknown". After this
                // chain, only modes 0 and 2 keep the schedule button visible, which overrides the
                // unconditional ShowControl in Init on every frame.
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("hours"));
            }
            else if (data[54] == 1)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            }
            else if (data[54] == 2)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            }
            else if (data[54] == 3)
            {
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            }
            else if (data[54] == 4)
            {
                UpdateTextBlock(txtSetupDefrostRun, "입력");
            }
            else
            {
                UpdateTextBlock(txtSetupDefrostRun, "unknown");
            }
            // 스케쥴은 제상운전이 시간 또는 시간온도
            if (data[54] == 0 || data[54] == 2)
                ShowControl(btnSetupDefrostSchdule, true);
            else
                ShowControl(btnSetupDefrostSchdule, false);

            // 제상정지
            if (data[56] == 0)
            {
                // Stop modes 0 and 2 use fixed text, while modes 1 and 3 use resource strings. Any
                // value above 3 shows "unknown".
                UpdateTextBlock(txtSetupDefrostStop, "시간");
            }
            else if (data[56] == 1)
            {
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            }
            else if (data[56] == 2)
            {
                UpdateTextBlock(txtSetupDefrostStop, "시간온도");
            }
            else if (data[56] == 3)
            {
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            }
            else
            {
                UpdateTextBlock(txtSetupDefrostStop, "unknown");
            }

            // 제상주기
            UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}시간", data[58]));

            // 제상정지시간
            UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}분", data[60]));

            // 제상센서사용여부
            UpdateTextBlock(txtSetupDefrostSensor, (data[62] == 0) ? "사용안함" : Res2Str("used"));

            // 기능제한에 따라 현재 제상 운전상황 항목을 숨긴다.
            if (data[62] == 0)
                ShowControl(curDefrostTemp, false);
            else
                ShowControl(curDefrostTemp, true);


            // 제상시작온도
            dataBuf[0] = data[64]; dataBuf[1] = data[63];
            // The defrost start and end temperatures are signed words in tenths of a degree. For
            // example, bytes 0xFF,0xCE give -50, which is shown as "-5.0℃".
            tmp_val = BitConverter.ToInt16(dataBuf, 0);
            // onum is reused for the following temperature and calibration fields, and each step
            // overwrites it.
            Double onum = (Double)tmp_val * 0.1;
            UpdateTextBlock(txtSetupDefrostStartTemper, String.Format("{0:F1}℃", onum));

            // 제상종료온도
            dataBuf[0] = data[66]; dataBuf[1] = data[65];
            tmp_val = BitConverter.ToInt16(dataBuf, 0);
            onum = (Double)tmp_val * 0.1;
            UpdateTextBlock(txtSetupDefrostStopTemper, String.Format("{0:F1}℃", onum));

            // 제상후 송풍지연
            dataBuf[0] = data[68]; dataBuf[1] = data[67];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}초", tmp_val2));

            // 제상후 냉방지연
            dataBuf[0] = data[70]; dataBuf[1] = data[69];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}초", tmp_val2));

            // 제상후 고온경보지연
            dataBuf[0] = data[72]; dataBuf[1] = data[71];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, (tmp_val2 == 0) ? "사용안함" : string.Format("{0}{1}", tmp_val2, Res2Str("minute")));

            // 실내온도보다정
            sbyte stmp_val = (sbyte)data[74];
            // The calibration offsets are single signed bytes in tenths of a degree. Byte 0xF6 is
            // cast to -10 and shown as "-1.0℃". The ±9.9 range in the setup handlers is ±99 raw,
            // which fits in a signed byte.
            onum = (Double)stmp_val * 0.1;
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, String.Format("{0:F1}℃", onum));

            // 제상온도보정
            stmp_val = (sbyte)data[76];
            onum = (Double)stmp_val * 0.1;
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, String.Format("{0:F1}℃", onum));

            // 저온경보
            dataBuf[0] = data[78]; dataBuf[1] = data[77];
            // For the low and high temperature alarms, a raw value of -501 or lower means the
            // alarm is off. Otherwise the value is shown in tenths with default number formatting,
            // so 300 shows as "30℃".
            tmp_val = BitConverter.ToInt16(dataBuf, 0);

            // 기능제한에 따라 항목의 값을 표시한다.
            UpdateTextBlock(txtSetupUrgentLowTemper, (tmp_val <= -501) ? "사용안함" : string.Format("{0}℃", tmp_val * 0.1));

            // 고온경보
            dataBuf[0] = data[80]; dataBuf[1] = data[79];
            tmp_val = BitConverter.ToInt16(dataBuf, 0);

            // 기능제한에 따라 항목의 값을 표시한다.
            UpdateTextBlock(txtSetupUrgentHighTemper, (tmp_val <= -501) ? "사용안함" : string.Format("{0}℃", tmp_val * 0.1));

            // LP 불안정
            UpdateTextBlock(txtSetupLPUnstable, (data[82] == 0) ? "사용안함" : string.Format("{0}회/h", data[82]));

            // 송풍모터 적산시간
            dataBuf[0] = data[84]; dataBuf[1] = data[83];
            // The accumulated run times for the blower, the compressors and defrost are unsigned
            // words shown as whole hours followed by the hours resource text.
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtAirBlowerAccumTime, String.Format("{0}{1}", tmp_val2, Res2Str("hours")));

            // 콤프시간1
            dataBuf[0] = data[86]; dataBuf[1] = data[85];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", tmp_val2, Res2Str("hours")));

            // 콤프시간2
            dataBuf[0] = data[88]; dataBuf[1] = data[87];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", tmp_val2, Res2Str("hours")));

            // 제상시간
            dataBuf[0] = data[90]; dataBuf[1] = data[89];
            tmp_val2 = BitConverter.ToUInt16(dataBuf, 0);
            UpdateTextBlock(txtDefrostAccumTime, String.Format("{0}{1}", tmp_val2, Res2Str("hours")));

            // Power
            SetImagePowerButton(imgPower, data[92], 1);

            // 강제제상
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            // 경보LED
            SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);
            // Byte 94 is a warning bitmask, with one bit per LED from 0x01 (blower) to 0x80
            // (indoor temperature sensor). SetLEDForWarning receives the byte and the mask for
            // each LED.
            SetLEDForWarning(data[94], 0x02, imgWarnComp1);
            SetLEDForWarning(data[94], 0x04, imgWarnComp2);
            SetLEDForWarning(data[94], 0x08, imgWarnLP1);
            SetLEDForWarning(data[94], 0x10, imgWarnLP2);
            SetLEDForWarning(data[94], 0x20, imgWarnReverse);
            SetLEDForWarning(data[94], 0x40, imgWarnDefrost);
            SetLEDForWarning(data[94], 0x80, imgWarnIndoorTemperSensor);
            // Byte 93 holds five more warning bits, 0x01 to 0x10, for the defrost sensor, high and
            // low temperature, and LP instability on each stage. That makes thirteen warning LEDs
            // across the two bytes.
            SetLEDForWarning(data[93], 0x01, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[93], 0x04, imgWarnLowTemper);
            SetLEDForWarning(data[93], 0x08, imgWarnLP1Unstable);
            SetLEDForWarning(data[93], 0x10, imgWarnLP2Unstable);

            // 출력LED
            SetLEDForSystem(data[110], 0x01, imgOutputAirBlower);
            // Byte 110 is the output bitmask, with bits 0x01 to 0x40 for the blower, SV1,
            // compressor 1, SV2, compressor 2, heater and defrost. The same byte also drives the
            // animation section below.
            SetLEDForSystem(data[110], 0x02, imgOutputSV1);
            SetLEDForSystem(data[110], 0x04, imgOutputComp1);
            SetLEDForSystem(data[110], 0x08, imgOutputSV2);
            SetLEDForSystem(data[110], 0x10, imgOutputComp2);
            SetLEDForSystem(data[110], 0x20, imgOutputHeater);
            SetLEDForSystem(data[110], 0x40, imgOutputDefrost);

            // 현재 실내온도
            dataBuf[0] = data[114]; dataBuf[1] = data[113];
            // The current indoor temperature is a signed word in tenths of a degree.
            tmp_val = BitConverter.ToInt16(dataBuf, 0);
            // The scaled value is kept in value because it is passed to UpdateRealtimeGraph at the
            // end of this method as the new graph point.
            double value = (double)tmp_val * 0.1;
            UpdateTextBlock(curTemper, String.Format("{0:F1}℃", value));

            // 현재 제상온도
            dataBuf[0] = data[116]; dataBuf[1] = data[115];
            tmp_val = BitConverter.ToInt16(dataBuf, 0);
            UpdateTextBlock(txtDefrostSensorTemper, String.Format("{0:F1}℃", (double)tmp_val * 0.1));

            // 제상동작
            if ((data[92] & 0x02) > 0)
            {
                // Bit 0x02 of byte 92, the same bit used for the forced-defrost image, selects the
                // countdown. While it is set, bytes 118 and 120 are shown as the minutes and
                // seconds left until defrost ends.
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));   // 제상중
            }
            else
            {
                // While defrost is not running, bytes 122 and 124 are shown as the hours and
                // zero-padded minutes left until the next start. For example, 3 and 5 give "3시간
                // 05분".
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1:D2}분 남음", data[122], data[124]));
            }

            // 리모트 경고
            if (data[126] > 0)
            {
                // IsEnabled is only set when the timer is off, so repeated frames with the flag
                // set leave a running timer as it is.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;                        // 켜짐/꺼짐을 주기적으로 반복
            }
            else
            {
                // When the flag clears, the timer stops and the notice is hidden explicitly.
                // Without this, it could stay visible if the last tick had shown it.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // 알람동작
            UpdateTextBlock(txtSetupAlarm, (data[128] == 0) ? "전체정지" : Res2Str("indivisual_stop"));

            // 센서감도
            if (data[130] == 0)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "32회");
            else if (data[130] == 1)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "64회");
            else if (data[130] == 2)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorCalSensitivity, "unknown");

            // 제상회수
            ushort uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            // Word 264 holds the defrost count. The same address is written by
            // btnSetupDefrostCnt_Click and is passed to every schedule slot further below.
            UpdateTextBlock(txtSetupDefrostCnt, String.Format("{0}{1}", uvalue, Res2Str("count")));

            // AO 센서 열화도
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            UpdateTextBlock(txtAO1, String.Format("{0}%", uvalue));
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            UpdateTextBlock(txtAO2, String.Format("{0}%", uvalue));

            // AO 센서 열화도 양상블
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            // The AO output type only recognises 0 to 2. Any other value leaves the text block
            // showing whatever it held before.
            if (uvalue == 0) UpdateTextBlock(txtSetupAO1Type, Res2Str("cooling"));
            else if (uvalue == 1) UpdateTextBlock(txtSetupAO1Type, Res2Str("heating"));
            else if (uvalue == 2) UpdateTextBlock(txtSetupAO1Type, Res2Str("temper"));

            // AO2 uses the same 0 to 2 mapping and the same unchanged-text behaviour for values
            // outside that range.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (uvalue == 0) UpdateTextBlock(txtSetupAO2Type, Res2Str("cooling"));
            else if (uvalue == 1) UpdateTextBlock(txtSetupAO2Type, Res2Str("heating"));
            else if (uvalue == 2) UpdateTextBlock(txtSetupAO2Type, Res2Str("temper"));

            // The AO calibration values are read as signed, so negative percentages inside the -20
            // to 20 setup range display correctly.
            tmp_val = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            UpdateTextBlock(txtSetupAO1Cal, String.Format("{0}%", tmp_val));
            tmp_val = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            UpdateTextBlock(txtSetupAO2Cal, String.Format("{0}%", tmp_val));

            // 온도 기록 최소값
            tmp_val = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            // The temperature record limits are tenths of a degree, shown with default number
            // formatting.
            UpdateTextBlock(txtSetupTempRecoredMinimum, String.Format("{0}℃", tmp_val * 0.1));

            // 온도 기록 최대값
            tmp_val = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            UpdateTextBlock(txtSetupTempRecoredMaximum, String.Format("{0}℃", tmp_val * 0.1));

            // The window is non-null only while btnSetupDefrostSchdule_Click is inside ShowDialog,
            // so this block runs only for frames that arrive while the schedule dialog is open.
            if (defrostScheduleWnd != null)
            {
                // 위도우가 display되어 있을때만 현재 스케쥴 정보를 제공한다.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 246), CalAddress.mGetConverterAddrToLowByte(data, 247)); // 현재시간을 넣어준다.
                // The defrost count is read again here and passed unchanged to each of the nine
                // slots.
                uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
                // Slot n takes its hour from address 263+2n and its minute from 264+2n. Slot 1
                // uses 265 and 266, and slot 9 uses 281 and 282. These are the same addresses
                // SetDefrostTimeForDWController writes.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToLowByte(data, 265), CalAddress.mGetConverterAddrToLowByte(data, 266), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToLowByte(data, 267), CalAddress.mGetConverterAddrToLowByte(data, 268), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToLowByte(data, 269), CalAddress.mGetConverterAddrToLowByte(data, 270), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToLowByte(data, 271), CalAddress.mGetConverterAddrToLowByte(data, 272), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToLowByte(data, 273), CalAddress.mGetConverterAddrToLowByte(data, 274), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToLowByte(data, 275), CalAddress.mGetConverterAddrToLowByte(data, 276), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToLowByte(data, 277), CalAddress.mGetConverterAddrToLowByte(data, 278), uvalue);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToLowByte(data, 279), CalAddress.mGetConverterAddrToLowByte(data, 280), uvalue);
                // Nine slots are sent, which matches IsUsedSchedule10 being set to false when the
                // window is created.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToLowByte(data, 282), uvalue);
            }

            // The defrost animation runs while either the heater bit 0x20 or the defrost bit 0x40
            // is set in byte 110.
            if (((data[110] & 0x20) > 0) || ((data[110] & 0x40) > 0))   // Heater || Defrost
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }

            // Each solenoid valve animation follows its own output bit in byte 110: 0x02 for SV1
            // and 0x08 for SV2.
            if ((data[110] & 0x02) > 0)    // Solenoid Valve 1
            {
                UpdateAnimation(ani, "SolenoidValve1", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
            }

            if ((data[110] & 0x08) > 0)    // Solenoid Valve 2
            {
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            // The compressor and condenser animations of each stage switch together from one bit:
            // 0x04 for stage 1 and 0x10 for stage 2.
            if ((data[110] & 0x04) > 0)    // Compressor Stage 1
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[110] & 0x10) > 0)    // Compressor Stage 2 
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // A pipe animates when either its valve or its compressor is on. For example, byte 110
            // = 0x04 turns on Pipe1 but not Pipe2.
            if (((data[110] & 0x02) > 0) || ((data[110] & 0x04) > 0))    // Solenoid Valve 1 || Compressor Stage 1
            {
                UpdateAnimation(ani, "Pipe1", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe1", false);
            }

            if (((data[110] & 0x08) > 0) || ((data[110] & 0x10) > 0))    // Solenoid Valve 2 || Compressor Stage 2
            {
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe2", false);
            }

            // The evaporator animation follows the blower bit 0x01.
            if ((data[110] & 0x01) > 0)    // Air Blower
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }

            // Adding the graph point is queued on the plotter's dispatcher, so this returns before
            // the point is added.
            UpdateRealtimeGraph(value);
        }

        /// <summary>
        /// 실시간 그래프에 현재 값을 추가한다.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues UpdateRealtimeGraphCall on the plotter's dispatcher and returns
            // immediately. The collection bound to the plot is therefore changed only on that
            // dispatcher's thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// The delegate type used to pass a double value through Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraphCall(double value1)
        {
            // tNow is taken once, and this one timestamp is used for both the ordering check and
            // the new point.
            DateTime tNow = System.DateTime.Now;

            try
            {
                // delete passed item
                while (rtgraph_col1.Count > 0)
                {
                    // The collection stays in time order because points are only appended when
                    // they are newer. Pruning can therefore stop at the first item that is still
                    // inside the window.
                    RealtimeGraphItem first = rtgraph_col1[0];
                    // RealtimeGraphWidth is multiplied by 60 to get seconds. With a width of 10,
                    // points older than 600 seconds are removed from the front.
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // check last item exist
                if (rtgraph_col1.Count > 0)
                {
                    // Only the newest point needs checking, because every earlier point is older
                    // than it.
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A new point is added only if it is strictly later than the last one. If the
                    // clock has moved back or not advanced, the value is dropped rather than
                    // plotted out of order.
                    if (tNow <= last.Date)
                        return;       // it means controller time back to old point
                }

                // add new item
                RealtimeGraphItem item1 = new RealtimeGraphItem() { Date = tNow, Rate = value1 };
                // Appending to the collection adds the point to the collection the plotted line
                // was built from in Init.
                rtgraph_col1.Add(item1);
            }
            catch (Exception e1)
            {
                // Any failure while pruning or adding is logged with its stack trace, and the
                // value is skipped without being rethrown.
                Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + e1.Message + "\n" + e1.StackTrace);
            }
        }

        /******************************************************************
         * 상세 설정 변경
         ******************************************************************/

        /// <summary>
        /// 설정온도 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature setpoints are passed with 10, which matches the tenths scaling UpdateUI
            // applies when reading. Whole-unit values such as seconds pass 1 instead.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        /// <summary>
        /// 냉방온도편차 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The cooling tolerance is also in tenths, which gives a raw range of 1 to 99 for 0.1
            // to 9.9℃.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// 난방온도편차 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The edit handlers pair write address 2xx with controller.recent_data[xx], as in 202
            // with recent_data[2] here. The last argument tells the helper whether the stored
            // value equals the special value, 0, that displays as the unused label. This handler
            // passes false where the others in this group pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        /// <summary>
        /// 정전복귀 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // The 1 to 250 second range sits beside the special value 0, shown as unused, which
            // matches UpdateUI displaying 0 as not-used text.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        /// <summary>
        /// 정지지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// 송풍종류 설정 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0 and 1 are the raw values UpdateUI maps to the manual and auto labels
            // from byte 14.
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("manual"));
            itemList.Add(1, Res2Str("auto"));

            // The current raw value comes from recent_data[5], and the chosen key is written to
            // address 205.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, itemList);
        }

        /// <summary>
        /// 냉방지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay allows up to 900 seconds, which is why UpdateUI reads it as a
            // 16-bit word rather than a single byte.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 208, 1, "범위:0~900초", 0, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// 콤프지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Pump-Down 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down has two special raw values: 0 for unused and -1 for "LP". These mirror the
            // two cases UpdateUI checks before it falls back to showing seconds.
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, Res2Str("unused"));
            lstValues.Add(-1, "LP");

            // The MultiMatchedValue variant receives the whole special-value list and the raw
            // value from recent_data[10], instead of a single flag.
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250, true, lstValues, controller.recent_data[10]);
        }

        /// <summary>
        /// 냉방 No.1 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, Res2Str("stop"));
            lstValues.Add(1, Res2Str("run"));

            // Addresses 211 and 212 set each cooling unit to stop or run with keys 0 and 1,
            // matching the labels UpdateUI shows from bytes 26 and 28.
            SetupControllerListValue("냉방1호기", controller.recent_data[11], 211, true, lstValues);
        }

        /// <summary>
        /// 냉방 No.2 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, Res2Str("stop"));
            lstValues.Add(1, Res2Str("run"));
            SetupControllerListValue("냉방2호기", controller.recent_data[12], 212, true, lstValues);
        }

        /// <summary>
        /// 편차운전 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, "편차");
            lstValues.Add(1, "듀얼");

            SetupControllerListValue("편차운전", controller.recent_data[13], 213, true, lstValues);
        }

        /// <summary>
        /// 냉방전환 설정 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("integral_shift"));
            itemList.Add(1, Res2Str("sequencial_switching"));
            itemList.Add(2, Res2Str("simultaneous_start"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[14], 214, true, itemList);
        }


        /// <summary>
        /// 송풍/콤프 알람설정 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupAlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            // Alarm times use addresses 216 to 223 paired with recent_data[16] to [23]. Each
            // offers 0 as unused and otherwise 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue("송풍 알람시간", txtSetupAlarmTimeAirBlower.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupAlarmTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프1 알람시간", txtSetupAlarmTimeComp1.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupAlarmTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            // The LP alarm times allow up to 600 seconds, which fits the unsigned word UpdateUI
            // reads for them.
            SetupControllerValue_SingleMatchedValue("LP1 알람시간", txtSetupAlarmTimeLP1.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupAlarmTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프2 알람시간", txtSetupAlarmTimeComp2.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupAlarmTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP2 알람시간", txtSetupAlarmTimeLP2.Text, Res2Str("sec"), 220, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupAlarmTimeReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 알람시간", txtSetupAlarmTimeReverse.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupAlarmTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 알람시간", txtSetupAlarmTimeDefrost.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupAlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트 알람시간", txtSetupAlarmTimeRemote.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// 제상방식 설정 값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("heater"));
            itemList.Add(2, Res2Str("natural"));
            itemList.Add(3, Res2Str("hotgas"));

            // Keys 0 to 3 match the defrost type labels UpdateUI shows from byte 52.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, itemList);
        }

        /// <summary>
        /// 제상운전 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("hours"));
            itemList.Add(1, Res2Str("temper"));
            itemList.Add(2, Res2Str("time_temp"));
            itemList.Add(3, Res2Str("comp_run_time"));
            itemList.Add(4, Res2Str("input"));

            // Changing the run mode also affects the schedule button, because the next UpdateUI
            // shows it only for modes 0 and 2.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, itemList);
        }

        /// <summary>
        /// 제상정지 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, "시간");
            itemList.Add(1, Res2Str("temper"));
            itemList.Add(2, "시간온도");
            itemList.Add(3, Res2Str("input"));

            SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, itemList);
        }

        /// <summary>
        /// 제상주기 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // This variant receives sender along with the current text, while the defrost time
            // handler below passes a title string.
            ParameterSetupControllerValue(sender, txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "범위:1~24시간", 1, 24);
        }

        /// <summary>
        /// 제상시간 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // The defrost time is written to address 228 in whole minutes from 1 to 60, and
            // UpdateUI shows byte 60 with a minutes suffix.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "범위:1~60분", 1, 60);
        }

        /// <summary>
        /// 제상센서 사용여부 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("used"));

            SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, itemList);
        }

        /// <summary>
        /// 제상시작온도 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // The start and end temperatures are in tenths, so -75.0 to 150.0℃ corresponds to raw
            // -750 to 1500 written to addresses 230 and 231.
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        /// <summary>
        /// 제상종료온도 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostStopTemper.Text, "℃", 231, 10, "범위:-75.0~150.0℃", -75, 150);
        }

        /// <summary>
        /// 제상 후 송풍지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // The post-defrost delays allow up to 999 seconds, and UpdateUI reads them as unsigned
            // words.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), 232, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        /// <summary>
        /// 제상 후 냉방지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), 233, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        /// <summary>
        /// 제상 후 고온경보지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupDefrostNHighTemperUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostNHighTemperUrgentDelay.Text, Res2Str("minute"), 234, 1, "범위:1~240분", 1, 240);
        }

        /// <summary>
        /// 실내온도 보정 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            // The calibration ranges of ±9.9℃ at scale 10 become ±99 raw, which UpdateUI reads
            // back as a single signed byte.
            ParameterSetupControllerValue("실내온도보정", txtSetupSensorCalIndoorTemper.Text, "℃", 235, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// 제상온도 보정 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupSensorCalDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도보정", txtSetupSensorCalDefrostTemper.Text, "℃", 236, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// 저온경보 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // -501 is the off value. It sits one step below -500, the raw form of the -50.0℃ lower
            // limit, and UpdateUI shows anything at or below -501 as not used.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), controller.recent_data[37] == -501);
        }

        /// <summary>
        /// 고온경보지연 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        /// <summary>
        /// LP1 불안정횟수 설정값 변경
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The LP instability limit is 1 to 20 per hour, with 0 meaning unused, matching
            // UpdateUI's display of byte 82.
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPUnstable.Text, Res2Str("count_per_hour"), 239, 1, "범위:1~20회/h", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, Res2Str("stop_whole_system"));
            lstValues.Add(1, Res2Str("indivisual_stop"));

            // Address 262 is paired with recent_data[62]. UpdateUI reads this setting from byte
            // 128 and shows key 0 with fixed whole-stop text.
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[62], 262, true, lstValues);
        }


        private void btnSetupSensorCalSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValues = new ListValueItems();
            lstValues.Add(0, "32회");
            lstValues.Add(1, "64회");
            lstValues.Add(2, "128회");

            SetupControllerListValue("센서감도", controller.recent_data[63], 263, true, lstValues);
        }

        /// <summary>
        /// Power on/off를 변경한다.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, an error box is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power and forced defrost share address 244 and the value in recent_data[44]. The 1
            // here selects the power bit, the same bit UpdateUI passes with byte 92 to
            // SetImagePowerButton.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// 강제제상 on/off를 변경한다.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Bit 0x02 of the same word controls forced defrost. UpdateUI reads it from byte 92
            // both for the button image and to choose which countdown to show.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x02);
        }

        private void btnSetupDefrostCnt_Click(object sender, RoutedEventArgs e)
        {
            // The defrost count is written to address 264 as 1 to 9. The schedule chart also
            // receives this value for each slot.
            ParameterSetupControllerValue(sender, Res2Str("count"), 264, 1, "범위:1~9회", 1, 9);
        }

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("cooling"));
            itemList.Add(1, Res2Str("heating"));
            itemList.Add(2, Res2Str("temper"));

            // The AO output type keys 0 to 2 match the labels UpdateUI shows from address 285. AO2
            // uses address 286 in the same way.
            SetupControllerListValue(sender, controller.recent_data[85], 285, true, itemList);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("cooling"));
            itemList.Add(1, Res2Str("heating"));
            itemList.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[86], 286, true, itemList);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO calibration is a signed whole-number percentage from -20 to 20, written to
            // addresses 287 and 288.
            ParameterSetupControllerValue(sender, "%", 287, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 288, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupTempRecoredMinimum_Click(object sender, RoutedEventArgs e)
        {
            // The record minimum and maximum are in tenths of a degree, so scale 10 converts a
            // value such as -50.0 to -500 raw.
            ParameterSetupControllerValue(sender, "℃", 289, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        private void btnSetupTempRecoredMaximum_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 290, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        /// <summary>
        /// UI 보이는 걸 초기화 시킨다
        /// </summary>
        public override void InitializeUI()
        {
            //애니메이션
            RunAnimation(ani, false);

            //출력
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            // A zero mask never matches any bit, so each output LED is set to its off state.
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputSV1);
            SetLEDForSystem(0x00, 0x00, imgOutputSV2);
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater);

            //경보
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            // The warning LEDs are reset through the same system-LED call with a zero mask, even
            // though UpdateUI drives them through SetLEDForWarning.
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1);
            SetLEDForSystem(0x00, 0x00, imgWarnLP2);
            SetLEDForSystem(0x00, 0x00, imgWarnReverse);
            SetLEDForSystem(0x00, 0x00, imgWarnDefrost);
            SetLEDForSystem(0x00, 0x00, imgWarnIndoorTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1Unstable);
            SetLEDForSystem(0x00, 0x00, imgWarnLP2Unstable);
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlow);

            // The accumulated hours, defrost sensor reading and setup values are emptied so no
            // value from the previous controller remains visible.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtAirBlowerAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");

            UpdateTextBlock(txtDefrostSensorTemper, "");

            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostStopTemper, "");
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, "");
            UpdateTextBlock(txtSetupUrgentLowTemper, "");
            UpdateTextBlock(txtSetupUrgentHighTemper, "");
            UpdateTextBlock(txtSetupLPUnstable, "");

            // General setup fields are cleared in the same way. These are the fields that UpdateUI
            // fills again from the next frame.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlarm, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupNo1Run, "");
            UpdateTextBlock(txtSetupNo2Run, "");
            UpdateTextBlock(txtSetupRunDeviation, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, "");
            UpdateTextBlock(txtSetupAlarmTimeComp1, "");
            UpdateTextBlock(txtSetupAlarmTimeLP1, "");
            UpdateTextBlock(txtSetupAlarmTimeComp2, "");
            UpdateTextBlock(txtSetupAlarmTimeLP2, "");
            UpdateTextBlock(txtSetupAlarmTimeReverse, "");
            UpdateTextBlock(txtSetupAlarmTimeDefrost, "");
            UpdateTextBlock(txtSetupAlarmTimeRemote, "");
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, "");
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, "");
            UpdateTextBlock(txtSetupAlarmTimeRemote, "");

            //현재
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");

            //ON/OFF & 강제제상
            SetImagePowerButton(imgPower, 0x00, 0);
            // Both buttons return to their zero-state images. UpdateUI sets them again from byte
            // 92 when the next frame arrives.
            SetImageDefrostButton(imgForcedDefrosting, 0x00, 0);
        }

        /// <summary>
        /// 제상 Schedule 버튼을 누르면 제상 스케쥴을 변경할 수 있는 윈도우 띄워준다.
        /// 변경하기 전에 Run상태인지 체크해서 경고창을 띄워주도록 해야 함.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e"></param>
        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            // Schedule editing is refused while the controller reports it is running, and an error
            // box is shown instead of the window.
            if (controller.IsRunning)
            {
                // NOTE running 상태에서는 수정할 수 없습니다.
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // A new window is created on every click, and it is discarded once the dialog closes.
            defrostScheduleWnd = new ScheduleChartWnd();  // 조그다이얼 보여주는 콘트롤
            // This limits the chart to nine slots, matching the nine hour/minute address pairs 265
            // to 282 that UpdateUI sends.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;  // DWC는 9개이므로
            defrostScheduleWnd.scheduleChart.eqpNo = 0;  // DWC는 eqp나
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            // Slot edits made in the chart come back through ChangeDefrostTime as a byte buffer,
            // which then writes them to the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes. While it is open the field is non-null,
            // so UpdateUI keeps sending the current time and the slot settings to the chart.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field here stops UpdateUI from addressing a window that is already
            // closed.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 스케쥴 차트에서 시간을 변경하면 이 함수에서 변경된 시간을 가지고 controller에 set 한다
        /// buffer[0],[1]:conv id, [2]:ctrl id, [3]:eqp no 1/2/3, [4]:제상1~9, [5]:시, [6]:분
        /// </summary>
        /// <param name="buffer">제상 번호, 시간, 분</param>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // The buffer layout is: bytes 0 to 1 for the converter id, 2 for the controller id, 3
            // for the eqp number, 4 for the slot number, 5 for the hour and 6 for the minute. At
            // least seven bytes are needed.
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads bytes 0 and 1 in host byte order, so on little-endian hosts
            // buffer[0] is the low byte.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // The unpacked fields are passed on, and only count, hour and minute decide which
            // addresses are written.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// PIC16F58D 자리 - 제상 Schedule Chart 버튼을 누르면 넘어오는 제상 설정값을 보고해준다.
        /// </summary>
        /// <param name="converter_id">보내는 converter id</param>
        /// <param name="controller_id">받아야 하는 controller id</param>
        /// <param name="eqpNo">CH 번호</param>
        /// <param name="count">제상 번호</param>
        /// <param name="hour">제상 설정 시간</param>
        /// <param name="minute">제상 설정 분</param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Any failure is logged with its stack trace and is not rethrown to the schedule
            // chart.
            try
            {
                // Without a controller, nothing is written.
                if (controller != null)
                {
                    ushort hourAddr = 0;
                    ushort minuteAddr = 0;
                    // Slot n maps to hour address 263+2n and minute address 264+2n. Slot 3, for
                    // example, gives 269 and 270. For a count outside 1 to 10, both addresses stay
                    // 0, and the two calls below are still made with 0.
                    switch (count)
                    {
                        case 1:
                            hourAddr = 265;
                            minuteAddr = 266;
                            break;
                        case 2:
                            hourAddr = 267;
                            minuteAddr = 268;
                            break;
                        case 3:
                            hourAddr = 269;
                            minuteAddr = 270;
                            break;
                        case 4:
                            hourAddr = 271;
                            minuteAddr = 272;
                            break;
                        case 5:
                            hourAddr = 273;
                            minuteAddr = 274;
                            break;
                        case 6:
                            hourAddr = 275;
                            minuteAddr = 276;
                            break;
                        case 7:
                            hourAddr = 277;
                            minuteAddr = 278;
                            break;
                        case 8:
                            hourAddr = 279;
                            minuteAddr = 280;
                            break;
                        case 9:
                            hourAddr = 281;
                            minuteAddr = 282;
                            break;
                        // Slot 10 maps to addresses 283 and 284, even though the window opened
                        // here shows only nine slots.
                        case 10:
                            hourAddr = 283;
                            minuteAddr = 284;
                            break;
                    }

                    // The resource format receives the slot number, the hour and the minute as
                    // arguments 0, 1 and 2.
                    string restoreMessage = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first. Only the minute write carries restoreMessage, so
                    // that text goes with the second of the two writes.
                    SetValueForController(hourAddr, hour);
                    SetValueForController(minuteAddr, minute, restoreMessage);
                }
            }
            catch (Exception e1)
            {
                // The logged text carries the method name so a failure can be traced from the log.
                Logging.PrintLog("DV_UC2CycleSepV30::SetDefrostTimeForDWController() : " + e1.Message + "\n" + e1.StackTrace);
            }
        }
    }
}
