/*
 * Drives a WPF detail panel for a two-cycle chiller controller. UpdateUI takes a raw status byte
 * array and decodes two-byte big-endian fields and bit-flag bytes at fixed offsets into scaled
 * text, status and warning LEDs and animation states. It then passes the current temperature to a
 * rolling realtime graph. The graph's points live in rtgraph_col1, which the constructor wires to
 * the plotter; points are appended on the dispatcher thread after stale ones are trimmed. Button
 * handlers open setup dialogs with a parameter code, scale and range, and InitializeUI blanks
 * every indicator.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Facilities;
using Util;
using Common;

using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    public partial class DV_Chiller2CycleV10 : BaseDetailView
    {
        /// <summary>
        /// Lets UpdateRealtimeGraph queue UpdateRealtimeGraphCall through Dispatcher.BeginInvoke
        /// with its single temperature argument.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Temperature points for the single graph line, kept oldest first: UpdateRealtimeGraphCall
        /// trims from index 0 and compares new points only against the last item.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        public DV_Chiller2CycleV10()
        {
            InitializeComponent();

            // One color per line graph; only one series is plotted, so the table has a single
            // entry.
            Color[] color_table = { Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();


            // Because the data source reads the observable collection, points added later by
            // UpdateRealtimeGraphCall show up without rebuilding the graph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color_table[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Chains to the default constructor so the graph and legend exist before the controller is
        /// stored for the setup handlers.
        /// </summary>
        public DV_Chiller2CycleV10(Controller ctrl, string controllerName)
            : this()
        {
            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);
        }


        #region RealtimeGraph
        /// <summary>
        /// X comes from each item's Date through dateAxis.ConvertToDouble, so points line up with
        /// the date axis; Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        #endregion

        public override void UpdateUI(byte[] data)
        {
            // Null or empty input returns early and leaves the previous display. Otherwise offsets
            // up to 40 are read, so data must hold at least 41 bytes.
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer. Each pair is copied reversed, so data[n] becomes the high
            // byte when BitConverter reads it on a little-endian host.
            byte[] ab = new byte[2];
            short s;
            ushort us;
            string v;
            double dval;

            // 설정 온도
            ab[0] = data[4]; ab[1] = data[3];
            // Example: data[3]=0x00, data[4]=0xFA gives 250, shown as 25.0; data[3]=0xFF,
            // data[4]=0x9C gives 0xFF9C = -100, shown as -10.
            s = BitConverter.ToInt16(ab, 0);
            dval = s * 0.1;
            // Plain ToString is used here, unlike the fixed one-decimal format applied to
            // curTemper further down.
            v = dval.ToString() + "℃";
            UpdateTextBlock(setupTemper, v);
            UpdateTextBlock(txtSetupTemper, v);

            // 편차 온도
            ab[0] = data[6]; ab[1] = data[5];
            s = BitConverter.ToInt16(ab, 0);
            dval = s * 0.1;
            v = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper, v);

            // 압축기 지연시간
            ab[0] = data[10]; ab[1] = data[9];
            // Read unsigned, so 0xFFFF shows as 65535 rather than -1; the seconds value is not
            // scaled.
            us = BitConverter.ToUInt16(ab, 0);
            v = us.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, v);

            // 펌프 다운
            ab[0] = data[12]; ab[1] = data[11];
            us = BitConverter.ToUInt16(ab, 0);
            v = us.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, v);

            // 콘트롤러 편차
            sbyte sb = unchecked((sbyte)data[14]);
            // Offset 14 is a single signed byte. The unchecked cast turns 0x9D into -99, shown as
            // -9.9, which fits the ±9.9 range used by its setup button.
            dval = sb * 0.1;
            v = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorDeviation, v);

            // 정전복귀
            ab[0] = data[16]; ab[1] = data[15];
            us = BitConverter.ToUInt16(ab, 0);
            v = us.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReturnPowerCut, v);

            // 정지지연
            ab[0] = data[18]; ab[1] = data[17];
            us = BitConverter.ToUInt16(ab, 0);
            v = us.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, v);

            // 냉각지연
            ab[0] = data[20]; ab[1] = data[19];
            us = BitConverter.ToUInt16(ab, 0);
            v = us.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, v);

            // 압축기 단수
            us = data[24];
            // Offset 24 is a single unsigned byte, shown unscaled as a step count.
            v = us.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCompStep, v);

            // 제상개시온도
            ab[0] = data[26]; ab[1] = data[25];
            s = BitConverter.ToInt16(ab, 0);
            dval = s * 0.1;
            v = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupWarmupTemper, v);

            // 제상방식
            UpdateTextBlock(txtSetupWarmup, (data[28] == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));

            // Bit 0x01 of data[30] drives the power button. Each mask below tests one bit, so
            // every output reads independently of the others.
            SetImagePowerButton(imgPower, data[30], 0x01);

            // data[30] bits 0x02 to 0x40 map to the first-cycle and shared outputs, and data[29]
            // carries the second-cycle ones; bit 0x80 of data[30] and bit 0x10 of data[29] are not
            // read.
            SetLEDForSystem(data[30], 0x02, imgSystemPump);
            SetLEDForSystem(data[30], 0x04, imgSystemComp1);
            SetLEDForSystem(data[30], 0x08, imgSystemSol1);
            SetLEDForSystem(data[30], 0x10, imgSystemWaterSupply);
            SetLEDForSystem(data[30], 0x20, imgSystemHeater);
            SetLEDForSystem(data[30], 0x40, imgSystemPassivePump);

            SetLEDForSystem(data[29], 0x01, imgSystemComp2);
            SetLEDForSystem(data[29], 0x02, imgSystemSol2);
            SetLEDForSystem(data[29], 0x04, imgSystemDehumid);
            SetLEDForSystem(data[29], 0x08, imgSystemHumid);
            SetLEDForSystem(data[29], 0x20, imgSystemCooling);
            SetLEDForSystem(data[29], 0x40, imgSystemHeating);

            // Remote stop uses the top bit of data[40], the highest offset this method reads.
            SetLEDForRemoteStop(data[40], 0x80, imgSystemRemoteStop);

            // 기계 실내외기 Animation
            {
                // Animation states reuse the LED bits: a compressor bit moves its compressor and
                // condenser together.
                if ((data[30] & 0x02) > 0) UpdateAnimation(ani, "Pump", true);
                else UpdateAnimation(ani, "Pump", false);

                if ((data[30] & 0x04) > 0)
                {
                    UpdateAnimation(ani, "Compressor1", true);
                    UpdateAnimation(ani, "Condensor1", true);
                }
                else
                {
                    UpdateAnimation(ani, "Compressor1", false);
                    UpdateAnimation(ani, "Condensor1", false);
                }

                if ((data[30] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve1", true);
                else UpdateAnimation(ani, "SolenoidValve1", false);

                // The pipe animates while either its compressor (0x04) or its solenoid valve
                // (0x08) is on, so either bit alone sets it.
                if ((data[30] & 0x04) > 0 || (data[30] & 0x08) > 0) UpdateAnimation(ani, "Pipe1", true);
                else UpdateAnimation(ani, "Pipe1", false);

                if ((data[30] & 0x20) > 0) UpdateAnimation(ani, "Defrost", true);
                else UpdateAnimation(ani, "Defrost", false);

                if ((data[29] & 0x01) > 0)
                {
                    UpdateAnimation(ani, "Compressor2", true);
                    UpdateAnimation(ani, "Condensor2", true);
                }
                else
                {
                    UpdateAnimation(ani, "Compressor2", false);
                    UpdateAnimation(ani, "Condensor2", false);
                }

                if ((data[29] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve2", true);
                else UpdateAnimation(ani, "SolenoidValve2", false);

                if ((data[29] & 0x01) > 0 || (data[29] & 0x02) > 0) UpdateAnimation(ani, "Pipe2", true);
                else UpdateAnimation(ani, "Pipe2", false);
            }

            // Warnings use all eight bits of data[32] and only the low two bits of data[31].
            SetLEDForWarning(data[32], 0x01, imgWarnComp2);
            SetLEDForWarning(data[32], 0x02, imgWarnLP1);
            SetLEDForWarning(data[32], 0x04, imgWarnPumpOverCurrent);
            SetLEDForWarning(data[32], 0x08, imgWarnCompOverCurrent);
            SetLEDForWarning(data[32], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[32], 0x20, imgWarnWaterCircular);
            SetLEDForWarning(data[32], 0x40, imgWarnOverCurrent);
            SetLEDForWarning(data[32], 0x80, imgWarnTemperSensor);

            SetLEDForWarning(data[31], 0x01, imgWarnLowWater);
            SetLEDForWarning(data[31], 0x02, imgWarnLP2);

            // Current temperature at offsets 33 and 34, decoded with the same byte reversal and
            // 0.1 scale as the setpoints above.
            ab[0] = data[34];
            ab[1] = data[33];
            s = BitConverter.ToInt16(ab, 0);

            dval = s * 0.1;
            double value1 = dval;
            // F1 fixes one decimal, so a raw 235 shows as 23.5℃ and a raw 230 as 23.0℃.
            v = String.Format("{0:F1}℃", dval);
            UpdateTextBlock(curTemper, v);

            // 실시간 그래프 업데이트
            UpdateRealtimeGraph(value1);
        }

        private void UpdateRealtimeGraph(Double value1)
        {
            // BeginInvoke queues the update asynchronously, so UpdateUI does not wait for it, and
            // the collection bound to the plotter is changed only on the UI thread.
            this.Dispatcher.BeginInvoke(
                 new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1 );

        }
        private void UpdateRealtimeGraphCall(Double value1)
        {
            // Taken once for the new point; the trim loop below reads DateTime.Now again on each
            // pass.
            DateTime date_now = DateTime.Now;

            try
            {
                // 가장 오래된 값을 지운다.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // RealtimeGraphWidth is multiplied by 60 to give seconds. With a width of 10,
                    // points older than 600 s are dropped, and the loop stops at the first newer
                    // point because the list is oldest first.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }


                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastitem = rtgraph_col1[rtgraph_col1.Count - 1];

                    // Skips the sample when the clock has not moved past the last point (same tick
                    // or clock set back), which keeps X values strictly increasing.
                    if (date_now <= lastitem.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = date_now, Rate = value1 });

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed; the sample is lost, but the UI thread keeps
                // running.
                Util.Logging.PrintLog("DV_Chiller2CycleV10::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// The scale 10.0 matches the 0.1 factor used to decode this setpoint in UpdateUI; 200 is
        /// the parameter code, with limits -35 to 50.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : -35~50℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                200, 10.0, s, -35.0, 50.0);
        }

        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 0.2~5℃", Res2Str("range"));
            SetupControllerValue(Res2Str("temper_dev"), txtSetupDeviationTemper.Text, "℃",
                201, 10.0, s, 0.2, 5.0);
        }

        /// <summary>
        /// Scale 1.0 because delay values are whole seconds in UpdateUI; limits 1 to 240 under code
        /// 203.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"),
                203, 1.0, s, 1.0, 240.0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                204, 1.0, s, 0.0, 240.0);
        }

        /// <summary>
        /// Scale 10.0 matches the signed-byte 0.1 decoding at offset 14, with limits -9.9 to 9.9.
        /// </summary>
        private void btnSetupSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorDeviation.Text, "℃", 
                205, 10.0, s, -9.9, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"),
                206, 1.0, s, 1.0, 240.0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                 207, 1.0, s, 1.0, 240.0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                208, 1.0, s, 1.0, 240.0);
        }

        /// <summary>
        /// The compressor step count is limited to 1 or 2.
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            ParameterSetupControllerValue(Res2Str("comp_step"), txtSetupCompStep.Text, Res2Str("step"),
                210, 1.0, s, 1.0, 2.0);
        }

        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            string s = String.Format("{0} : -36~70℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("warmingup_freeze_protect_setting_temper"), txtSetupWarmupTemper.Text, "℃",
                211, 10.0, s, -36.0, 70.0);
        }

        private void btnSetupWarmup_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvs = new XProtocol.SetupWindows.ListValueItems();
            lvs.Add(0, Res2Str("warmingup"));
            lvs.Add(1, Res2Str("freeze_protection"));
            // The current choice comes from controller.recent_data[12], not from the array last
            // passed to UpdateUI. Options 0 and 1 match the data[28] test that picks the label
            // there.
            SetupControllerListValue(Res2Str("warmingup_freeze_protect"), this.controller.recent_data[12],
                212, true, lvs);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Guarded above because recent_data is read from the controller. The current value is
            // recent_data[13], sent under code 213.
            SetupChangePowerValue(213, (ushort)this.controller.recent_data[13], 1);
        }

        /// <summary>
        /// Stops the animation. Passing a zero byte and zero mask turns every power, system and
        /// warning image off, and every text field is blanked; graph points are left in place.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);


            SetImagePowerButton(imgPower, 0, 0);

            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemSol1);
            SetLEDForSystem(0, 0, imgSystemSol2);
            SetLEDForSystem(0, 0, imgSystemHumid);
            SetLEDForSystem(0, 0, imgSystemDehumid);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemPassivePump);
            SetLEDForSystem(0, 0, imgSystemWaterSupply);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnPumpOverCurrent);
            SetLEDForSystem(0, 0, imgWarnCompOverCurrent);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnWaterCircular);
            SetLEDForSystem(0, 0, imgWarnOverCurrent);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowWater);
            SetLEDForSystem(0, 0, imgWarnLP2);

            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupDeviationTemper, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDeviation, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupWarmupTemper, "");
            UpdateTextBlock(txtSetupWarmup, "");
        }
    }
}
