/*
 * Shows one refrigeration controller in a WPF detail view, decodes each status frame into text,
 * LEDs, animations and a live temperature graph, and sends edited settings back to it. UpdateUI
 * receives the raw frame. Each 16-bit register n that a setup click writes to address 200+n (and
 * reads from recent_data[n]) sits big-endian at data[2n+3] and data[2n+4]. The setup click
 * handlers pass those addresses and the ranges to base-class dialogs. The protocol key
 * UCDDC2012SV312001 adds a defrost schedule, AO outputs and extra registers. While the schedule
 * dialog is open, UpdateUI also feeds it live slot data, and its edits return through
 * ChangeDefrostTime.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Facilities;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV30 : BaseDetailView
    {
        /// <summary>
        /// Signature that BeginInvoke uses to run UpdateRealtimeGraphCall on the plotter's
        /// dispatcher with one temperature sample.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Time-ordered temperature samples behind the line graph. Only UpdateRealtimeGraphCall
        /// changes it, trimming old items from the front and appending at the end, so Date never
        /// decreases along the list.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Blinks txtRemoteStop while the remote-stop byte of the frame is non-zero. UpdateUI turns
        /// it on and off.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Non-null only while the defrost schedule dialog opened by btnSetupDefrostSchdule_Click
        /// is showing. UpdateUI checks it to decide whether to push live schedule values into the
        /// chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Runs the same Init as the other constructor but does not assign controller first, even
        /// though Init reads controller.ProtocolKey.
        /// </summary>
        public DV_UC2CycleSepV30()
        {
            InitializeComponent();

            Init();
        }

        public DV_UC2CycleSepV30(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // The controller name goes into the header before anything else so the view is
            // labelled even before the first frame arrives.
            UpdateTextBlock(txtDetailController, controllerName);
            // Must be assigned before Init, because Init's switch dereferences
            // controller.ProtocolKey to decide which extra panels to show.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            // A one-second interval means the remote-stop text is visible for one second and
            // hidden for the next, a two-second blink cycle.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stops the timer when the view leaves the visual tree, so ticks no longer toggle a
            // control that is off screen.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // Only index 0 is used, for the single temperature line.
            System.Windows.Media.Color[] legendGraphColors = new System.Windows.Media.Color[] { 
                System.Windows.Media.Color.FromRgb(255, 161, 0)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The data source maps each sample onto the date axis. Because it wraps the
            // ObservableCollection itself, later Add and RemoveAt calls redraw the line without
            // further calls. The 2 is the line thickness.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                legendGraphColors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Only the UCDDC2012SV312001 key gets the defrost schedule button, the defrost-count
            // button and both AO panels. For every other key these stay as the XAML declares them.
            switch (controller.ProtocolKey)
            {
                case "UCDDC2012SV312001":
                    {
                        ShowControl(btnSetupDefrostSchdule, true);
                        ShowControl(btnSetupDefrostCnt, true);

                        ShowControl(brAoSettingPanel, true);
                        ShowControl(brAoPanel, true);

                        // Builds the defrost-cycle row title by joining three resource strings
                        // with no separator, so this protocol labels the row with compressor run
                        // time in hours.
                        UpdateTextBlock(txtSetupDefrostCycleTitle, string.Format("{0}{1}{2}", Res2Str("defrost"), Res2Str("comp_run_time"), Res2Str("hours")));
                    }
                    break;
            }
        }

        /// <summary>
        /// Flips visibility on each tick, so the text alternates between shown and hidden once per
        /// second for as long as the timer is enabled.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        #region realtime plotter
        /// <summary>
        /// Wraps the sample collection for the plotter. X comes from the sample's Date converted
        /// through dateAxis, so points line up with the time axis labels. Y is the raw Rate, which
        /// here is the temperature in degrees.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion

        /// <summary>
        /// Decodes one status frame. Apart from the null, empty and controller checks, no length is
        /// validated, so callers must supply at least 131 bytes, and more for the UCDDC2012SV312001
        /// reads addressed up to 290. The work runs in order: text, then LEDs, then animations,
        /// then the graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;

            // One two-byte buffer is reused for every 16-bit field. The bytes are swapped so that,
            // on a little-endian machine, data[3] becomes the high byte. Example: data[3]=0x00 and
            // data[4]=0xFA give 250, shown as 25.0℃. Example: data[3]=0xFF and data[4]=0x9C give
            // -100, shown as -10.0℃.
            byte[] trans_data = new byte[2];
            trans_data[0] = data[4];
            trans_data[1] = data[3];
            short tmpTemper = BitConverter.ToInt16(trans_data, 0);
            // The set temperature is written to both the setup row and the large display. Tenths
            // of a degree are scaled by 0.1 and formatted to one decimal place.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", tmpTemper * 0.1));
            UpdateTextBlock(setupTemper, string.Format("{0:F1}℃", tmpTemper * 0.1));

            // Cooling tolerance comes from register 201, in tenths of a degree. It is formatted
            // with the default double ToString and no fixed decimal count.
            trans_data[0] = data[6];
            trans_data[1] = data[5];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            string sTemp;
            double temp = tmpTemper * 0.1;
            sTemp = temp.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, sTemp);

            // Heating tolerance comes from register 202. The raw value 0 stands for unused, which
            // matches the 0 match value that btnSetupHeatingTolerance_Click offers.
            trans_data[0] = data[8];
            trans_data[1] = data[7];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            if (tmpTemper == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
            {
                temp = tmpTemper * 0.1;
                sTemp = temp.ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingTolerance, sTemp);
            }
            // Single-byte fields read only the low byte of their register. Here data[10] is the
            // low byte of register 3 (2*3+4=10), address 203. The range is therefore 0-255: 0
            // shows the not-used text, anything else shows as seconds.
            UpdateTextBlock(txtSetupPowerCutReturn, data[10] == 0 ? "사용안함" : String.Format("{0}초", data[10]));
            UpdateTextBlock(txtSetupStopDelay, data[12] == 0 ? "사용안함" : String.Format("{0}초", data[12]));
            UpdateTextBlock(txtSetupAirBlowType, data[14] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // Cooling delay needs the full 16 bits because its setup range goes up to 840 seconds,
            // which does not fit in one byte.
            trans_data[0] = data[20];
            trans_data[1] = data[19];
            ushort tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtSetupCoolingDelay, tmp_ushort == 0 ? "사용안함" : String.Format("{0}초", tmp_ushort));
            UpdateTextBlock(txtSetupCompDelay, data[22] == 0 ? "사용안함" : String.Format("{0}초", data[22]));

            // Pump-down register 210 is read as signed. Raw 0xFFFF gives -1 and shows "LP", 0
            // shows not used, and anything else shows as seconds. These are the same two special
            // values that btnSetupPumpDown_Click lists.
            trans_data[0] = data[24];
            trans_data[1] = data[23];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            if (tmpTemper == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                UpdateTextBlock(txtSetupPumpDown, tmpTemper == 0 ? "사용안함" : String.Format("{0}초", tmpTemper));
            UpdateTextBlock(txtSetupNo1Run, data[26] == 0 ? Res2Str("stop") : Res2Str("run"));
            UpdateTextBlock(txtSetupNo2Run, data[28] == 0 ? Res2Str("stop") : Res2Str("run"));
            UpdateTextBlock(txtSetupRunDeviation, data[30] == 0 ? "편차" : "듀얼");
            // The cooling-switching label depends on protocol. UCDDC2012SV312001 has three modes,
            // read through Util.CalAddress with 214, the same number the setup click writes to.
            // Other keys use the low byte data[32] with two modes.
            switch (controller.ProtocolKey)
            {
                case "UCDDC2012SV312001":
                    {
                        tmpTemper = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
                        // A value of 3 or more matches none of these branches, so sTemp keeps
                        // whatever string it held from the heating-tolerance step above.
                        if (tmpTemper == 0)
                            sTemp = Res2Str("integral_shift");
                        else if(tmpTemper == 1)
                            sTemp = Res2Str("sequencial_switching");
                        else if (tmpTemper == 2)
                            sTemp = Res2Str("simultaneous_start");
                        UpdateTextBlock(txtSetupCoolingSwitching, sTemp);
                    }
                    break;
                default:
                    {
                        UpdateTextBlock(txtSetupCoolingSwitching, data[32] == 0 ? "적산교번" : Res2Str("sequencial_switching"));
                    }
                    break;
            }
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, data[36] == 0 ? "사용안함" : String.Format("{0}초", data[36]));
            UpdateTextBlock(txtSetupAlarmTimeComp1, data[38] == 0 ? "사용안함" : String.Format("{0}초", data[38]));

            // The LP alarm times use the full 16-bit register because their setup range reaches
            // 600 seconds. The other alarm times read only one byte.
            trans_data[0] = data[40];
            trans_data[1] = data[39];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP1, tmp_ushort == 0 ? "사용안함" : String.Format("{0}초", tmp_ushort));

            UpdateTextBlock(txtSetupAlarmTimeComp2, data[42] == 0 ? "사용안함" : String.Format("{0}초", data[42]));

            trans_data[0] = data[44];
            trans_data[1] = data[43];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtSetupAlarmTimeLP2, tmp_ushort == 0 ? "사용안함" : String.Format("{0}초", tmp_ushort));

            UpdateTextBlock(txtSetupAlarmTimeReverse, data[46] == 0 ? "사용안함" : String.Format("{0}초", data[46]));
            UpdateTextBlock(txtSetupAlarmTimeDefrost, data[48] == 0 ? "사용안함" : String.Format("{0}초", data[48]));
            UpdateTextBlock(txtSetupAlarmTimeRemote, data[50] == 0 ? "사용안함" : String.Format("{0}초", data[50]));

            // The defrost type codes 0-3 are the same codes that btnSetupDefrostType_Click offers.
            // Any other value displays "unknown".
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

            // Each inner if/else on the protocol key is complete, so the following else-if chains
            // to the outer data[54] test. Codes 0 and 2 are relabelled for UCDDC2012SV312001,
            // matching the list that btnSetupDefrostRun_Click builds.
            if (data[54] == 0)
                if (controller.ProtocolKey == "UCDDC2012SV312001")
                    UpdateTextBlock(txtSetupDefrostRun, Res2Str("hours"));
                else
                    UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (data[54] == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (data[54] == 2)
                if (controller.ProtocolKey == "UCDDC2012SV312001")
                    UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
                else
                    UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (data[54] == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (data[54] == 4)
                UpdateTextBlock(txtSetupDefrostRun, "입력");
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // The schedule button is shown only when the defrost-run mode is 0 or 2, the two
            // time-based modes. Other modes hide it even though Init showed it.
            if (controller.ProtocolKey == "UCDDC2012SV312001")
            {
                if ((data[54] == 0) || (data[54] == 2))
                    ShowControl(btnSetupDefrostSchdule, true);
                else
                    ShowControl(btnSetupDefrostSchdule, false);
            }

            // The defrost-stop codes 0-2 mirror the list in btnSetupDefrostStop_Click.
            if (data[56] == 0)
                UpdateTextBlock(txtSetupDefrostStop, "시간");
            else if (data[56] == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (data[56] == 2)
                UpdateTextBlock(txtSetupDefrostStop, "시간온도");
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            // The defrost cycle is in hours and the defrost time is in minutes. Each is one byte,
            // taken from registers 227 and 228.
            UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}시간", data[58]));
            UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}분", data[60]));

            // When the defrost sensor is unused, the live defrost temperature display is also
            // hidden.
            UpdateTextBlock(txtSetupDefrostSensor, data[62] == 0 ? "사용안함" : Res2Str("used"));
            if (data[62] == 0)
                ShowControl(curDefrostTemp, false);
            else
                ShowControl(curDefrostTemp, true);

            // Defrost start and stop temperatures are signed tenths of a degree, the same scale
            // used for the set temperature.
            trans_data[0] = data[64];
            trans_data[1] = data[63];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            temp = tmpTemper * 0.1;
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", temp));

            trans_data[0] = data[66];
            trans_data[1] = data[65];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            temp = tmpTemper * 0.1;
            UpdateTextBlock(txtSetupDefrostStopTemper, string.Format("{0:F1}℃", temp));

            // The after-defrost delays are full 16-bit values because their setup ranges reach 999
            // or 360 seconds. A value of 0 shows the not-used text.
            trans_data[0] = data[68];
            trans_data[1] = data[67];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, tmp_ushort == 0 ? "사용안함" : String.Format("{0}초", tmp_ushort));

            trans_data[0] = data[70];
            trans_data[1] = data[69];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, tmp_ushort == 0 ? "사용안함" : String.Format("{0}초", tmp_ushort));

            trans_data[0] = data[72];
            trans_data[1] = data[71];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            // This delay is in minutes, unlike the two before it, which matches the minute unit in
            // its setup click.
            UpdateTextBlock(txtSetupDefrostNHighTemperUrgentDelay, tmp_ushort == 0 ? "사용안함" : String.Format("{0}{1}", tmp_ushort, Res2Str("minute")));

            // Sensor calibration is one signed byte in tenths. Example: data[74]=0xF6 casts to -10
            // and shows -1.0℃. The setup range of ±9.9 fits within the byte's range.
            sbyte tmpValue1 = (sbyte)data[74];
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, string.Format("{0:F1}℃", tmpValue1 * 0.1));

            tmpValue1 = (sbyte)data[76];
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, string.Format("{0:F1}℃", tmpValue1 * 0.1));

            // Urgent low and high temperatures are whole degrees with no 0.1 scale. Any value at
            // or below one degree under the protocol's minimum (-76 or -51) shows the not-used
            // text. These thresholds are the same sentinels the setup clicks pass.
            trans_data[0] = data[78];
            trans_data[1] = data[77];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            if (controller.ProtocolKey == "UCDDC2012SPTV300001")
                UpdateTextBlock(txtSetupUrgentLowTemper, tmpTemper <= -76 ? "사용안함" : string.Format("{0}℃", tmpTemper));
            else
                UpdateTextBlock(txtSetupUrgentLowTemper, tmpTemper <= -51 ? "사용안함" : string.Format("{0}℃", tmpTemper));

            trans_data[0] = data[80];
            trans_data[1] = data[79];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            if (controller.ProtocolKey == "UCDDC2012SPTV300001")
                UpdateTextBlock(txtSetupUrgentHighTemper, tmpTemper <= -76 ? "사용안함" : string.Format("{0}℃", tmpTemper));
            else
                UpdateTextBlock(txtSetupUrgentHighTemper, tmpTemper <= -51 ? "사용안함" : string.Format("{0}℃", tmpTemper));

            // The LP-unstable limit is a count per hour in one byte, where 0 means not used.
            UpdateTextBlock(txtSetupLPUnstable, data[82] == 0 ? "사용안함" : String.Format("{0}회/h", data[82]));

            // The accumulated running times are unsigned whole hours, so they can read up to
            // 65535.
            trans_data[0] = data[84];
            trans_data[1] = data[83];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtAirBlowerAccumTime, string.Format("{0}{1}", tmp_ushort, Res2Str("hours")));

            trans_data[0] = data[86];
            trans_data[1] = data[85];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", tmp_ushort, Res2Str("hours")));

            trans_data[0] = data[88];
            trans_data[1] = data[87];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", tmp_ushort, Res2Str("hours")));

            trans_data[0] = data[90];
            trans_data[1] = data[89];
            tmp_ushort = BitConverter.ToUInt16(trans_data, 0);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", tmp_ushort, Res2Str("hours")));


            // data[92] is the low byte of register 244. Bit 1 is power and bit 2 is forced
            // defrost, the same register and bits that imgPower_MouseUp and
            // imgForcedDefrosting_MouseUp change.
            SetImagePowerButton(imgPower, data[92], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            // The warning flags span register 45. Bits 0-7 of the low byte data[94] and bits 0-4
            // of the high byte data[93] together give 13 warning LEDs.
            SetLEDForWarning(data[94], 1, imgWarnAirBlow);
            SetLEDForWarning(data[94], 2, imgWarnComp1);
            SetLEDForWarning(data[94], 4, imgWarnComp2);
            SetLEDForWarning(data[94], 8, imgWarnLP1);
            SetLEDForWarning(data[94], 16, imgWarnLP2);
            SetLEDForWarning(data[94], 32, imgWarnReverse);
            SetLEDForWarning(data[94], 64, imgWarnDefrost);
            SetLEDForWarning(data[94], 128, imgWarnIndoorTemperSensor);

            SetLEDForWarning(data[93], 0x01, imgWarnDefrostTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[93], 0x04, imgWarnLowTemper);
            SetLEDForWarning(data[93], 0x08, imgWarnLP1Unstable);
            SetLEDForWarning(data[93], 0x10, imgWarnLP2Unstable);

            // Output states come from bits 0-6 of data[110], the low byte of register 53. The
            // animation section below reuses this byte.
            SetLEDForSystem(data[110], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[110], 0x02, imgOutputSV1);
            SetLEDForSystem(data[110], 0x04, imgOutputComp1);
            SetLEDForSystem(data[110], 0x08, imgOutputSV2);
            SetLEDForSystem(data[110], 0x10, imgOutputComp2);
            SetLEDForSystem(data[110], 0x20, imgOutputHeater);
            SetLEDForSystem(data[110], 0x40, imgOutputDefrost);

            // curValue1 is the current room temperature in degrees. It is kept because it is also
            // the sample pushed to the graph at the end.
            trans_data[0] = data[114];
            trans_data[1] = data[113];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            double curValue1 = tmpTemper * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", curValue1));

            trans_data[0] = data[116];
            trans_data[1] = data[115];
            tmpTemper = BitConverter.ToInt16(trans_data, 0);
            UpdateTextBlock(txtDefrostSensorTemper, string.Format("{0:F1}℃", tmpTemper * 0.1));

            // While defrost bit 2 of data[92] is set, the text shows minutes and seconds until
            // defrost ends. Otherwise it shows hours and zero-padded minutes until the next
            // defrost. Example: data[122]=3 and data[124]=5 show 3 hours and 05 minutes.
            if ((data[92] & 0x02) > 0)   /** 제상종료까지 남은시간 */
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                
                UpdateTextBlock(txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1:D2}분 남음", data[122], data[124]));
            }

            // The timer is enabled only if it is not already running, so repeated frames with the
            // flag set leave a running blink as it is.
            if (data[126] > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Disabling the timer alone could leave the text stuck in its visible phase, so it
                // is also hidden explicitly.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Alarm action comes from register 262. 0 stops the whole system and anything else is
            // shown as individual stop.
            UpdateTextBlock(txtSetupAlarm, data[128] == 0 ? "전체정지" : Res2Str("indivisual_stop"));
            
            // The sensitivity codes 0-2 map to sample counts, matching
            // btnSetupSensorCalSensitivity_Click. Any other code shows "unknown".
            if (data[130] == 0)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "32회");
            else if (data[130] == 1)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "64회");
            else if (data[130] == 2)
                UpdateTextBlock(txtSetupSensorCalSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorCalSensitivity, "unknown");

            // Registers that only UCDDC2012SV312001 reports, read by address through
            // Util.CalAddress rather than by fixed byte offsets.
            switch (controller.ProtocolKey)
            {
                case "UCDDC2012SV312001":
                    {
                        tmp_ushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
                        // The defrost count is kept aside because each SetDefrostTime call below
                        // needs it after tmp_ushort has been reused.
                        ushort defrostCnt = tmp_ushort;
                        UpdateTextBlock(txtSetupDefrostCnt, String.Format("{0}{1}", tmp_ushort, Res2Str("count")));

                        // AO1 and AO2 outputs are plain percentages from addresses 283 and 284.
                        tmp_ushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
                        UpdateTextBlock(txtAO1, String.Format("{0}%", tmp_ushort));

                        tmp_ushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
                        UpdateTextBlock(txtAO2, String.Format("{0}%", tmp_ushort));

                        // AO type codes 0-2 match the lists in btnSetupAO1Type_Click and
                        // btnSetupAO2Type_Click. Other codes leave the previous text in place.
                        tmp_ushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
                        if (tmp_ushort == 0)
                            UpdateTextBlock(txtSetupAO1Type, Res2Str("cooling"));
                        else if (tmp_ushort == 1)
                            UpdateTextBlock(txtSetupAO1Type, Res2Str("heating"));
                        else if (tmp_ushort == 2)
                            UpdateTextBlock(txtSetupAO1Type, Res2Str("temper"));

                        tmp_ushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
                        if (tmp_ushort == 0)
                            UpdateTextBlock(txtSetupAO2Type, Res2Str("cooling"));
                        else if (tmp_ushort == 1)
                            UpdateTextBlock(txtSetupAO2Type, Res2Str("heating"));
                        else if (tmp_ushort == 2)
                            UpdateTextBlock(txtSetupAO2Type, Res2Str("temper"));

                        // AO calibration is a signed whole percent, set within ±20 by its click
                        // handler.
                        tmpTemper = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
                        UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", tmpTemper));

                        tmpTemper = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
                        UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", tmpTemper));

                        // Record minimum and maximum are tenths of a degree, formatted with the
                        // default double formatting rather than one fixed decimal.
                        tmpTemper = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
                        UpdateTextBlock(txtSetupTempRecoredMinimum, string.Format("{0}℃", tmpTemper * 0.1));

                        tmpTemper = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
                        UpdateTextBlock(txtSetupTempRecoredMaximum, string.Format("{0}℃", tmpTemper * 0.1));

                        // This runs only while the modal schedule dialog is open, so the chart
                        // shows live controller values as the user edits them.
                        if (defrostScheduleWnd != null)
                        {
                            // Passes the low bytes at addresses 246 and 247 as the chart's current
                            // time.
                            defrostScheduleWnd.scheduleChart.SetCurrentTime(
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 246),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 247));
                            // Slot k reads its hour from address 265+2(k-1) and its minute from
                            // 266+2(k-1). Example: slot 3 uses 269 and 270. These are the
                            // addresses SetDefrostTimeForDWController writes, so an edit comes
                            // back here on the next frame.
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                1,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 265),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 266),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                2,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 267),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 268),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                3,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 269),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 270),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                4,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 271),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 272),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                5,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 273),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 274),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                6,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 275),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 276),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                7,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 277),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 278),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                8,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 279),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 280),
                                defrostCnt);
                            defrostScheduleWnd.scheduleChart.SetDefrostTime(
                                9,
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 281),
                                Util.CalAddress.mGetConverterAddrToLowByte(data, 282),
                                defrostCnt);
                        }
                    }
                    break;
            }

            // Defrost animates when either the heater bit (32) or the defrost bit (64) of the
            // output byte is set.
            if (((data[110] & 32) > 0) || ((data[110] & 64) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[110] & 2) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[110] & 8) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // Each compressor bit drives both its compressor and its condenser animation, so the
            // two always run together.
            if ((data[110] & 4) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[110] & 16) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Each pipe animates if its circuit's solenoid valve or compressor is on. Circuit 1
            // uses bits 2 and 4, and circuit 2 uses bits 8 and 16.
            if (((data[110] & 2) > 0 || ((data[110] & 4) > 0)))
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if (((data[110] & 8) > 0 || ((data[110] & 16) > 0)))
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // The evaporator follows the air-blower output bit (1), not the compressors.
            if ((data[110] & 1) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The graph is updated last, using the room temperature decoded above.
            UpdateRealtimeGraph(curValue1);
        }

        /// <summary>
        /// Queues the sample on the plotter's dispatcher instead of touching rtgraph_col1 here, so
        /// the chart-bound collection only changes on that dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Appends one sample after dropping expired ones. The timestamp is taken once at entry, so
        /// the age checks and the new point use the same reference.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
         {
             DateTime time = DateTime.Now;
             try
             {
                 // Removes samples from the front until the oldest one is younger than the window.
                 // Example: RealtimeGraphWidth 5 gives a 300-second window. The loop can stop at
                 // the first young item because the list is time ordered.
                 while (rtgraph_col1.Count > 0)
                 {
                     RealtimeGraphItem item = rtgraph_col1[0];
                     if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                         rtgraph_col1.RemoveAt(0);
                     else
                         break;
                 }

                 // A sample is skipped when its time is not strictly after the last one. This
                 // keeps X strictly increasing even if two queued calls read the same clock value.
                 if (rtgraph_col1.Count > 0)
                 {
                     RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                     if (time <= item.Date)
                         return;
                 }

                 rtgraph_col1.Add(new RealtimeGraphItem { Date = time, Rate = value1 });
             }
             catch (Exception ex)
             {
                 Logging.PrintLog(string.Format("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : {0}{1}{2}", ex.Message, "\n", ex.StackTrace));
             }
         }

        #region Setup Click
        /// <summary>
        /// The set temperature is register 200. The scale of 10 pairs with UpdateUI's ×0.1, so
        /// 25.5℃ corresponds to raw 255. UCDDC2012SPTV300001 allows down to -75℃ and the others
        /// down to -50℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if(controller.ProtocolKey== "UCDDC2012SPTV300001")
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, "범위:-75.0~150.0℃", -75, 150);
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Tolerance limits of 0.1-9.9℃ are raw 1-99 at a scale of 10.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", (ushort)201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// The matched-value variant adds 0 as the unused choice and says whether it is current by
        /// testing recent_data[2]. That is the same register, since the recent_data index is the
        /// address minus 200.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", (ushort)202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        /// <summary>
        /// A range of 1-250 keeps the value within the single byte UpdateUI reads for this
        /// register.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (ushort)203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[3] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        /// <summary>
        /// List settings pass the current raw code from recent_data[5]. The codes given to
        /// items.Add must match the ones UpdateUI decodes for register 205.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], (ushort)205, true, items);
        }

        /// <summary>
        /// The 840-second limit is why UpdateUI reads this register as a full ushort rather than
        /// one byte.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)208, 1, "범위:1~840초", 1, 840, true, 0, Res2Str("unused"), (controller.recent_data[8] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (ushort)209, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[9] == 0));
        }

        /// <summary>
        /// Offers both special values at once, 0 for unused and -1 for LP, alongside the 1-250
        /// second range. These mirror the three cases UpdateUI distinguishes for register 210.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");

            SetupControllerValue_MultiMatchedValue(
                Res2Str("pump_down"), 
                txtSetupPumpDown.Text, 
                Res2Str("sec"), 
                (ushort)210, 
                1, 
                "범위:1~250초", 
                1, 
                250, 
                true, 
                items, 
                controller.recent_data[10]);
        }

        /// <summary>
        /// Unit 1 run state is register 211. Codes 0 and 1 match UpdateUI's check on data[26].
        /// </summary>
        private void btnSetupNo1Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));

            SetupControllerListValue("냉방1호기", controller.recent_data[11], (ushort)211, true, items);
        }

        private void btnSetupNo2Run_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));

            SetupControllerListValue("냉방2호기", controller.recent_data[12], (ushort)212, true, items);
        }

        private void btnSetupRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "편차");
            items.Add(1, "듀얼");

            SetupControllerListValue("편차운전", controller.recent_data[13], (ushort)213, true, items);
        }

        /// <summary>
        /// The list length follows the protocol exactly as UpdateUI does: three modes for
        /// UCDDC2012SV312001 and two otherwise. A code the controller reports must therefore exist
        /// in this list.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            switch (controller.ProtocolKey)
            {
                case "UCDDC2012SV312001":
                    {
                        items.Add(0, Res2Str("integral_shift"));
                        items.Add(1, Res2Str("sequencial_switching"));
                        items.Add(2, Res2Str("simultaneous_start"));
                    }
                    break;
                default:
                    {
                        items.Add(0, Res2Str("integral_shift"));
                        items.Add(1, Res2Str("sequencial_switching"));
                    }break;
            }

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[14], (ushort)214, true, items);
        }

        /// <summary>
        /// Alarm times occupy registers 216-223. Each uses 0 as unused and seconds otherwise. Only
        /// the LP entries allow up to 600.
        /// </summary>
        private void btnSetupAlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍 알람시간", txtSetupAlarmTimeAirBlower.Text, Res2Str("sec"), (ushort)216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        private void btnSetupAlarmTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프1 알람시간", txtSetupAlarmTimeComp1.Text, Res2Str("sec"), (ushort)217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        private void btnSetupAlarmTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP1 알람시간", txtSetupAlarmTimeLP1.Text, Res2Str("sec"), (ushort)218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[18] == 0));
        }

        private void btnSetupAlarmTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("콤프2 알람시간", txtSetupAlarmTimeComp2.Text, Res2Str("sec"), (ushort)219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        private void btnSetupAlarmTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP2 알람시간", txtSetupAlarmTimeLP2.Text, Res2Str("sec"), (ushort)220, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
        }

        private void btnSetupAlarmTimeReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 알람시간", txtSetupAlarmTimeReverse.Text, Res2Str("sec"), (ushort)221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[21] == 0));
        }

        private void btnSetupAlarmTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 알람시간", txtSetupAlarmTimeDefrost.Text, Res2Str("sec"), (ushort)222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        private void btnSetupAlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트 알람시간", txtSetupAlarmTimeRemote.Text, Res2Str("sec"), (ushort)223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        /// <summary>
        /// Defrost type codes 0-3 are the same ones UpdateUI decodes from data[52].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], (ushort)224, true, items);
        }

        /// <summary>
        /// Labels for codes 0 and 2 switch on the protocol key in the same way as UpdateUI, so the
        /// dialog names the mode that the screen shows.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            if (controller.ProtocolKey == "UCDDC2012SV312001")
                items.Add(0, Res2Str("hours"));
            else
                items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            if (controller.ProtocolKey == "UCDDC2012SV312001")
                items.Add(2, Res2Str("time_temp"));
            else
                items.Add(2, Res2Str("cycle_temp"));
            items.Add(3, Res2Str("comp_run_time"));
            items.Add(4, Res2Str("input"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], (ushort)225, true, items);
        }

        /// <summary>
        /// Defrost stop is register 226, with codes 0-2 as decoded from data[56].
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "시간");
            items.Add(1, Res2Str("temper"));
            items.Add(2, "시간온도");

            SetupControllerListValue("제상정지", controller.recent_data[26], (ushort)226, true, items);
        }

        /// <summary>
        /// Passes the sender instead of a title string, unlike the defrost-time handler below, and
        /// uses the 1-24 hour range.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)227, 1, "범위:1~24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)228, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("제상센서", controller.recent_data[29], (ushort)229, true, items);
        }

        /// <summary>
        /// Defrost start temperature is register 230 in tenths, with the same protocol-dependent
        /// lower limit as the set temperature.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            if(controller.ProtocolKey == "UCDDC2012SPTV300001")
                ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", (ushort)230, 10, "범위:-75.0~150.0℃", -75, 150);
            else
                ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", (ushort)230, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        private void btnSetupDefrostStopTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "UCDDC2012SPTV300001")
                ParameterSetupControllerValue("제상마감온도", txtSetupDefrostStopTemper.Text, "℃", (ushort)231, 10, "범위:-75.0~150.0℃", -75, 150);
            else
                ParameterSetupControllerValue("제상마감온도", txtSetupDefrostStopTemper.Text, "℃", (ushort)231, 10, "범위:-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// UCDDC2012SV301001 and UCDDC2012SV312001 allow up to 999 seconds, and other keys up to
        /// 360. UpdateUI reads the full 16 bits for both cases.
        /// </summary>
        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "UCDDC2012SV301001" || controller.ProtocolKey == "UCDDC2012SV312001")
                SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), (ushort)232, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), (ushort)232, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "UCDDC2012SV301001" || controller.ProtocolKey == "UCDDC2012SV312001")
                SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), (ushort)233, 1, "범위:1~999초", 1, 999, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), (ushort)233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
        }

        /// <summary>
        /// The after-defrost high-temperature delay is in minutes, 1-240, register 234.
        /// </summary>
        private void btnSetupDefrostNHighTemperUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostNHighTemperUrgentDelay.Text, Res2Str("minute"), (ushort)234, 1, "범위:1~240분", 1, 240);
        }

        /// <summary>
        /// Calibration is sent at a scale of 10, so ±9.9℃ becomes raw ±99, which fits the signed
        /// byte UpdateUI reads.
        /// </summary>
        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내온도보정", txtSetupSensorCalIndoorTemper.Text, "℃", (ushort)235, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupSensorCalDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도보정", txtSetupSensorCalDefrostTemper.Text, "℃", (ushort)236, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Urgent temperatures use a scale of 1, so they are whole degrees. The match value is one
        /// below the allowed minimum (-76 or -51), which is the same threshold UpdateUI treats as
        /// not used.
        /// </summary>
        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if(controller.ProtocolKey== "UCDDC2012SPTV300001")
                SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", (ushort)237, 1, "범위:-75~150℃", -75, 150, true, -76, Res2Str("unused"), (controller.recent_data[37] == -76));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", (ushort)237, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (controller.recent_data[37] == -51));
        }

        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.ProtocolKey == "UCDDC2012SPTV300001")
                SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", (ushort)238, 1, "범위:-75~150℃", -75, 150, true, -76, Res2Str("unused"), (controller.recent_data[38] == -76));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", (ushort)238, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), (controller.recent_data[38] == -51));
        }

        /// <summary>
        /// The LP-unstable limit is 1-20 per hour, with 0 as not used, register 239.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPUnstable.Text, Res2Str("count_per_hour"), (ushort)239, 1, "범위:1~20회/h", 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[39] == 0));
        }

        /// <summary>
        /// Alarm action is register 262 and uses recent_data[62], following the same offset rule as
        /// the lower registers.
        /// </summary>
        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));

            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[62], (ushort)262, true, items);
        }

        /// <summary>
        /// The sensitivity codes 0-2 must stay aligned with the three labels UpdateUI shows for
        /// data[130].
        /// </summary>
        private void btnSetupSensorCalSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "32회");
            items.Add(1, "64회");
            items.Add(2, "128회");

            SetupControllerListValue("센서감도", controller.recent_data[63], (ushort)263, true, items);
        }

        /// <summary>
        /// Power shares register 244 with forced defrost. The current raw value and bit 1 are
        /// passed so that only the power bit changes.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Uses the same register 244 as power, but with bit 2, which UpdateUI also reads for the
        /// defrost button and the remaining-time text.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// Only UCDDC2012SV312001 writes the defrost count at 264. Its range of 1-9 matches the
        /// nine schedule slots that UpdateUI fills.
        /// </summary>
        private void btnSetupDefrostCnt_Click(object sender, RoutedEventArgs e)
        {
            switch (controller.ProtocolKey)
            {
                case "UCDDC2012SV312001":
                    ParameterSetupControllerValue(sender, Res2Str("count"), 264, 1, "범위:1~9회", 1, 9);
                    break;
            }            
        }

        /// <summary>
        /// AO type uses absolute address 285 with recent_data[85], again following the
        /// address-minus-200 rule.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[85], 285, true, items);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[86], 286, true, items);
        }

        /// <summary>
        /// AO calibration allows ±20 percent at a scale of 1, matching UpdateUI's whole-percent
        /// display.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 287, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 288, 1, "범위:-20 ~ 20%", -20, 20);
        }

        private void btnSetupTempRecoredMinimum_Click(object sender, RoutedEventArgs e)
        {
            // The value is sent ×10, so the range limits are in degrees and match the
            // -50.0..150.0℃ that is displayed. UpdateUI shows the value
            // multiplied by 0.1.
            ParameterSetupControllerValue(sender, "℃", 289, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }

        /// <summary>
        /// The record maximum mirrors the minimum handler above, at address 290.
        /// </summary>
        private void btnSetupTempRecoredMaximum_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 290, 10, "범위:-50.0 ~ 150.0℃", -50, 150);
        }
        #endregion Setup Click

        /// <summary>
        /// Resets the view to a blank state: it stops the animation, turns the LEDs off, empties
        /// the texts, and shows the power and defrost images with no bits set.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            //* LED 초기화
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputSV1);
            SetLEDForSystem(0x00, 0x00, imgOutputSV2);
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater);

            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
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

            //* 적산시간
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtAirBlowerAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");

            //* 동작설정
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

            //* 기타
            UpdateTextBlock(txtSetupUrgentLowTemper, "");
            UpdateTextBlock(txtSetupUrgentHighTemper, "");
            UpdateTextBlock(txtSetupLPUnstable, "");

            //* 기본설정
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

            //* 알람시간
            UpdateTextBlock(txtSetupAlarmTimeAirBlower, "");
            UpdateTextBlock(txtSetupAlarmTimeComp1, "");
            UpdateTextBlock(txtSetupAlarmTimeLP1, "");
            UpdateTextBlock(txtSetupAlarmTimeComp2, "");
            UpdateTextBlock(txtSetupAlarmTimeLP2, "");
            UpdateTextBlock(txtSetupAlarmTimeReverse, "");
            UpdateTextBlock(txtSetupAlarmTimeDefrost, "");
            UpdateTextBlock(txtSetupAlarmTimeRemote, "");

            //* 센서보정
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, "");
            UpdateTextBlock(txtSetupSensorCalDefrostTemper, "");

            UpdateTextBlock(txtSetupAlarmTimeRemote, "");
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");

            // Passing 0 as both value and bit renders the power and defrost images in their off
            // state.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        /// <summary>
        /// Opens the defrost schedule editor, but only while the controller is not running.
        /// </summary>
        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A new dialog is built on each click. Its chart is given the converter, controller
            // and equipment identifiers along with the name before it is shown.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through ChangeDefrostTime, which writes them to
            // the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the dialog closes. While it is open, defrostScheduleWnd is
            // non-null, so UpdateUI keeps refreshing the chart.
            defrostScheduleWnd.ShowDialog();

            // Clearing the field stops UpdateUI from pushing data into a dialog that has already
            // closed.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the buffer sent by the chart. Bytes 0-1 are the converter id, read with
        /// BitConverter in machine byte order and not swapped as in UpdateUI. Then come controller
        /// id, equipment number, slot count, hour and minute, so at least 7 bytes are required.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot's hour and minute to this view's controller. Nothing happens
        /// when controller is null.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort snHour = 0, snMin = 0;
                    // Counts 1-10 each select a pair of consecutive addresses, hour first.
                    // Example: count 4 gives 271 and 272. Counts 1-9 match the addresses UpdateUI
                    // reads back for the chart.
                    switch (count)
                    {
                        case 1: snHour = 265; snMin = 266; break;
                        case 2: snHour = 267; snMin = 268; break;
                        case 3: snHour = 269; snMin = 270; break;
                        case 4: snHour = 271; snMin = 272; break;
                        case 5: snHour = 273; snMin = 274; break;
                        case 6: snHour = 275; snMin = 276; break;
                        case 7: snHour = 277; snMin = 278; break;
                        case 8: snHour = 279; snMin = 280; break;
                        case 9: snHour = 281; snMin = 282; break;
                        case 10: snHour = 283; snMin = 284; break;
                    }
                    // The resource string is formatted with count, hour and minute as arguments 0,
                    // 1 and 2.
                    string msg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour is written first without a message. Only the minute write carries
                    // the message text, so one message covers the pair.
                    SetValueForController(snHour, hour);
                    SetValueForController(snMin, minute, msg);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog(string.Format("DV_UC2CycleSepV30::SetDefrostTimeForDWController() : {0}{1}{2}", ex.Message, "\n", ex.StackTrace));
            }
        }
    }
}
