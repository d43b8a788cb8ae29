/*
 * Decodes each status frame from a controller into this WPF detail view, and sends setting changes
 * back to it. UpdateUI reads big-endian words from the byte array and turns them into setting
 * texts, warning and output LEDs, named animations, a blinking remote-stop label and a rolling
 * temperature graph. The setup handlers work the other way: each reads the current value from
 * controller.recent_data at index id minus 200 and passes the id, scale, range and label to
 * base-class helpers that write the value. The defrost schedule dialog can only be opened while
 * the controller is not running. While it is open, defrostScheduleWnd is non-null, so every frame
 * feeds the controller clock and the nine schedule slots into its chart, and edits made in the
 * chart return through ChangeDefrostTime. Init has to run after InitializeComponent, because it
 * wires the graph, the timer and controls declared in XAML.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using Util;
using Common;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV330.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV330 : BaseDetailView
    {
        /// <summary>
        /// Points drawn by the single line on realtimePlotter. Points are only added or removed
        /// inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher, and are kept in
        /// ascending time order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Blinks txtRemoteStop once per second. UpdateUI enables it only while the remote-stop
        /// flag in the frame is set.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Non-null only while the schedule dialog opened by btnSetupDefrostSchdule_Click is
        /// showing; UpdateUI checks it to decide whether to feed the chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// 디자인 모드를 위한 생성자
        /// </summary>
        public DV_UC2CycleSepV330()
        {
            // The controller stays unset here, so UpdateUI returns at its controller check and the
            // view shows only its initial state.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows controllerName in the header before storing ctrl. The click handlers and UpdateUI
        /// depend on this.controller, which this constructor sets.
        /// </summary>
        public DV_UC2CycleSepV330(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Shared setup for both constructors: creates the blink timer, registers the temperature
        /// series with the plotter, shows the schedule, count and AO controls, and builds the
        /// defrost cycle title.
        /// </summary>
        private void Init()
        {
            // A one-second interval gives the remote-stop label one second visible and one second
            // hidden per cycle.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view is unloaded, so ticks stop toggling a control that is
            // no longer on screen.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();

            Color[] lineColors = { Color.FromRgb(255, 161, 0) };
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // One orange series, two pixels wide, labelled with the "temper" resource. The data
            // source maps rtgraph_col1, so later changes to that collection feed this line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, Res2Str("temper"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // These controls start out visible. The schedule button is then shown or hidden by
            // UpdateUI on each frame, depending on the defrost run mode.
            ShowControl(btnSetupDefrostSchdule, true);
            ShowControl(btnSetupDefrostCnt, true);
            ShowControl(brAoSettingPanel, true);
            ShowControl(brAoPanel, true);

            // Defrost Cycle Title
            UpdateTextBlock(txtSetupDefrostCycleTitle, String.Format("{0}{1}{2}", Res2Str("defrost"), Res2Str("comp_run_time"), Res2Str("hours")));
        }

        /// <summary>
        /// Each tick flips the label's visibility, so the label blinks only while the timer is
        /// enabled.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (this.txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(this.txtRemoteStop, false);
            else
                ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// Wraps the collection for the plotter: X is the item's Date converted through dateAxis so
        /// points line up with the axis ticks, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The conversion goes through this view's dateAxis, so the axis has to exist before
            // the plotter reads any points.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one frame. Setting id 200+n is a 16-bit word with its high byte at data[3+2n]
        /// and its low byte at data[4+2n]. Some fields read the whole word; others read only the
        /// low byte. From data[264] onward the CalAddress helpers take the setting id itself. At
        /// the end the current temperature is plotted.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null array, an empty array or a missing controller leaves every control as it was.
            // A non-empty array shorter than data[130] still throws, because the code indexes it
            // directly.
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (this.controller == null)
                return;

            // Scratch buffer used for every word. Each read fills byte 0 from the low-byte offset
            // and byte 1 from the high-byte offset.
            byte[] byValue = new byte[2];
            short shValue = 0;
            ushort usValue = 0;

            // Id 200 sits at data[3..4]. Swapping the bytes makes BitConverter on a little-endian
            // host read the word big-endian. Example: data[3]=0xFF and data[4]=0x38 give 0xFF38 =
            // -200, shown as "-20.0℃".
            byValue[0] = data[4];
            byValue[1] = data[3];
            shValue = BitConverter.ToInt16(byValue, 0);
            // Temperatures travel in tenths of a degree. The set temperature appears in both the
            // setup panel and setupTemper.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", shValue * 0.1));
            UpdateTextBlock(setupTemper, String.Format("{0:F1}℃", shValue * 0.1));

            byValue[0] = data[6];
            byValue[1] = data[5];
            shValue = BitConverter.ToInt16(byValue, 0);
            // Unlike the F1 formats above, ToString leaves out a trailing ".0". A word of 15 shows
            // "1.5℃"; a word of 10 shows "1℃".
            double dValue = shValue * 0.1;
            string strValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, strValue);

            byValue[0] = data[8];
            byValue[1] = data[7];
            shValue = BitConverter.ToInt16(byValue, 0);
            // A zero word means the heating tolerance is switched off. This matches
            // btnSetupHeatingTolerance_Click, which treats recent_data[2] == 0 as the unused
            // value.
            if (shValue == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
            {
                dValue = shValue * 0.1;
                strValue = dValue.ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingTolerance, strValue);
            }

            // Only the low byte of these words is read. The matching handlers cap them at 250
            // seconds, which fits in one byte. Example: data[10]=30 shows "30초"; zero shows the
            // fixed unused text.
            UpdateTextBlock(txtSetupPowerCutReturn, data[10] == 0 ? "사용안함" : String.Format("{0}초", data[10]));
            UpdateTextBlock(txtSetupStopDelay, data[12] == 0 ? "사용안함" : String.Format("{0}초", data[12]));
            UpdateTextBlock(txtSetupAirBlowType, data[14] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // Cooling delay (id 208) can go up to 900 seconds, so the whole unsigned word is read
            // instead of one byte.
            byValue[0] = data[20];
            byValue[1] = data[19];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupCoolingDelay, usValue == 0 ? "사용안함" : String.Format("{0}초", usValue));

            // Compressor delay is capped at 250 seconds, so the low byte alone holds it.
            UpdateTextBlock(txtSetupCompDelay, data[22] == 0 ? "사용안함" : String.Format("{0}초", data[22]));

            // Pump-down (id 210) is signed because of its special value: 0xFFFF reads as -1.
            byValue[0] = data[24];
            byValue[1] = data[23];
            shValue = BitConverter.ToInt16(byValue, 0);
            // -1 shows "LP" and 0 shows the unused text, the same two special items
            // btnSetupPumpDown_Click offers. Any other value shows as seconds.
            if ((short)shValue == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                UpdateTextBlock(txtSetupPumpDown, shValue == 0 ? "사용안함" : String.Format("{0}초", shValue));

            // Each compressor circuit's run flag is the low byte of ids 211 and 212. Zero shows
            // stop; any nonzero value shows run.
            UpdateTextBlock(txtSetupNo1Run, data[26] == 0 ? Res2Str("stop") : Res2Str("run"));
            UpdateTextBlock(txtSetupNo2Run, data[28] == 0 ? Res2Str("stop") : Res2Str("run"));
            // 0 shows the first fixed label, and any other value shows the second, the same pair
            // btnSetupRunDeviation_Click offers.
            UpdateTextBlock(txtSetupRunDeviation, data[30] == 0 ? "편차" : "듀얼");

            // 0 and 1 get their own labels. Every value above 1 falls through to the
            // simultaneous-start text.
            UpdateTextBlock(txtSetupCoolingSwitching, data[32] == 0 ? "적산교번" : data[32] == 1 ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start"));
            
            // Alarm times for ids 216, 217, 219 and 221–223 are capped at 250 seconds and read
            // from the low byte only.
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, data[36] == 0 ? "사용안함" : String.Format("{0}초", data[36]));
            UpdateTextBlock(txtSetupAlarmTimeComp1, data[38] == 0 ? "사용안함" : String.Format("{0}초", data[38]));

            // LP alarm times (ids 218 and 220) can go up to 600 seconds, so they are read as full
            // unsigned words.
            byValue[0] = data[40];
            byValue[1] = data[39];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP1, usValue == 0 ? "사용안함" : String.Format("{0}초", usValue));

            UpdateTextBlock(txtSetupAlarmTimeComp2, data[42] == 0 ? "사용안함" : String.Format("{0}초", data[42]));

            byValue[0] = data[44];
            byValue[1] = data[43];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP2, usValue == 0 ? "사용안함" : String.Format("{0}초", usValue));

            UpdateTextBlock(txtSetupAlarmTimeReverse, data[46] == 0 ? "사용안함" : String.Format("{0}초", data[46]));
            UpdateTextBlock(txtSetupAlarmTimeDefrost, data[48] == 0 ? "사용안함" : String.Format("{0}초", data[48]));
            UpdateTextBlock(txtSetupAlarmTimeRemote, data[50] == 0 ? "사용안함" : String.Format("{0}초", data[50]));

            // 52(제상방식) : 0=미사용,1=히터,2=자연,3=HOT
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
            // 54(제상운전) : 0=시간,1=온도,2=시간온도,3=콤푸가동시간,4=입력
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

            // The schedule dialog is only reachable in defrost run modes 0 and 2; every other mode
            // hides the button.
            if (data[54] == 0 || data[54] == 2)
                ShowControl(btnSetupDefrostSchdule, true);
            else
                ShowControl(btnSetupDefrostSchdule, false);

            // 56(제상정지) : 0=시간,1=온도,2=시간온도,3=입력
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

            // Cycle hours (id 229's neighbour, id 227) and defrost minutes (id 228) come from
            // single low bytes, within the 1–24 and 1–60 ranges their handlers allow.
            UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}시간", data[58]));
            UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}분", data[60]));

            // 62(제상센서) : 0=미사용,1=사용
            UpdateTextBlock(txtSetupDefrostSensor, data[62] == 0 ? "사용안함" : Res2Str("used"));
            // The live defrost-sensor temperature is hidden when the sensor setting is 0, so no
            // reading is shown for an unused sensor.
            if (data[62] == 0)
                ShowControl(curDefrostTemp, false);
            else
                ShowControl(curDefrostTemp, true);

            // Defrost start and stop temperatures are signed tenths, in the same format as the set
            // temperature.
            byValue[0] = data[64];
            byValue[1] = data[63];
            shValue = BitConverter.ToInt16(byValue, 0);
            dValue = shValue * 0.1;
            UpdateTextBlock(txtSetupDefrostStartTemper, String.Format("{0:F1}℃", dValue));

            byValue[0] = data[66];
            byValue[1] = data[65];
            shValue = BitConverter.ToInt16(byValue, 0);
            dValue = shValue * 0.1;
            UpdateTextBlock(txtSetupDefrostStopTemper, String.Format("{0:F1}℃", dValue));

            // These three delays are unsigned whole words. The first two are seconds up to 999;
            // the third is minutes up to 240, so it takes the minute suffix.
            byValue[0] = data[68];
            byValue[1] = data[67];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, usValue == 0 ? "사용안함" : String.Format("{0}초", usValue));

            byValue[0] = data[70];
            byValue[1] = data[69];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, usValue == 0 ? "사용안함" : String.Format("{0}초", usValue));

            byValue[0] = data[72];
            byValue[1] = data[71];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, usValue == 0 ? "사용안함" : String.Format("{0}{1}", usValue, Res2Str("minute")));

            // The two calibration offsets use only their low byte, read as a signed byte.
            sbyte sbValue;
            // Casting to sbyte makes values above 127 negative. Example: 0xFB becomes -5, shown as
            // "-0.5℃". The handlers allow -9.9 to 9.9, which is -99 to 99 in tenths and fits in a
            // signed byte.
            sbValue = (sbyte)data[74];
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, String.Format("{0:F1}℃", sbValue * 0.1));

            sbValue = (sbyte)data[76];
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, String.Format("{0:F1}℃", sbValue * 0.1));

            // Alarm thresholds are signed tenths. A word of -501 or lower, that is -50.1℃ or
            // colder, shows the unused text. The handlers store -501 as their unused value, one
            // step below the -50.0℃ range.
            byValue[0] = data[78];
            byValue[1] = data[77];
            shValue = BitConverter.ToInt16(byValue, 0);
            // Here {0} is used without F1, so -200 shows "-20℃" and 255 shows "25.5℃".
            UpdateTextBlock(txtSetupUrgentLowTemper, (shValue <= -501) ? "사용안함" : String.Format("{0}℃", shValue * 0.1));

            byValue[0] = data[80];
            byValue[1] = data[79];
            shValue = BitConverter.ToInt16(byValue, 0);
            UpdateTextBlock(txtSetupUrgentHighTemper, (shValue <= -501) ? "사용안함" : String.Format("{0}℃", shValue * 0.1));

            // LP instability count per hour (id 239), low byte only, range 1–20.
            UpdateTextBlock(txtSetupLPUnstable, data[82] == 0 ? "사용안함" : String.Format("{0}회/h", data[82]));

            // Ids 240–243 hold the accumulated run times of the air blower, both compressors and
            // defrost, as unsigned whole hours.
            byValue[0] = data[84];
            byValue[1] = data[83];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtAirBlowerAccumTime, String.Format("{0}{1}", usValue, Res2Str("hours")));

            byValue[0] = data[86];
            byValue[1] = data[85];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", usValue, Res2Str("hours")));

            byValue[0] = data[88];
            byValue[1] = data[87];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", usValue, Res2Str("hours")));

            byValue[0] = data[90];
            byValue[1] = data[89];
            usValue = BitConverter.ToUInt16(byValue, 0);
            UpdateTextBlock(txtDefrostAccumTime, String.Format("{0}{1}", usValue, Res2Str("hours")));

            // data[92] is the low byte of id 244. Bit 0x01 drives the power image and bit 0x02 the
            // forced-defrost image; these are the same masks imgPower_MouseUp and
            // imgForcedDefrosting_MouseUp pass when writing.
            SetImagePowerButton(imgPower, data[92], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            // Warning LED
            SetLEDForWarning(data[94], 0x01, this.imgWarnAirBlow);           // 송풍
            SetLEDForWarning(data[94], 0x02, this.imgWarnComp1);             // COMP 1
            SetLEDForWarning(data[94], 0x04, this.imgWarnComp2);             // COMP 2
            SetLEDForWarning(data[94], 0x08, this.imgWarnLP1);               // LP 1
            SetLEDForWarning(data[94], 0x10, this.imgWarnLP2);               // LP 2
            SetLEDForWarning(data[94], 0x20, this.imgWarnReverse);           // 역상
            SetLEDForWarning(data[94], 0x40, this.imgWarnDefrost);           // 제상
            SetLEDForWarning(data[94], 0x80, this.imgWarnIndoorTemperSensor);// 실내온도센서

            // data[93] is the high byte of the same word whose low byte, data[94], drives the
            // eight LEDs above.
            SetLEDForWarning(data[93], 0x01, this.imgWarnDefrostTemperSensor);  // 제상온도센서
            SetLEDForWarning(data[93], 0x02, this.imgWarnHighTemper);           // 고온경보
            SetLEDForWarning(data[93], 0x04, this.imgWarnLowTemper);            // 저온경보
            SetLEDForWarning(data[93], 0x08, this.imgWarnLP1Unstable);          // LP 1 불안정 
            SetLEDForWarning(data[93], 0x10, this.imgWarnLP2Unstable);          // LP 2 불안정

            // System LED
            SetLEDForSystem(data[110], 0x01, this.imgOutputAirBlower);          // 송풍
            SetLEDForSystem(data[110], 0x02, this.imgOutputSV1);                // SV 1
            SetLEDForSystem(data[110], 0x04, this.imgOutputComp1);              // COMP 1
            SetLEDForSystem(data[110], 0x08, this.imgOutputSV2);                // SV 2
            SetLEDForSystem(data[110], 0x10, this.imgOutputComp2);              // COMP 2
            SetLEDForSystem(data[110], 0x20, this.imgOutputHeater);             // 히터
            SetLEDForSystem(data[110], 0x40, this.imgOutputDefrost);            // DEFROST

            // The current temperature (id 255) is the last value stored in dValue.
            // UpdateRealtimeGraph plots dValue at the end, so anything that assigns dValue after
            // this point would change what the graph shows.
            byValue[0] = data[114];
            byValue[1] = data[113];
            shValue = BitConverter.ToInt16(byValue, 0);
            dValue = shValue * 0.1;
            UpdateTextBlock(curTemper, String.Format("{0:F1}℃", dValue));  // Current Temperature

            // The defrost sensor temperature is formatted straight from shValue, which leaves
            // dValue holding the current temperature for the graph.
            byValue[0] = data[116];
            byValue[1] = data[115];
            shValue = BitConverter.ToInt16(byValue, 0);
            UpdateTextBlock(txtDefrostSensorTemper, String.Format("{0:F1}℃", shValue * 0.1));  // 제상센서온도

            // Bit 0x02 of data[92], the forced-defrost bit, picks which countdown to show. During
            // defrost, data[118] and data[120] give minutes and seconds until it ends.
            if ((data[92] & 0x02) > 0)
            {   // 제상중
                UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {   // 제상중 아님
                // Outside defrost, data[122] and data[124] give hours and minutes until the next
                // start. D2 pads the minutes, so 1 and 5 show "1시간 05분".
                UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1:D2}분 남음", data[122], data[124]));
            }

            // Any nonzero value in data[126] starts the blinking; zero stops it.
            if (data[126] > 0)
            {   // 리모트스탑
                // The timer is only switched on when it is not already enabled, so repeated frames
                // with the flag set leave the running blink alone.
                if (!this.tFlickerRemoteStop.IsEnabled)
                    this.tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Stopping the timer can leave the label in either state, so it is hidden
                // explicitly afterwards.
                this.tFlickerRemoteStop.IsEnabled = false;
                ShowControl(this.txtRemoteStop, false);
            }

            // Zero shows the fixed whole-stop text; any other value shows the individual-stop
            // resource.
            UpdateTextBlock(txtSetupAlarm, data[128] == 0 ? "전체정지" : Res2Str("indivisual_stop"));

            // Sensor sensitivity values 0, 1 and 2 map to 32, 64 and 128 samples. Anything else
            // shows "unknown".
            if (data[130] == 0)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "32회");
            else if (data[130] == 1)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "64회");
            else if (data[130] == 2)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorCalSensitivity, "unknown");

            // From here on, the helpers are called with the same ids the setup handlers send: 264
            // is the defrost count set by btnSetupDefrostCnt_Click.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            UpdateTextBlock(txtSetupDefrostCnt, String.Format("{0}{1}", usValue, Res2Str("count")));

            // AO outputs (ids 283 and 284) are shown as whole percentages.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 283); // ao1_output
            UpdateTextBlock(txtAO1, String.Format("{0}%", usValue));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 284); // ao2_output
            UpdateTextBlock(txtAO2, String.Format("{0}%", usValue));

            // AO types 0, 1 and 2 each have a label. Any other value leaves the previous text in
            // place, because there is no else branch.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 285); // ao1_type
            if (usValue == 0)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("cooling"));
            else if (usValue == 1)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("heating"));
            else if (usValue == 2)
                UpdateTextBlock(txtSetupAO1Type, Res2Str("temper"));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 286); // ao2_type
            if (usValue == 0)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("cooling"));
            else if (usValue == 1)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("heating"));
            else if (usValue == 2)
                UpdateTextBlock(txtSetupAO2Type, Res2Str("temper"));

            // AO calibrations are signed percentages, from -20 to 20 in their handlers.
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 287); // ao1_output_cal
            UpdateTextBlock(txtSetupAO1Cal, String.Format("{0}%", shValue));
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 288); // ao2_output_cal
            UpdateTextBlock(txtSetupAO2Cal, String.Format("{0}%", shValue));

            // Recorded minimum and maximum are in tenths and use {0}, so -500 shows "-50℃".
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 289); // min_check
            UpdateTextBlock(txtSetupTempRecoredMinimum, String.Format("{0}℃", shValue * 0.1));
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 290); // max_check
            UpdateTextBlock(txtSetupTempRecoredMaximum, String.Format("{0}℃", shValue * 0.1));

            // 제상Schedule 제상시간 Count처리 한다.
            if (defrostScheduleWnd != null)
            {
                // The defrost count is read again here and passed with every slot below.
                usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
                // The controller's clock, taken from the low bytes of ids 246 and 247, goes to the
                // open chart on every frame.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(
                    Util.CalAddress.mGetConverterAddrToLowByte(data,246),  //rtc_hour_1
                    Util.CalAddress.mGetConverterAddrToLowByte(data,247)); //rtc_min_1

                // Slot n reads its hour from address 263+2n and its minute from 264+2n. Slot 1
                // uses 265 and 266, and slot 9 uses 281 and 282. The fourth argument is the
                // defrost count from address 264.
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, 
                    Util.CalAddress.mGetConverterAddrToLowByte(data,265),  //schedule_time_h_1
                    Util.CalAddress.mGetConverterAddrToLowByte(data,266),  //schedule_time_m_1
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,267),  //schedule_time_h_2
                    Util.CalAddress.mGetConverterAddrToLowByte(data,268),  //schedule_time_m_2
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,269),  //schedule_time_h_3
                    Util.CalAddress.mGetConverterAddrToLowByte(data,270),  //schedule_time_m_3
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,271),  //schedule_time_h_4
                    Util.CalAddress.mGetConverterAddrToLowByte(data,272),  //schedule_time_m_4
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,273),  //schedule_time_h_5
                    Util.CalAddress.mGetConverterAddrToLowByte(data,274),  //schedule_time_m_5
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,275),  //schedule_time_h_6
                    Util.CalAddress.mGetConverterAddrToLowByte(data,276),  //schedule_time_m_6
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,277),  //schedule_time_h_7
                    Util.CalAddress.mGetConverterAddrToLowByte(data,278),  //schedule_time_m_7
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,279),  //schedule_time_h_8
                    Util.CalAddress.mGetConverterAddrToLowByte(data,280),  //schedule_time_m_8
                    usValue);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9,
                    Util.CalAddress.mGetConverterAddrToLowByte(data,281),  //schedule_time_h_9
                    Util.CalAddress.mGetConverterAddrToLowByte(data,282),  //schedule_time_m_9
                    usValue);
            }
            
            // The two remaining-time counters are signed seconds and are shown without any special
            // case for zero.
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 291); // remain_cut_time
            UpdateTextBlock(txtOutageRecoveryRemainTime, String.Format("{0}{1}", shValue, Res2Str("sec")));

            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292); // preheat_remain_time
            UpdateTextBlock(txtStopDelayRemainTime, String.Format("{0}{1}", shValue, Res2Str("sec")));

            // Zero means the delay is unused; otherwise the value is minutes, 1 to 600, as the
            // handlers allow.
            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 295); // low_temp_delay
            if (shValue == 0)
                UpdateTextBlock(txtSetupLowTemperDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperDelay, String.Format("{0}{1}", shValue, Res2Str("minute")));

            shValue = Util.CalAddress.mGetConverterAddrToInt16(data, 296); // high_temp_delay
            if (shValue == 0)
                UpdateTextBlock(txtSetupHighTemperDlay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTemperDlay, String.Format("{0}{1}", shValue, Res2Str("minute")));

            // Run modes 0, 1 and 2 have labels. Other values leave the text unchanged.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 297); // run_mode_type
            if (usValue == 0)
                UpdateTextBlock(txtRunMode, Res2Str("cooling"));
            else if (usValue == 1)
                UpdateTextBlock(txtRunMode, Res2Str("heating"));
            else if (usValue == 2)
                UpdateTextBlock(txtRunMode, Res2Str("constant_temp"));

            // Animation
            if ((data[110] & 0x20) > 0 || (data[110] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Animations follow the output bits in data[110], the same bits that drive the output
            // LEDs. Bit 0x02 is valve 1 and bit 0x08 is valve 2.
            if ((data[110] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[110] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // One compressor bit drives both its compressor and condenser animations, so the two
            // always run together for that circuit.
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

            // Each circuit's pipe animates when either its valve bit or its compressor bit is set:
            // 0x02 or 0x04 for circuit 1, and 0x08 or 0x10 for circuit 2.
            if ((data[110] & 0x02) > 0 || (data[110] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if ((data[110] & 0x08) > 0 || (data[110] & 0x10) > 0)
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // The evaporator animation follows the air-blower bit 0x01.
            if ((data[110] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // dValue still holds the current temperature from id 255.
            UpdateRealtimeGraph(dValue);
        }

        /// <summary>
        /// Queues the point on the plotter's dispatcher with BeginInvoke and returns without
        /// waiting, so rtgraph_col1 is only changed on that dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new System.Object[] { value1 }
            );
        }

        /// <summary>
        /// Signature used to marshal the single temperature argument through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Runs on the plotter's dispatcher. It drops points older than the graph width from the
        /// front, then appends one point stamped with the current time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken when the queued call runs, not when the frame was decoded.
            DateTime date = DateTime.Now;
            try
            {
                RealtimeGraphItem ci;
                // Removes points from the front while the oldest is older than RealtimeGraphWidth
                // minutes. For a width of 10, anything older than 600 seconds goes. This relies on
                // the points being in ascending order, which the check below preserves.
                while (this.rtgraph_col1.Count > 0)
                {
                    ci = this.rtgraph_col1[0];
                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Compares the new point with the newest point still kept after trimming.
                if (this.rtgraph_col1.Count > 0)
                {
                    ci = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // If the clock has not moved past the newest point, because of the same tick
                    // or a clock set back, the sample is dropped. This keeps timestamps strictly
                    // increasing.
                    if (date <= ci.Date)
                        return;
                }

                // Rate carries the temperature in degrees; the data source maps it to Y.
                this.rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = date,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                // Any exception is logged and the sample is lost; the view keeps running.
                Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// <para>설정온도</para>
        /// 단축어 : 0xC8
        /// 고유번호 : 200
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature ids use a scale of 10 with a range of -50 to 150, so 25.5℃ is sent as
            // 255, the same tenths UpdateUI decodes.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// <para>냉방편차</para>
        /// 단축어 : 0xC9
        /// 고유번호 : 201
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Tolerances use a scale of 10, so the 0.1–9.9℃ range is 1–99 on the wire.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// <para>가열편차</para>
        /// 단축어 : 0xCA
        /// 고유번호 : 202
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // 0 is passed as the special value with the unused label. The last argument is true
            // when the stored word for id 202, recent_data[2], is already zero.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        /// <summary>
        /// <para>정전복귀</para>
        /// 단축어 : 0xCB
        /// 고유번호 : 203
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Second-based ids use a scale of 1. The current value is always recent_data[id −
            // 200]: id 203 reads recent_data[3].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        /// <summary>
        /// <para>정지지연</para>
        /// 단축어 : 0xCC
        /// 고유번호 : 204
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// <para>송풍제어</para>
        /// 단축어 : 0xCD
        /// 고유번호 : 205
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // Each list item pairs the stored value with its label. The stored value is passed as
            // Int16, so the list can select the current entry.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // Id 205 is read from recent_data[5], following the same id − 200 rule.
            SetupControllerListValue(Res2Str("airblow_type"), (Int16)controller.recent_data[5], 205, true, items);
        }

        /// <summary>
        /// <para>냉방지연</para>
        /// 단축어 : 0xD0
        /// 고유번호 : 208
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay allows up to 900 seconds, so UpdateUI reads its full word instead of
            // the low byte.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        /// <summary>
        /// <para>콤프지연</para>
        /// 단축어 : 0xD1
        /// 고유번호 : 209
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// <para>펌프다운</para>
        /// 단축어 : 0xD2
        /// 고유번호 : 210
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down has two special values instead of one, so it uses the multi-value helper
            // with this list.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            // -1 is the value UpdateUI shows as "LP" when it reads 0xFFFF for id 210.
            items.Add(-1, "LP");
            // Numeric input is limited to 1–250 seconds. 0 and -1 can only be chosen through the
            // list items.
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250, true, items, (Int16)controller.recent_data[10]);
        }

        /// <summary>
        /// <para>1냉방기</para>
        /// 단축어 : 0xD3
        /// 고유번호 : 211
        /// </summary>
        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            // The two compressor circuits (ids 211 and 212) use the same stop/run pair, 0 and 1.
            SetupControllerListValue("냉방1호기", (Int16)controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// <para>2냉방기</para>
        /// 단축어 : 0xD4
        /// 고유번호 : 212
        /// </summary>
        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue("냉방2호기", (Int16)controller.recent_data[12], 212, true, items);
        }

        /// <summary>
        /// <para>편차운전</para>
        /// 단축어 : 0xD5
        /// 고유번호 : 213
        /// </summary>
        private void btnSetupRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "편차");
            items.Add(1, "듀얼");
            SetupControllerListValue("편차운전", (Int16)controller.recent_data[13], 213, true, items);
        }

        /// <summary>
        /// <para>냉방교번</para>
        /// 단축어 : 0xD6
        /// 고유번호 : 214
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            // The same three values UpdateUI labels from data[32].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("integral_shift"));
            items.Add(1, Res2Str("sequencial_switching"));
            items.Add(2, Res2Str("simultaneous_start"));
            SetupControllerListValue(Res2Str("cooling_shift"), (Int16)controller.recent_data[14], 214, true, items);
        }

        /// <summary>
        /// <para>송풍 알람시간</para>
        /// 단축어 : 0xD8
        /// 고유번호 : 216
        /// </summary>
        private void btnSetupAlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍 알람시간", txtSetupAlarmTimeAirBlower.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        /// <summary>
        /// <para>콤프1 알람시간</para>
        /// 단축어 : 0xD9
        /// 고유번호 : 217
        /// </summary>
        private void btnSetupAlarmTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프1 알람시간", txtSetupAlarmTimeComp1.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        /// <summary>
        /// <para>LP1 알람시간</para>
        /// 단축어 : 0xDA
        /// 고유번호 : 218
        /// </summary>
        private void btnSetupAlarmTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            // LP alarm times allow up to 600 seconds, which needs the whole word UpdateUI reads
            // for ids 218 and 220.
            SetupControllerValue_SingleMatchedValue("LP1 알람시간", txtSetupAlarmTimeLP1.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        /// <summary>
        /// <para>콤프2 알람시간</para>
        /// 단축어 : 0xDB
        /// 고유번호 : 219
        /// </summary>
        private void btnSetupAlarmTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프2 알람시간", txtSetupAlarmTimeComp2.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// <para>LP2 알람시간</para>
        /// 단축어 : 0xDC
        /// 고유번호 : 220
        /// </summary>
        private void btnSetupAlarmTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP2 알람시간", txtSetupAlarmTimeLP2.Text, Res2Str("sec"), 220, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        /// <summary>
        /// <para>역상 알람시간</para>
        /// 단축어 : 0xDD
        /// 고유번호 : 221
        /// </summary>
        private void btnSetupAlarmTimeReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 알람시간", txtSetupAlarmTimeReverse.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        /// <summary>
        /// <para>제상 알람시간</para>
        /// 단축어 : 0xDE
        /// 고유번호 : 222
        /// </summary>
        private void btnSetupAlarmTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 알람시간", txtSetupAlarmTimeDefrost.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// <para>리모트 알람시간</para>
        /// 단축어 : 0xDF
        /// 고유번호 : 223
        /// </summary>
        private void btnSetupAlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트 알람시간", txtSetupAlarmTimeRemote.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }


        /// <summary>
        /// <para>제상 방식</para>
        /// 단축어 : 0xE0
        /// 고유번호 : 224
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            // Values 0–3 match the four cases UpdateUI decodes from data[52].
            SetupControllerListValue(Res2Str("defrost_type"), (Int16)controller.recent_data[24], 224, true, items);
        }

        /// <summary>
        /// <para>제상 운전</para>
        /// 단축어 : 0xE1
        /// 고유번호 : 225
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("hours"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));      // 시간/온도
            items.Add(3, Res2Str("comp_run_time"));  
            items.Add(4, Res2Str("input"));        // 입력
            // Five run modes; choosing 0 or 2 makes the schedule button visible on the next frame.
            SetupControllerListValue(Res2Str("defrosting"), (Int16)controller.recent_data[25], 225, true, items);
        }

        /// <summary>
        /// <para>제상 정지</para>
        /// 단축어 : 0xE2
        /// 고유번호 : 226
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "시간");
            items.Add(1, Res2Str("temper"));
            items.Add(2, "시간온도");
            items.Add(3, Res2Str("input"));
            SetupControllerListValue("제상정지", (Int16)controller.recent_data[26], 226, true, items);
        }

        /// <summary>
        /// <para>제상 주기</para>
        /// 단축어 : 0xE3
        /// 고유번호 : 227
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // This overload takes sender instead of a title string. The cycle is 1–24 whole hours.
            ParameterSetupControllerValue(sender, txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "범위:1~24시간", 1, 24);
        }

        /// <summary>
        /// <para>제상 시간</para>
        /// 단축어 : 0xE4
        /// 고유번호 : 228
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost time is 1–60 minutes, which fits the low byte UpdateUI shows.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "범위:1~60분", 1, 60);
        }

        /// <summary>
        /// <para>제상 센서</para>
        /// 단축어 : 0xE5
        /// 고유번호 : 229
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("제상센서", (Int16)controller.recent_data[29], 229, true, items);
        }

        /// <summary>
        /// <para>제상 시작 온도</para>
        /// 단축어 : 0xE6
        /// 고유번호 : 230
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost start and stop temperatures use the same tenths scale and -50–150 range as
            // the set temperature.
            ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// <para>제상 마감 온도</para>
        /// 단축어 : 0xE7
        /// 고유번호 : 231
        /// </summary>
        private void btnSetupDefrostStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상마감온도", txtSetupDefrostStopTemper.Text, "℃", 231, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// <para>제상후 송풍지연</para>
        /// 단축어 : 0xE8
        /// 고유번호 : 232
        /// </summary>
        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), 232, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        /// <summary>
        /// <para>제상후 냉동지연</para>
        /// 단축어 : 0xE9
        /// 고유번호 : 233
        /// </summary>
        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), 233, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        /// <summary>
        /// <para>제상후 고온긴급지연</para>
        /// 단축어 : 0xEA
        /// 고유번호 : 234
        /// </summary>
        private void btnSetupDefrostNHighTemperUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            // 1–240 minutes; UpdateUI reads this id as an unsigned word with a minute suffix.
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostNHighTemperUrgentDelay.Text, Res2Str("minute"), 234, 1, "범위:1~240분", 1, 240);
        }

        /// <summary>
        /// <para>실내온도보정</para>
        /// 단축어 : 0xEB
        /// 고유번호 : 235
        /// </summary>
        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            // With a scale of 10, the -9.9–9.9 range becomes -99–99, which fits the signed byte
            // UpdateUI reads back.
            ParameterSetupControllerValue("실내온도보정", txtSetupSensorCalIndoorTemper.Text, "℃", 235, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// <para>제상온도보정</para>
        /// 단축어 : 0xEC
        /// 고유번호 : 236
        /// </summary>
        private void btnSetupSensorCalDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도보정", txtSetupSensorCalDefrostTemper.Text, "℃", 236, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// <para>경보저온</para>
        /// 단축어 : 0xED
        /// 고유번호 : 237
        /// </summary>
        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // -501.0 is the unused value, one step below the -50.0 minimum. The last argument
            // compares recent_data[37] with -501, the same threshold UpdateUI uses.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501.0, Res2Str("unused"), controller.recent_data[37] == -501);
        }

        /// <summary>
        /// <para>경보고온</para>
        /// 단축어 : 0xEE
        /// 고유번호 : 238
        /// </summary>
        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501.0, Res2Str("unused"), controller.recent_data[38] == -501);
        }

        /// <summary>
        /// <para>LP불안정</para>
        /// 단축어 : 0xEF
        /// 고유번호 : 239
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // 1–20 events per hour, or 0 for unused; UpdateUI shows the low byte of id 239.
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPUnstable.Text, Res2Str("count_per_hour"), 239, 1, "범위:1~20회/h", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }

        /// <summary>
        /// <para>알람동작</para>
        /// 단축어 : 0x106
        /// 고유번호 : 262
        /// </summary>
        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            // Id 262 is read from recent_data[62]: 0 means whole stop and 1 means individual stop.
            SetupControllerListValue(Res2Str("alarm_action"), (Int16)controller.recent_data[62], 262, true, items);
        }

        /// <summary>
        /// <para>센서감도</para>
        /// 단축어 : 0x107
        /// 고유번호 : 263
        /// </summary>
        private void btnSetupSensorCalSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");
            // Values 0–2 match the three sample counts UpdateUI decodes from data[130].
            SetupControllerListValue("센서감도", (Int16)controller.recent_data[63], 263, true, items);
        }

        /// <summary>
        /// <para>파워스위치</para>
        /// 단축어 : 0xF4
        /// 고유번호 : 244
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // recent_data is read on the next line, so a missing controller is reported instead of
            // being dereferenced.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends the current word of id 244 with mask 1, the same bit SetImagePowerButton shows
            // from data[92].
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// <para>강제제상 스위치</para>
        /// 단축어 : 0xF4
        /// 고유번호 : 244
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

           // Uses the same id 244 word with mask 2. That is the bit UpdateUI tests to choose
           // between the defrost countdowns.
           SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// <para>제상횟수</para>
        /// 단축어 : 0x108
        /// 고유번호 : 264
        /// </summary>
        private void btnSetupDefrostCnt_Click(object sender, RoutedEventArgs e)
        {
            // 1–9 defrosts, matching the nine slots UpdateUI feeds to the schedule chart.
            ParameterSetupControllerValue(sender, Res2Str("count"), 264, 1, "범위:1~9회", 1, 9);
        }

        /// <summary>
        /// <para>AO1 OUTPUT 설정</para>
        /// 단축어 : 0x11D
        /// 고유번호 : 285
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("temper"));
            // Passes sender instead of a title, with the same 0–2 values UpdateUI labels for the
            // AO type.
            SetupControllerListValue(sender, (Int16)controller.recent_data[85], 285, true, items);
        }

        /// <summary>
        /// <para>AO2 OUTPUT 설정</para>
        /// 단축어 : 0x11E
        /// 고유번호 : 286
        /// </summary>
        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender, (Int16)controller.recent_data[86], 286, true, items);
        }

        /// <summary>
        /// <para>AO1 보정</para>
        /// 단축어 : 0x11F
        /// 고유번호 : 287
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration is a signed whole percentage, sent with a scale of 1.
            ParameterSetupControllerValue(sender, "%", 287, 1, "범위:-20 ~ 20%", -20, 20);
        }

        /// <summary>
        /// <para>AO2 보정</para>
        /// 단축어 : 0x120
        /// 고유번호 : 288
        /// </summary>
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 288, 1, "범위:-20 ~ 20%", -20, 20);
        }

        /// <summary>
        /// <para>온도기록최저</para>
        /// 단축어 : 0x121
        /// 고유번호 : 289
        /// </summary>
        private void btnSetupTempRecoredMinimum_Click(object sender, RoutedEventArgs e)
        {
            // The recorded minimum and maximum use tenths, like the other temperatures.
            ParameterSetupControllerValue(sender, "℃", 289, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        /// <summary>
        /// <para>온도기록최고</para>
        /// 단축어 : 0x122
        /// 고유번호 : 290
        /// </summary>
        private void btnSetupTempRecoredMaximum_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 290, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        /// <summary>
        /// <para>저온지연</para>
        /// 단축어 : 0x127
        /// 고유번호 : 295
        /// </summary>
        private void btnSetupLowTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The range label is built by appending the minute resource, so it follows the current
            // language.
            SetupControllerValue_SingleMatchedValue("저온지연", txtSetupLowTemperDelay.Text, Res2Str("minute"), 295, 1, "범위:1~600" + Res2Str("minute"), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        /// <summary>
        /// <para>고온지연</para>
        /// 단축어 : 0x128
        /// 고유번호 : 296
        /// </summary>
        private void btnSetupHighTemperDlay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고온지연", txtSetupHighTemperDlay.Text, Res2Str("minute"), 296, 1, "범위:1~600" + Res2Str("minute"), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        /// <summary>
        /// <para>운전모드</para>
        /// 단축어 : 0x129
        /// 고유번호 : 297
        /// </summary>
        private void btnRunMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("constant_temp"));
            // Values 0–2 match the labels UpdateUI uses for id 297.
            SetupControllerListValue("운전모드", (Int16)controller.recent_data[97], 297, true, items);
        }

        /// <summary>
        /// 컨트롤러 화면에 표시할 컨트롤의 값을 최기화 한다.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the animations first so nothing keeps moving while the fields are cleared.
            RunAnimation(ani, false);

            // A value of 0 and a mask of 0 mean no bit is tested as set, so each output and
            // warning LED goes to its cleared state.
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnIndoorTemperSensor);
            SetLEDForSystem(0, 0, imgWarnDefrostTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnAirBlow);

            // Clears the decoded texts; the next frame through UpdateUI fills them again.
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
            // Both switch images are reset with a value of 0 and a mask of 0, like the LEDs above.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        /// <summary>
        /// 제상Schedule 설정창
        /// </summary>
        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            // The schedule dialog is refused while the controller reports it is running.
            if (this.controller.IsRunning)
            {   // 운전 중 에는 화면 전환 불가능,
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Each click builds a new window, so the handler below is attached to a new chart
            // every time.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back as a byte buffer through ChangeDefrostTime, which
            // writes them to the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // Owned by the application's main window, so the modal dialog stays in front of it.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes. During that time UpdateUI finds
            // defrostScheduleWnd set and pushes the clock and slots into the chart on every frame.
            defrostScheduleWnd.ShowDialog();
            // Cleared once the dialog closes, so later frames skip the schedule block instead of
            // touching a closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's buffer: bytes 0–1 are a host-order ushort, followed by one byte each
        /// for controller id, eqpNo, slot count, hour and minute. The buffer must hold at least 7
        /// bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte defrostTime_H = 0;
            byte defrostTime_M = 0;

            // BitConverter reads these two bytes in host order, unlike the big-endian words
            // UpdateUI decodes.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            defrostTime_H = buffer[5];
            defrostTime_M = buffer[6];

            // Passes the fields on unchanged.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, defrostTime_H, defrostTime_M);
        }

        /// <summary>
        /// Writes one schedule slot's hour and minute to the controller. Exceptions are logged, not
        /// thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // Without a controller, nothing is written.
                if (controller != null)
                {
                    ushort uwHour_Addr = 0;
                    ushort uwMin_Addr = 0;

                    // Each slot owns two consecutive ids. Example: count 4 writes its hour to 271
                    // and its minute to 272, the ids UpdateUI reads back for slot 4.
                    switch (count)
                    {
                        case 1:
                            uwHour_Addr = 265;
                            uwMin_Addr = 266;
                            break;

                        case 2:
                            uwHour_Addr = 267;
                            uwMin_Addr = 268;
                            break;

                        case 3:
                            uwHour_Addr = 269;
                            uwMin_Addr = 270;
                            break;

                        case 4:
                            uwHour_Addr = 271;
                            uwMin_Addr = 272;
                            break;

                        case 5:
                            uwHour_Addr = 273;
                            uwMin_Addr = 274;
                            break;

                        case 6:
                            uwHour_Addr = 275;
                            uwMin_Addr = 276;
                            break;

                        case 7:
                            uwHour_Addr = 277;
                            uwMin_Addr = 278;
                            break;

                        case 8:
                            uwHour_Addr = 279;
                            uwMin_Addr = 280;
                            break;

                        case 9:
                            uwHour_Addr = 281;
                            uwMin_Addr = 282;
                            break;

                        case 10:
                            uwHour_Addr = 283;
                            uwMin_Addr = 284;
                            break;
                    }

                    string Msg;
                    // The resource pattern receives the slot number, hour and minute in that
                    // order.
                    Msg = String.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first. Only the minute write, which follows, carries the
                    // message text.
                    SetValueForController(uwHour_Addr, hour);
                    SetValueForController(uwMin_Addr, minute, Msg);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed write does not reach the
                // schedule chart that raised it.
                Logging.PrintLog("DV_UC2CycleSepV30::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
