/*
 * Shows one controller with two compressor and valve circuits plus a defrost function. UpdateUI
 * decodes each received byte frame into setting texts, alarm and output LEDs, flow animations, a
 * remaining-defrost-time line and one live temperature point. The click handlers open edit dialogs
 * that write single setup registers through inherited helpers, taking the current raw value from
 * controller.recent_data at index register minus 200. Frame settings are high-byte-first 16-bit
 * pairs, and the temperature point is queued to the plotter's dispatcher, where old points are
 * trimmed. While the defrost schedule dialog is open, defrostScheduleWnd is non-null and UpdateUI
 * also feeds the clock and schedule entries into its chart. Edits made in that chart return
 * through ChangeDefrostTime and SetDefrostTimeForDWController.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XControls;
using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_UC2CycleSepV325 : BaseDetailView
    {
        /// <summary>
        /// Points of the single temperature line. Init creates the collection and binds it to the
        /// plotter through CreateRealtimeGraphDataSource; after that only UpdateRealtimeGraphCall
        /// appends to it or trims it, always on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Non-null only while btnSetupDefrostSchdule_Click is inside ShowDialog. UpdateUI tests it
        /// to decide whether to push schedule data into the chart, so it must go back to null once
        /// the dialog closes.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// One-second timer that blinks txtRemoteStop while the frame's remote-stop byte is
        /// non-zero. UpdateUI enables and disables it, and the Unloaded handler added in Init stops
        /// it.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Leaves controller unset, so UpdateUI ignores every frame until a controller is assigned.
        /// </summary>
        public DV_UC2CycleSepV325()
        {
            InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Shows controllerName in the header and stores ctrl before Init runs, so the first frame
        /// can already be decoded for this controller.
        /// </summary>
        public DV_UC2CycleSepV325(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// Creates the blink timer and the one-line temperature plot, makes the defrost schedule,
        /// defrost count and analog-output panels visible, and builds the defrost cycle title.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the timer from ticking for a view that is no longer
            // shown; the next frame with the remote-stop byte set enables it again.
            this.Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // One-entry colour array; index 0 gives the orange colour of the only series.
            Color[] c1ColorList = { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Adds the shared collection as a 2-wide line, labelled with the temper resource text
            // in the legend.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), c1ColorList[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            
            this.ShowControl(btnSetupDefrostSchdule, true);
            this.ShowControl(btnSetupDefrostCnt, true);
            this.ShowControl(brAoSettingPanel, true);
            this.ShowControl(brAoPanel, true);
            // The title is three resource strings joined with no separator.
            this.UpdateTextBlock(txtSetupDefrostCycleTitle, string.Format("{0}{1}{2}", Res2Str("defrost"), Res2Str("comp_run_time"), Res2Str("hours")));
        }

        /// <summary>
        /// Flips txtRemoteStop between visible and hidden, so with the one-second interval the text
        /// is on for one second and off for the next.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Each item is plotted at X = its Date converted by dateAxis and Y = its Rate. The source
        /// wraps the same collection object that UpdateRealtimeGraphCall later adds to and removes
        /// from.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var stator = new EnumerableDataSource<RealtimeGraphItem>(rates);
            stator.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            stator.SetYMapping(ci => ci.Rate);
            return stator;
        }

        /// <summary>
        /// Decodes one frame and refreshes every display element. In the direct reads, register
        /// 200+k sits at bytes 3+2k (high) and 4+2k (low), e.g. register 237 at bytes 77 and 78,
        /// and single-byte settings read only the low byte. Bit 0x02 of byte 92 picks the
        /// remaining-time text: minutes and seconds to the end from bytes 118 and 120, otherwise
        /// hours and two-digit minutes to the start from bytes 122 and 124 (5 shows as 05).
        /// Registers from 264 up are read through CalAddress by register number.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame, or a missing controller, leaves the previous display
            // untouched.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Scratch buffer reused for every 16-bit field. Each field writes both bytes before
            // converting, so nothing carries over between fields.
            Byte[] buffer = new Byte[2];
            short val1;
            ushort val2;

            // 설정온도
            buffer[0] = data[4];
            // The bytes are swapped into the buffer because the frame is high byte first, while
            // BitConverter reads in machine order (little-endian on x86/x64). Example:
            // data[3]=0xFF and data[4]=0x38 give 0xFF38 = -200, shown as -20.0℃.
            buffer[1] = data[3];
            val1 = BitConverter.ToInt16(buffer, 0);
            // F1 always prints one decimal, so 250 shows as 25.0℃. The same text also goes to the
            // header block setupTemper.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", val1 * 0.1));
            UpdateTextBlock(setupTemper, string.Format("{0:F1}℃", val1 * 0.1));

            // 냉방편차
            buffer[0] = data[6];
            buffer[1] = data[5];
            val1 = BitConverter.ToInt16(buffer, 0);
            // Uses the default double ToString rather than F1, so whole values drop the decimal;
            // e.g. 15 shows as 1.5℃ and 20 as 2℃.
            string dispValue = (val1 * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, dispValue);

            // 난방편차
            buffer[0] = data[8];
            buffer[1] = data[7];
            val1 = BitConverter.ToInt16(buffer, 0);
            // Zero is the heating-deviation off value and shows the unused resource text instead
            // of 0.0℃.
            if (val1 == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
            {
                dispValue = (val1 * 0.1).ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingTolerance, dispValue);
            }

            // 정전복귀
            UpdateTextBlock(txtSetupPowerCutReturn, data[10] == 0 ? "사용안함" : string.Format("{0}초",data[10]));

            // 정지지연
            UpdateTextBlock(txtSetupStopDelay, data[12] == 0 ? "사용안함" : string.Format("{0}초", data[12]));

            // 송풍방식
            UpdateTextBlock(txtSetupAirBlowType, data[14] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // 냉방지연
            buffer[0] = data[20];
            // Cooling delay is read as an unsigned 16-bit pair because its edit range goes up to
            // 900 seconds, beyond one byte; zero shows the fixed not-used text.
            buffer[1] = data[19];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupCoolingDelay, val2 == 0 ? "사용안함" : string.Format("{0}초", val2));

            // 압축기 지연
            UpdateTextBlock(txtSetupCompDelay, data[22] == 0 ? "사용안함" : string.Format("{0}초", data[22]));

            // 펌프다운
            buffer[0] = data[24];
            buffer[1] = data[23];
            val1 = BitConverter.ToInt16(buffer, 0);
            // -1 (0xFFFF) is the LP mode marker and is tested before the zero check. 0 shows the
            // not-used text and any other value is shown as seconds; btnSetupPumpDown_Click offers
            // the same two special values.
            if (val1 == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                UpdateTextBlock(txtSetupPumpDown, val1 == 0 ? "사용안함" : string.Format("{0}초", val1));

            // 1호기
            UpdateTextBlock(txtSetupNo1Run, data[26] == 0 ? Res2Str("stop") : Res2Str("run"));

            // 2호기
            UpdateTextBlock(txtSetupNo2Run, data[28] == 0 ? Res2Str("stop") : Res2Str("run"));

            // 편차운전
            UpdateTextBlock(txtSetupRunDeviation, data[30] == 0 ? "편차" : "듀얼");

            // 냉각교번
            UpdateTextBlock(txtSetupCoolingSwitching, data[32] == 0 ? "적산교번" : (data[32] == 1 ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start")));

            // Alarm - 송풍
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, data[36] == 0 ? "사용안함" : string.Format("{0}초", data[36]));

            // Alarm - COMP1
            UpdateTextBlock(txtSetupAlarmTimeComp1, data[38] == 0 ? "사용안함" : string.Format("{0}초", data[38]));

            // Alarm - LP1
            buffer[0] = data[40];
            // Both LP alarm times are read as 16-bit because their edit range is 1~600 seconds,
            // while the single-byte alarm times stop at 250.
            buffer[1] = data[39];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP1, val2 == 0 ? "사용안함" : string.Format("{0}초", val2));

            // Alarm - COMP2
            UpdateTextBlock(txtSetupAlarmTimeComp2, data[42] == 0 ? "사용안함" : string.Format("{0}초", data[42]));

            // Alarm - LP2
            buffer[0] = data[44];
            buffer[1] = data[43];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP2, val2 == 0 ? "사용안함" : string.Format("{0}초", val2));

            // Alarm - 역상
            UpdateTextBlock(txtSetupAlarmTimeReverse, data[46] == 0 ? "사용안함" : string.Format("{0}초", data[46]));

            // Alarm - 제상
            UpdateTextBlock(txtSetupAlarmTimeDefrost, data[48] == 0 ? "사용안함" : string.Format("{0}초", data[48]));

            // Alarm - 리모트
            UpdateTextBlock(txtSetupAlarmTimeRemote, data[50] == 0 ? "사용안함" : string.Format("{0}초", data[50]));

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
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("hours"));
            else if (data[54] == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (data[54] == 2)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            else if (data[54] == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (data[54] == 4)
                UpdateTextBlock(txtSetupDefrostRun, "입력");
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // Only defrost run modes 0 and 2, labelled hours and time_temp above, show the
            // schedule button; modes 1, 3, 4 and unknown values hide it on each frame.
            if (data[54] == 0 || data[54] == 2)
                ShowControl(btnSetupDefrostSchdule, true);
            else
                ShowControl(btnSetupDefrostSchdule, false);

            // 제상정지
            if (data[56] == 0)
                UpdateTextBlock(txtSetupDefrostStop, "시간");
            else if (data[56] == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (data[56] == 2)
                UpdateTextBlock(txtSetupDefrostStop, "시간온도");
            else if (data[56] == 3)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // 제상주기
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}시간", data[58]));

            // 제상시간
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}분", data[60]));

            // 제상센서
            UpdateTextBlock(txtSetupDefrostSensor, data[62] == 0 ? "사용안함" : Res2Str("used"));
            // With the defrost sensor off (0), the current defrost temperature readout is hidden;
            // any non-zero value shows it.
            if (data[62] == 0)
                ShowControl(curDefrostTemp, false);
            else
                ShowControl(curDefrostTemp, true);

            // 제상시작온도
            buffer[0] = data[64];
            buffer[1] = data[63];
            val1 = BitConverter.ToInt16(buffer, 0);
            // Scaled like the set temperature; e.g. bytes 0x01 and 0x2C give 300, shown as 30.0℃.
            double dValue = val1 * 0.1;
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", dValue));

            // 제상마감온도
            buffer[0] = data[66];
            buffer[1] = data[65];
            val1 = BitConverter.ToInt16(buffer, 0);
            dValue = val1 * 0.1;
            UpdateTextBlock(txtSetupDefrostStopTemper, string.Format("{0:F1}℃", dValue));

            // 제상후 송풍지연
            buffer[0] = data[68];
            // The after-defrost delays are unsigned 16-bit because their edit range reaches 999
            // seconds; 0 shows the not-used text.
            buffer[1] = data[67];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, val2 == 0 ? "사용안함" : string.Format("{0}초", val2));

            // 제상후 냉방지연
            buffer[0] = data[70];
            buffer[1] = data[69];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, val2 == 0 ? "사용안함" : string.Format("{0}초", val2));

            // 제상후 고온경보지연
            buffer[0] = data[72];
            buffer[1] = data[71];
            val2 = BitConverter.ToUInt16(buffer, 0);
            // This delay is shown in minutes, matching the 1~240 minute range of its setup
            // handler.
            UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, val2 == 0 ? "사용안함" : string.Format("{0}{1}", val2, Res2Str("minute")));

            // 실내온도보정
            sbyte tempSByte = (sbyte)data[74];
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, string.Format("{0:F1}℃", tempSByte * 0.1));

            // 제상온도보정
            tempSByte = (sbyte)data[76];
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, string.Format("{0:F1}℃", tempSByte * 0.1));

            // 저온경보
            buffer[0] = data[78];
            buffer[1] = data[77];
            val1 = BitConverter.ToInt16(buffer, 0);
            // -501 and anything lower (-50.1℃ or less, just under the -50.0℃ range minimum) is the
            // off marker, the same value the setup handler passes. Other values are shown as
            // val1*0.1 without fixed decimals.
            UpdateTextBlock(txtSetupUrgentLowTemper, val1 <= -501 ? "사용안함" : string.Format("{0}℃", val1 * 0.1));

            // 고온경보
            buffer[0] = data[80];
            buffer[1] = data[79];
            val1 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtSetupUrgentHighTemper, val1 <= -501 ? "사용안함" : string.Format("{0}℃", val1 * 0.1));

            // LP불안정횟수
            UpdateTextBlock(txtSetupLPUnstable, data[82] == 0 ? "사용안함" : string.Format("{0}회/h", data[82]));

            // 송풍가동
            buffer[0] = data[84];
            // Accumulated run hours are unsigned 16-bit, so they show 0 to 65535.
            buffer[1] = data[83];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtAirBlowerAccumTime, string.Format("{0}{1}", val2, Res2Str("hours")));

            // 압축기1
            buffer[0] = data[86];
            buffer[1] = data[85];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", val2, Res2Str("hours")));

            // 압축기2
            buffer[0] = data[88];
            buffer[1] = data[87];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", val2, Res2Str("hours")));

            // 제상
            buffer[0] = data[90];
            buffer[1] = data[89];
            val2 = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", val2, Res2Str("hours")));

            // 운전1/정지0
            SetImagePowerButton(this.imgPower, data[92], 1);

            // 강제제상
            SetImageDefrostButton(this.imgForcedDefrosting, data[92], 2);

            // 경보1
            SetLEDForWarning(data[94], 1, imgWarnAirBlow);
            // data[94] is the alarm register's low byte, with one mask per LED: 1 air blower, 2
            // compressor 1, 4 compressor 2, 8 LP1, 16 LP2, 32 reverse phase, 64 defrost, 128
            // indoor sensor.
            SetLEDForWarning(data[94], 2, imgWarnComp1);
            SetLEDForWarning(data[94], 4, imgWarnComp2);
            SetLEDForWarning(data[94], 8, imgWarnLP1);
            SetLEDForWarning(data[94], 16, imgWarnLP2);
            SetLEDForWarning(data[94], 32, imgWarnReverse);
            SetLEDForWarning(data[94], 64, imgWarnDefrost);
            SetLEDForWarning(data[94], 128, imgWarnIndoorTemperSensor);

            // 경보2
            SetLEDForWarning(data[93], 1, imgWarnDefrostTemperSensor);
            // data[93] is the high byte of the same alarm register; masks 1 to 16 cover the five
            // remaining alarms.
            SetLEDForWarning(data[93], 2, imgWarnHighTemper);
            SetLEDForWarning(data[93], 4, imgWarnLowTemper);
            SetLEDForWarning(data[93], 8, imgWarnLP1Unstable);
            SetLEDForWarning(data[93], 16, imgWarnLP2Unstable);

            // 출력1
            SetLEDForSystem(data[110], 1, imgOutputAirBlower);
            // Output byte masks: 1 air blower, 2 SV1, 4 compressor 1, 8 SV2, 16 compressor 2, 32
            // heater, 64 defrost. The animation block at the end tests the same bits.
            SetLEDForSystem(data[110], 2, imgOutputSV1);
            SetLEDForSystem(data[110], 4, imgOutputComp1);
            SetLEDForSystem(data[110], 8, imgOutputSV2);
            SetLEDForSystem(data[110], 16, imgOutputComp2);
            SetLEDForSystem(data[110], 32, imgOutputHeater);
            SetLEDForSystem(data[110], 64, imgOutputDefrost);

            // 현재온도
            buffer[0] = data[114];
            buffer[1] = data[113];
            val1 = BitConverter.ToInt16(buffer, 0);
            // Kept as a double so the same scaled value feeds both the text and the graph point
            // queued at the end.
            double currentTemper = val1 * 0.1;     // for realtime graph
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", currentTemper));

            // 제상온도
            buffer[0] = data[116];
            buffer[1] = data[115];
            val1 = BitConverter.ToInt16(buffer, 0);
            UpdateTextBlock(txtDefrostSensorTemper, string.Format("{0:F1}℃", val1 * 0.1));

            // 제상남은시간
            if ((data[92] & 0x02) > 0)
            {
                // 제상종료까지 남은시간
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                // 제상시작까지 남은시간
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1:D2}분 남음", data[122], data[124]));
            }

            // 리모트정지
            if (data[126] > 0)
            {
                // Only an idle timer is enabled; a running one is left as it is while the
                // remote-stop byte stays set.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Disabling alone could leave the text stuck in its visible phase, so it is also
                // hidden explicitly.
                tFlickerRemoteStop.IsEnabled = false;
                this.ShowControl(txtRemoteStop, false);
            }

            // 경보동작
            UpdateTextBlock(txtSetupAlarm, data[128] == 0 ? "전체정지" : Res2Str("indivisual_stop"));

            // 센서감도
            if (data[130] == 0)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "32회");
            else if (data[130] == 1)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "64회");
            else if (data[130] == 2)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorCalSensitivity, "unknown");

            // 제상횟수
            ushort convAddr = CalAddress.mGetConverterAddrToUInt16(data, 264);
            // Register 264 uses the same number the defrost count button writes, and it is shown
            // with the count unit.
            UpdateTextBlock(txtSetupDefrostCnt, string.Format("{0}{1}", convAddr, Res2Str("count")));

            // AO1
            convAddr = CalAddress.mGetConverterAddrToUInt16(data, 283);
            // AO1 and AO2 outputs (registers 283 and 284) are shown as whole percentages.
            UpdateTextBlock(txtAO1, string.Format("{0}%", convAddr));

            // AO2
            convAddr = CalAddress.mGetConverterAddrToUInt16(data, 284);
            UpdateTextBlock(txtAO2, string.Format("{0}%", convAddr));

            // AO1타입
            convAddr = CalAddress.mGetConverterAddrToUInt16(data, 285);
            // There is no else branch, so an AO type value outside 0 to 2 leaves the previous text
            // in place; AO2 below works the same way.
            if (convAddr == 0)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("cooling"));
            else if (convAddr == 1)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("heating"));
            else if (convAddr == 2)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("temper"));

            // AO2타입
            convAddr = CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (convAddr == 0)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("cooling"));
            else if (convAddr == 1)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("heating"));
            else if (convAddr == 2)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("temper"));

            // AO1보정
            val1 = CalAddress.mGetConverterAddrToInt16(data, 287);
            // The AO calibrations are signed, matching their -20~20% edit range.
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", val1));

            // AO2보정
            val1 = CalAddress.mGetConverterAddrToInt16(data, 288);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", val1));

            // TemperRecorder Low
            val1 = CalAddress.mGetConverterAddrToInt16(data, 289);
            // The recorder limits use the 0.1 scaling but no fixed decimals, so 255 shows as 25.5℃
            // and 250 as 25℃.
            UpdateTextBlock(txtSetupTempRecoredMinimum, string.Format("{0}℃", val1 * 0.1));

            // TemperRecorder High
            val1 = CalAddress.mGetConverterAddrToInt16(data, 290);
            UpdateTextBlock(txtSetupTempRecoredMaximum, string.Format("{0}℃", val1 * 0.1));

            //+++  auto schedule

            if (defrostScheduleWnd != null)
            {
                // Register 264 is re-read as the defrost count passed to every SetDefrostTime
                // call. Registers 246 and 247 feed SetCurrentTime. Entry n takes its values from
                // the low bytes of registers 263+2n and 264+2n (e.g. entry 3 from 269 and 270),
                // the same pair SetDefrostTimeForDWController writes as hour and minute. Only
                // entries 1 to 9 are filled here.
                convAddr = CalAddress.mGetConverterAddrToUInt16(data, 264);
                // (2) - 시간표의 현재 시간 Display
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 246), CalAddress.mGetConverterAddrToLowByte(data, 247));
                // (3) - 디프로스 시간표 Display
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToLowByte(data, 265), CalAddress.mGetConverterAddrToLowByte(data, 266), convAddr); //각각의 시간 배열로 보낸다.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToLowByte(data, 267), CalAddress.mGetConverterAddrToLowByte(data, 268), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToLowByte(data, 269), CalAddress.mGetConverterAddrToLowByte(data, 270), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToLowByte(data, 271), CalAddress.mGetConverterAddrToLowByte(data, 272), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToLowByte(data, 273), CalAddress.mGetConverterAddrToLowByte(data, 274), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToLowByte(data, 275), CalAddress.mGetConverterAddrToLowByte(data, 276), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToLowByte(data, 277), CalAddress.mGetConverterAddrToLowByte(data, 278), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToLowByte(data, 279), CalAddress.mGetConverterAddrToLowByte(data, 280), convAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToLowByte(data, 282), convAddr);
            }

            // 경과시간송출
            val1 = CalAddress.mGetConverterAddrToInt16(data, 291);
            // The remaining outage-recovery and stop-delay times are signed registers 291 and 292,
            // shown in seconds.
            UpdateTextBlock(txtOutageRecoveryRemainTime, string.Format("{0}{1}", val1, Res2Str("sec")));

            // 경과시간송출
            val1 = CalAddress.mGetConverterAddrToInt16(data, 292);
            UpdateTextBlock(txtStopDelayRemainTime, string.Format("{0}{1}", val1, Res2Str("sec")));

            // LP지연
            val1 = CalAddress.mGetConverterAddrToInt16(data, 295);
            // Register 295 uses 0 as its off value; any other value is shown in minutes, and
            // register 296 below works the same way.
            if (val1 == 0)
                UpdateTextBlock(txtSetupLowTemperDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperDelay, string.Format("{0}{1}", val1, Res2Str("minute")));

            // 고온지연
            val1 = CalAddress.mGetConverterAddrToInt16(data, 296);
            if (val1 == 0)
                UpdateTextBlock(txtSetupHighTemperDlay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTemperDlay, string.Format("{0}{1}", val1, Res2Str("minute")));

            // 애니매이션
            if ((data[110] & 0x20) > 0 || (data[110] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // SolenoidValve1 follows output bit 0x02 and SolenoidValve2 follows 0x08. The Defrost
            // element just above runs when either the heater (0x20) or the defrost (0x40) output
            // is on.
            if ((data[110] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[110] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // Compressor 1 output (0x04) starts and stops its compressor and condenser elements
            // together.
            if ((data[110] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // Compressor 2 output (0x10) drives the second compressor and condenser pair.
            if ((data[110] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // A pipe animates when either its valve or its compressor output is on. For example,
            // data[110]=0x06 turns Pipe1 on and leaves Pipe2 off.
            if ((data[110] & 0x02) > 0 || (data[110] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if ((data[110] & 0x08) > 0 || (data[110] & 0x10) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // The evaporator element follows the air blower output bit 0x01.
            if ((data[110] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);


            // Queued last, after all texts and LEDs, with the temperature decoded from bytes 113
            // and 114.
            this.UpdateRealtimeGraph(currentTemper);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke posts the call and returns without waiting, so the collection is only
            // ever changed on the plotter's dispatcher thread.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[]{ value1 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Trims points older than the graph window from the front, then appends value1 stamped
        /// with dt unless that time is not later than the last point. Any exception is logged, and
        /// the point is then dropped.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The stamp is taken once on entry, while the trimming loop compares against a fresh
            // DateTime.Now on each pass.
            DateTime dt = DateTime.Now;

            try
            {
                // Removes only from the front, which relies on the list staying in time order; the
                // append check below keeps it that way.
                while(true)
                {
                    if(rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];

                        TimeSpan ts = DateTime.Now - item.Date;

                        // The window is RealtimeGraphWidth times 60 seconds. With a width of 10
                        // the window is 600 seconds, so a point 601 seconds old is removed and the
                        // loop moves on to the next one.
                        if (ts.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A stamp equal to or earlier than the last point's, e.g. two calls seeing the
                    // same DateTime.Now, is skipped so dates stay strictly increasing.
                    if (dt <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = dt,
                    Rate = value1,
                });
            }
            catch (Exception e)
            {
                // Logs the error and returns, so a failure here does not reach the dispatcher.
                Util.Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 200 is the set temperature. The factor 10 matches UpdateUI's 0.1 scaling of
            // bytes 3 and 4, and -50 and 150 go as limits next to the matching range text.
            this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", (ushort)200, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", (ushort)201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Passes 0 with the unused text as the matched value, plus whether recent_data[2] is
            // 0, mirroring UpdateUI's zero display. Unlike the other matched-value handlers, the
            // flag before the 0 is false.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", (ushort)202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), this.controller.recent_data[2] == 0);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // recent_data is indexed by register minus 200 (203 → 3). The last argument reports
            // whether the stored value is currently the 0 off value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (ushort)203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text, Res2Str("sec"), (ushort)204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[4] == 0);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("manual"));
            lvList.Add(1, Res2Str("auto"));
            // Each list item pairs a raw value with the text UpdateUI shows for it, and
            // recent_data[5] supplies the current value of register 205.
            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], (ushort)205, true, lvList);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The 1~900 second range is why UpdateUI reads this register as a full 16-bit pair.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"), this.controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), this.txtSetupCompDelay.Text, Res2Str("sec"), (ushort)209, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("unused"));
            lvList.Add(-1, "LP");
            // The list offers the two special values UpdateUI recognises, 0 for unused and -1 for
            // LP; other values are entered as 1~250 seconds.
            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), (ushort)210, 1, "범위:1~250초", 1, 250, true, lvList, this.controller.recent_data[10]);
        }

        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("stop"));
            lvList.Add(1, Res2Str("run"));
            // Uses a fixed Korean title instead of a resource string; register 212 below is
            // handled the same way for the second unit.
            this.SetupControllerListValue("냉방1호기", controller.recent_data[11], (ushort)211, true, lvList);
        }

        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("stop"));
            lvList.Add(1, Res2Str("run"));
            this.SetupControllerListValue("냉방2호기", controller.recent_data[12], (ushort)212, true, lvList);
        }

        private void btnSetupRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, "편차");
            lvList.Add(1, "듀얼");
            this.SetupControllerListValue("편차운전", controller.recent_data[13], (ushort)213, true, lvList);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("integral_shift"));
            lvList.Add(1, Res2Str("sequencial_switching"));
            lvList.Add(2, Res2Str("simultaneous_start"));
            // Three values for register 214; UpdateUI shows any raw value of 2 or more with the
            // simultaneous_start text.
            this.SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[14], (ushort)214, true, lvList);
        }

        private void btnSetupAlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("송풍 알람시간", this.txtSetupAlarmTimeAirBlower.Text, Res2Str("sec"), (ushort)216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[16] == 0);
        }

        private void btnSetupAlarmTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프1 알람시간", this.txtSetupAlarmTimeComp1.Text, Res2Str("sec"), (ushort)217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[17] == 0);
        }

        private void btnSetupAlarmTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            // The LP alarm times allow up to 600 seconds, matching their 16-bit read in UpdateUI.
            this.SetupControllerValue_SingleMatchedValue("LP1 알람시간", this.txtSetupAlarmTimeLP1.Text, Res2Str("sec"), (ushort)218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), this.controller.recent_data[18] == 0);
        }

        private void btnSetupAlarmTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프2 알람시간", this.txtSetupAlarmTimeComp2.Text, Res2Str("sec"), (ushort)219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[19] == 0);
        }

        private void btnSetupAlarmTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("LP2 알람시간", this.txtSetupAlarmTimeLP2.Text, Res2Str("sec"), (ushort)220, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), this.controller.recent_data[20] == 0);
        }

        private void btnSetupAlarmTimeReverse_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("역상 알람시간", this.txtSetupAlarmTimeReverse.Text, Res2Str("sec"), (ushort)221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[21] == 0);
        }

        private void btnSetupAlarmTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("제상 알람시간", this.txtSetupAlarmTimeDefrost.Text, Res2Str("sec"), (ushort)222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[22] == 0);
        }

        private void btnSetupAlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("리모트 알람시간", this.txtSetupAlarmTimeRemote.Text, Res2Str("sec"), (ushort)223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[23] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("unused"));
            lvList.Add(1, Res2Str("heater"));
            lvList.Add(2, Res2Str("natural"));
            lvList.Add(3, Res2Str("hotgas"));
            // The same four defrost types that UpdateUI decodes from byte 52.
            this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], (ushort)224, true, lvList);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("hours"));
            lvList.Add(1, Res2Str("temper"));
            lvList.Add(2, Res2Str("time_temp"));
            lvList.Add(3, Res2Str("comp_run_time"));
            lvList.Add(4, Res2Str("input"));
            // Choosing a value other than 0 or 2 hides the schedule button once the next frame
            // arrives.
            this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], (ushort)225, true, lvList);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, "시간");
            lvList.Add(1, Res2Str("temper"));
            lvList.Add(2, "시간온도");
            lvList.Add(3, Res2Str("input"));
            this.SetupControllerListValue("제상정지", controller.recent_data[26], (ushort)226, true, lvList);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Uses the overload that takes sender instead of a title; the range is 1 to 24 hours.
            this.ParameterSetupControllerValue(sender, this.txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)227, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)228, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("unused"));
            lvList.Add(1, Res2Str("used"));
            this.SetupControllerListValue("제상센서", controller.recent_data[29], (ushort)229, true, lvList);
        }

        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // The start and stop defrost temperatures use factor 10, as UpdateUI scales their
            // pairs by 0.1.
            this.ParameterSetupControllerValue("제상시작온도", this.txtSetupDefrostStartTemper.Text, "℃", (ushort)230, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostStopTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상마감온도", this.txtSetupDefrostStopTemper.Text, "℃", (ushort)231, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), (ushort)232, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), this.controller.recent_data[32] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), (ushort)233, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), this.controller.recent_data[33] == 0);
        }

        private void btnSetupDefrostNHighTemperUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            // Minutes, 1~240, matching the minute unit UpdateUI shows for bytes 71 and 72.
            this.ParameterSetupControllerValue("제상후 고온경보지연", this.txtSetupDefrostNHighTemperUrgentDelay.Text, Res2Str("minute"), (ushort)234, 1, "범위:1~240분", 1, 240);
        }


        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10 with -9.9~9.9 gives raw -99 to 99, which fits the single signed byte
            // UpdateUI reads.
            this.ParameterSetupControllerValue("실내온도보정", this.txtSetupSensorCalIndoorTemper.Text, "℃", (ushort)235, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorCalDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("제상온도보정", this.txtSetupSensorCalDefrostTemper.Text, "℃", (ushort)236, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Passes -501 as the off value, the same threshold UpdateUI applies to bytes 77 and
            // 78; register 238 below does the same.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupUrgentLowTemper.Text, "℃", (ushort)237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), this.controller.recent_data[37] == -501);
        }

        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupUrgentHighTemper.Text, "℃", (ushort)238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"), this.controller.recent_data[38] == -501);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Counts per hour, 1~20, with 0 as the off value.
            this.SetupControllerValue_SingleMatchedValue("LP불안정횟수", this.txtSetupLPUnstable.Text, Res2Str("count_per_hour"), (ushort)239, 1, "범위:1~20회/h", 1, 20, true , 0, Res2Str("unused"), this.controller.recent_data[39] == 0);
        }

        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("stop_whole_system"));
            lvList.Add(1, Res2Str("indivisual_stop"));
            // Register 262 is the one UpdateUI reads from byte 128 to show the alarm action.
            this.SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[62], (ushort)262, true, lvList);
        }

        private void btnSetupSensorCalSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, "32회");
            lvList.Add(1, "64회");
            lvList.Add(2, "128회");
            // Register 263 holds the sample count choice that UpdateUI reads from byte 130.
            this.SetupControllerListValue("센서감도", controller.recent_data[63], (ushort)263, true, lvList);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the handler only shows an
            // error box.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Writes register 244 with mask 1, the same bit UpdateUI passes to SetImagePowerButton
            // from data[92], the low byte of that register.
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register 244 with mask 2. That is the bit UpdateUI gives SetImageDefrostButton
            // and tests to choose the remaining-time text.
            this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        private void btnSetupDefrostCnt_Click(object sender, RoutedEventArgs e)
        {
            // Register 264 is also the count UpdateUI passes to every schedule chart entry; the
            // range is 1 to 9.
            this.ParameterSetupControllerValue(sender, Res2Str("count"), 264, 1, "범위:1~9회", 1, 9);
        }

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("cooling"));
            lvList.Add(1, Res2Str("heating"));
            lvList.Add(2, Res2Str("temper"));
            // The current value comes from recent_data[85] for register 285; AO2 below uses index
            // 86 for register 286.
            this.SetupControllerListValue(sender, controller.recent_data[85], 285, true, lvList);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvList = new ListValueItems();
            lvList.Add(0, Res2Str("cooling"));
            lvList.Add(1, Res2Str("heating"));
            lvList.Add(2, Res2Str("temper"));
            this.SetupControllerListValue(sender, controller.recent_data[86], 286, true, lvList);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Signed percentage, -20~20, for registers 287 and 288.
            this.ParameterSetupControllerValue(sender, "%", 287, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 288, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupTempRecoredMinimum_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10 matches the 0.1 scaling UpdateUI applies to registers 289 and 290.
            this.ParameterSetupControllerValue(sender, "℃", 289, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        private void btnSetupTempRecoredMaximum_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 290, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        private void btnSetupLowTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Minutes, 1~600, with 0 as the off value shown as unused.
            this.SetupControllerValue_SingleMatchedValue("저온지연", this.txtSetupLowTemperDelay.Text, Res2Str("minute"), (ushort)295, 1, "범위:1~600" + Res2Str("minute"), 1, 600, true, 0, Res2Str("unused"), this.controller.recent_data[95] == 0);
        }

        private void btnSetupHighTemperDlay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("고온지연", this.txtSetupHighTemperDlay.Text, Res2Str("minute"), (ushort)296, 1, "범위:1~600" + Res2Str("minute"), 1, 600, true, 0, Res2Str("unused"), this.controller.recent_data[96] == 0);
        }

        /// <summary>
        /// Returns the view to a blank state: it stops the animation, passes value 0 with mask 0 to
        /// the output and alarm LEDs, empties setting and reading texts, and sets the power and
        /// defrost buttons to 0.
        /// </summary>
        public override void InitializeUI()
        {
            // 메인 셋팅
            this.RunAnimation(ani, false);

            // 출력 LED
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputHeater);

            // 경보1 LED
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnIndoorTemperSensor);

            // 경보2 LED
            SetLEDForSystem(0, 0, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnAirBlow);

            // 딜레이 1
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtAirBlowerAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");
            UpdateTextBlock(txtDefrostSensorTemper, "");

            // 딜레이 2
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

            // SETUP 버튼
            UpdateTextBlock(txtSetupUrgentLowTemper, "");
            UpdateTextBlock(txtSetupUrgentHighTemper, "");
            UpdateTextBlock(txtSetupLPUnstable, "");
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
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");

            // 운전
            SetImagePowerButton(this.imgPower, 0, 0);

            // 강제제상
            SetImageDefrostButton(this.imgForcedDefrosting, 0, 0);
            
        }

        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            // While controller.IsRunning is true, the schedule cannot be opened and only an error
            // box is shown.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // A new window is built on every click, so the handler attached below belongs only to
            // that instance.
            defrostScheduleWnd = new ScheduleChartWnd();

            // 10개의 디프로스트를 따로 제공하는 것은 UC03B에서만 의미가 있음.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            // Equipment number 0 and the controller's converter and controller IDs tell the chart
            // which controller it edits.
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits in the chart come back as a byte buffer through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes. Until then the field stays set, so frames
            // reaching UpdateUI also refresh the chart.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from writing to the closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the 7-byte buffer raised by the chart and forwards the fields. Bytes 0-1 are the
        /// converter id read in machine order (unlike the frame fields), then controller id,
        /// equipment number, entry number, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];  //system 0 or 1
            count = buffer[4];//1 to 10..
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 디프로스트 타임을 설정한다.
        /// </summary>
        /// <param name="controller_id"></param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // With no controller, nothing is written and nothing is logged.
                if (controller != null)
                {
                    ushort addr1 = 0;
                    ushort addr2 = 0;

                    // Entry n maps to hour register 263+2n and minute register 264+2n, e.g. 1 →
                    // 265/266 and 9 → 281/282. A count outside 1 to 10 matches no case and leaves
                    // both addresses at 0.
                    switch (count)
                    {
                        case 1:
                            addr1 = 265;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 2:
                            addr1 = 267;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 3:
                            addr1 = 269;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 4:
                            addr1 = 271;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 5:
                            addr1 = 273;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 6:
                            addr1 = 275;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 7:
                            addr1 = 277;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 8:
                            addr1 = 279;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 9:
                            addr1 = 281;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                        case 10:
                            addr1 = 283;
                            addr2 = (ushort)(addr1 + 1);
                            break;
                    }

                    // The log text is built from a resource format with entry number, hour and
                    // minute.
                    string msgLog = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first without a message; the minute follows and carries
                    // msgLog, so one change produces one log entry.
                    SetValueForController(addr1, hour);
                    SetValueForController(addr2, minute, msgLog);
                }
            }
            catch (Exception e)
            {
                // Exceptions from either write are logged here, and the method returns normally.
                Logging.PrintLog("DV_UC2CycleSepV30::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }
    }
}
