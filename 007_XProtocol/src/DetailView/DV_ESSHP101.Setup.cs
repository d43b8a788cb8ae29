/*
 * Feeds live readings into thirteen time-windowed graph series and turns operator clicks on the
 * detail view into controller register writes. Sample updates go to the plotter's dispatcher with
 * BeginInvoke. There they are trimmed to the configured window and appended according to a
 * sensor-enable bitmask. Each setup handler reads the current raw value from
 * controller.recent_data at some index and writes to the address 200 higher, so index 97 pairs
 * with address 297 and index 191 with 391. Run/stop and defrost toggles read one status word, ask
 * the operator to confirm and write the flipped bit. Numeric settings pass title, unit, scale,
 * range text and limits to shared helpers that prompt and write.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        #region Realtime Graph
        /// <summary>
        /// Queues the update on realtimePlotter's dispatcher and returns at once, before the graph
        /// has changed, so the series collections are only changed on the thread that owns the
        /// plotter. The thirteen values and the mask go to UpdateRealtimeGraphCall unchanged.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, double value12, double value13, int nUseSensor)
        {
            // BeginInvoke is asynchronous, so several queued updates can run one after another
            // later in the order they were posted.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1,value2,value3,value4,value5,value6,value7,value8,value9,value10,value11,value12,value13,nUseSensor);
        }
        /// <summary>
        /// Runs on the plotter's dispatcher in two phases. It first drops expired points from the
        /// front of every series, then appends one point per enabled series, all stamped with the
        /// same CurrentTime.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9,double value10, double value11, double value12, double value13, int nUseSensor)
        {
            // Captured once so every point added in this call carries the same time; the expiry
            // checks below read DateTime.Now afresh on each test.
            DateTime CurrentTime = DateTime.Now;

            try
            {
                // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it is a
                // width in minutes: with 10 the cut-off is 600 s, a point 601 s old is removed,
                // and one 599 s old stops the loop. Stopping at the first point still inside the
                // window relies on each series staying in ascending time order, which appending
                // the current time at the end keeps.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col1[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Each series is trimmed on its own because mask bits can leave some series
                // without new points, so the series may hold different counts and different oldest
                // times.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col2[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col3[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col4[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col5[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col6[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col7[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col8[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col9.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col9[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col10.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col10[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col11.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col11[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col11.RemoveAt(0);
                    else
                        break;
                }

                // Series 11 to 13 are trimmed the same way; they gain a point on every call that
                // passes the guard below.
                while (rtgraph_col12.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col12[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col12.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col13.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col13[0];
                    if ((DateTime.Now - oRTGraphItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col13.RemoveAt(0);
                    else
                        break;
                }

                // Guards against a repeated or backward timestamp. If the newest point in series 1
                // is not older than CurrentTime, the whole call returns and no series gets a
                // point. Only series 1 is checked, and only when it holds points, so while mask
                // bit 256 is clear series 1 stays empty and this guard is skipped.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oRTGraphItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (CurrentTime <= oRTGraphItem.Date)
                        return;
                }

                // Bits 8 to 11 of nUseSensor (256, 512, 1024, 2048) enable series 1 to 4, and bits
                // 0 to 5 (1 to 32) enable series 5 to 10. For example, nUseSensor = 259 (256 + 2 +
                // 1) adds points to series 1, 5 and 6, plus series 11 to 13. Bits 6 and 7 are not
                // tested.
                if ((nUseSensor & 256) > 0) rtgraph_col1.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value1 });
                if ((nUseSensor & 512) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value2 });
                if ((nUseSensor & 1024) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value3 });
                if ((nUseSensor & 2048) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value4 });

                if ((nUseSensor & 1) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value5 });
                if ((nUseSensor & 2) > 0) rtgraph_col6.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value6 });
                if ((nUseSensor & 4) > 0) rtgraph_col7.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value7 });
                if ((nUseSensor & 8) > 0) rtgraph_col8.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value8 });
                if ((nUseSensor & 16) > 0) rtgraph_col9.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value9 });
                if ((nUseSensor & 32) > 0) rtgraph_col10.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value10 });

                // Series 11 to 13 take no mask bit, so their values are always plotted.
                rtgraph_col11.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value11 });
                rtgraph_col12.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value12 });
                rtgraph_col13.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value13 });

            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and not rethrown. Any trimming or
                // appending already done stays in place, and the next queued call carries on from
                // there.
                Util.Logging.PrintLog("DV_ESSHP101::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }
        #endregion

        #region Controller Control

        /// <summary>
        /// Toggles bit 4 (value 16) of the status word read at recent_data[97] and written at
        /// address 297. Nothing is sent until the operator confirms the start or stop that matches
        /// the current bit.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The status word is read from the controller, so without one only an error box is
            // shown.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort Address = 297;

            // The decision uses the word already stored in recent_data; no new read from the
            // device is made here.
            ushort Value = (ushort)controller.recent_data[97];
            byte bBit = 16;
            bool isCheckIndicator = ((Value & bBit) > 0);

            MessageBoxResult Result;
            if (isCheckIndicator) Result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            else Result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // A YesNo box yields only Yes or No, so answering No is the single way to cancel.
            if (Result == MessageBoxResult.No) return;

            isCheckIndicator = !isCheckIndicator;

            // Clears bit 4 while keeping every other bit of the current word. ~bBit is computed as
            // an int, so 0xFF00 | ~16 has every bit set except bit 4. With Value 0x0011 (bits 0
            // and 4 set) the result is 0x0001; turning defrost on then gives 0x0011 again.
            ushort Mask = (ushort)(Value & ((ushort)0xFF00 | ~bBit));

            if (isCheckIndicator) Mask |= bBit;

            Console.WriteLine(Value);

            string log = string.Format("{0} : {1}", Res2Str("defrost"), (isCheckIndicator ? Res2Str("run") : Res2Str("stop")));

            // Sent as EParaType.Bit, with 1 or 0 as the logical value next to the full word. On
            // failure the text shown comes from the manager's DisplayErrMsg.
            if (SetValueForController(Address, Mask, log, (byte)EParaType.Bit, (double)(isCheckIndicator ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

		/// <summary>
		/// Toggles run/stop through bit 0 of the same status word and address 297 as the defrost
		/// handler, but sends it as EParaType.Switch.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort Address = 297;

            ushort Value = (ushort)controller.recent_data[97];
            byte bBit = 1;
            bool isCheckIndicator = ((Value & bBit) > 0);

            MessageBoxResult Result;
            if (isCheckIndicator) Result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else Result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // No cancels here too; on Yes the bit read above is inverted before the word is built.
            if (Result == MessageBoxResult.No) return;

            isCheckIndicator = !isCheckIndicator;

            // Unlike the defrost toggle, the written word holds only bit 0. With Value 0x0011, a
            // confirmed stop writes 0 and a start writes 1, so other bits of the read value are
            // not copied into it.
            ushort Mask = 0;

            if (isCheckIndicator) Mask = bBit;

            string log = string.Format("{0} : {1}", Res2Str("operation"), (isCheckIndicator ? Res2Str("run") : Res2Str("stop")));

            if (SetValueForController(Address, Mask, log, (byte)EParaType.Switch, (double)(isCheckIndicator ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Offers three operation modes as list items 0 cooling, 1 heating and 2 cooling_heating.
        /// The current choice comes from recent_data[102] and the new one goes to 302. These button
        /// handlers read controller.recent_data directly, so they need a controller to be assigned.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems oListValueItems = new SetupWindows.ListValueItems();
            oListValueItems.Add(0, Res2Str("cooling"));
            oListValueItems.Add(1, Res2Str("heating"));
            oListValueItems.Add(2, Res2Str("cooling_heating"));
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("op_mode"), controller.recent_data[102], 302, oListValueItems);
        }

        /// <summary>
        /// The upper bound comes from the heating maximum at recent_data[110], the register that
        /// btnSetupHeatingMax_Click writes through 310. Values travel in tenths (scale 10): a
        /// stored 800 gives the range text "1.0~80.0" and an upper limit of 80.0 ℃.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            int Max = controller.recent_data[110];
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("heating_temp"), txtSetupHeatingTemper.Text, "℃", 303, 10, Range2Str(string.Format("1.0~{0:F1}", Max * 0.1), "℃"), 1, (Max * 0.1));
        }

        /// <summary>
        /// Mirror of the heating setpoint. The lower bound is the cooling minimum at
        /// recent_data[112] (set through 312) divided by 10, and the upper bound is fixed at 150.0
        /// ℃. A stored 50 gives the range "5.0~150.0".
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int Min = controller.recent_data[112];
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("cooling_temper"), txtSetupCoolingTemper.Text, "℃", 304, 10, Range2Str(string.Format("{0:F1}~150.0", Min * 0.1), "℃"), (Min * 0.1), 150);
        }

        /// <summary>
        /// Whole seconds (scale 1.0) from 1 to 250. The extra arguments pair raw value 0 with the
        /// "unused" text and report whether the controller holds 0 now, so 0, which is outside
        /// 1~250, is tied to that label.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 306, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_stop_delay"), txtSetupPumpStopDelay.Text, Res2Str("sec"), 307, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), txtSetupRestartDelay.Text, Res2Str("sec"), 308, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Same pattern as the three delays above, read from recent_data[109] and written to 309.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), txtSetup4waySwitchingDelay.Text, Res2Str("sec"), 309, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }
        
        /// <summary>
        /// Heating maximum in tenths, 1.0 to 150.0 ℃. The value stored here becomes the upper limit
        /// offered by btnSetupHeatingTemper_Click.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("heating_max"), txtSetupHeatingMax.Text, "℃", 310, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
        }

        /// <summary>
        /// Deviations are limited to 1.0 to 30.0 ℃, also in tenths, and have no unused value.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃", 311, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// Cooling minimum in tenths. Its stored value becomes the lower limit offered by
        /// btnSetupCoolingTemper_Click.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cooling_min"), txtSetupCoolingMin.Text, "℃", 312, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", 313, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }

        /// <summary>
        /// Pump mode list: 0 unused, 1 always2, 2 run. It is read from recent_data[114] and written
        /// to 314.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems oListValueItems = new SetupWindows.ListValueItems();
            oListValueItems.Add(0, Res2Str("unused"));
            oListValueItems.Add(1, Res2Str("always2"));
            oListValueItems.Add(2, Res2Str("run"));
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, oListValueItems);

        }

        #endregion
        #region DCH Controller Control

        /// <summary>
        /// The DCH block uses addresses 391 to 401, read back at 191 to 201. Start delays accept 0
        /// as "unused". The matching stop delays below go through ParameterSetupControllerValue
        /// with plain 1~250 limits and have no such value.
        /// </summary>
        private void btnDCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCHSetupStatusStartDelay.Text, Res2Str("sec"), 391, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnDCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCHSetupFanStartDelay.Text, Res2Str("sec"), 392, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnDCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCHSetupCompStartDelay.Text, Res2Str("sec"), 393, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        /// <summary>
        /// Stop delay in whole seconds, 1 to 250, at 394 with no unused option.
        /// </summary>
        private void btnDCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCHSetupStatusStopDelay.Text, Res2Str("sec"), 394, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCHSetupFanStopDelay.Text, Res2Str("sec"), 395, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCHSetupCompStopDelay.Text, Res2Str("sec"), 396, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            // Pressures are sent in tenths of a bar over -1.0 to 50.0. Raw -11 is paired with
            // "unused": at scale 10 it is -1.1 bar, just under the -1.0 minimum, so it cannot
            // match a settable pressure.
            SetupControllerValue_SingleMatchedValue("HPS", txtDCHSetupHPS.Text, "bar", 397, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        private void btnDCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCHSetupHPC.Text, "bar", 398, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        private void btnDCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCHSetupLPS.Text, "bar", 399, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        /// <summary>
        /// Pressure deviations in tenths of a bar, 1.0 to 30.0, with no unused value.
        /// </summary>
        private void btnDCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCHSetupHPCDev.Text, "bar", 400, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        private void btnDCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCHSetupLPSDev.Text, "bar", 401, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }


        #endregion
        #region DCC Controller Control

        /// <summary>
        /// The DCC block repeats the DCH layout at addresses 402 to 412, read back at 202 to 212,
        /// with the same limits and special values.
        /// </summary>
        private void btnDCCSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCCSetupStatusStartDelay.Text, Res2Str("sec"), 402, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnDCCSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCCSetupFanStartDelay.Text, Res2Str("sec"), 403, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnDCCSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCCSetupCompStartDelay.Text, Res2Str("sec"), 404, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        private void btnDCCSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCCSetupStatusStopDelay.Text, Res2Str("sec"), 405, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCCSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCCSetupFanStopDelay.Text, Res2Str("sec"), 406, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCCSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCCSetupCompStopDelay.Text, Res2Str("sec"), 407, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Pressure limit at 408; raw -11 read from recent_data[208] is again paired with "unused".
        /// </summary>
        private void btnDCCSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPS", txtDCCSetupHPS.Text, "bar", 408, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        private void btnDCCSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCCSetupHPC.Text, "bar", 409, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        private void btnDCCSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCCSetupLPS.Text, "bar", 410, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        private void btnDCCSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCCSetupHPCDev.Text, "bar", 411, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        private void btnDCCSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCCSetupLPSDev.Text, "bar", 412, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion
        #region DCCH Controller Control

        /// <summary>
        /// The DCCH block uses the same layout at 413 to 423, read back at 213 to 223.
        /// </summary>
        private void btnDCCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCCHSetupStatusStartDelay.Text, Res2Str("sec"), 413, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnDCCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCCHSetupFanStartDelay.Text, Res2Str("sec"), 414, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnDCCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCCHSetupCompStartDelay.Text, Res2Str("sec"), 415, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnDCCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCCHSetupStatusStopDelay.Text, Res2Str("sec"), 416, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCCHSetupFanStopDelay.Text, Res2Str("sec"), 417, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCCHSetupCompStopDelay.Text, Res2Str("sec"), 418, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Same pressure rules as the DCH and DCC blocks, with -11 as the unused marker.
        /// </summary>
        private void btnDCCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPS", txtDCCHSetupHPS.Text, "bar", 419, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnDCCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCCHSetupHPC.Text, "bar", 420, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        private void btnDCCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCCHSetupLPS.Text, "bar", 421, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[221] == -11);
        }

        private void btnDCCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCCHSetupHPCDev.Text, "bar", 422, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }

        private void btnDCCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCCHSetupLPSDev.Text, "bar", 423, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }


        #endregion
        #region DCDef Controller Control

        /// <summary>
        /// The DCDef block covers addresses 424 to 432, read back at 224 to 232. It has the six
        /// delays and the three pressure limits but no HPC or LPS deviation entries.
        /// </summary>
        private void btnDCDefSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCDefSetupStatusStartDelay.Text, Res2Str("sec"), 424, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnDCDefSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCDefSetupFanStartDelay.Text, Res2Str("sec"), 425, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        private void btnDCDefSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCDefSetupCompStartDelay.Text, Res2Str("sec"), 426, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        private void btnDCDefSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCDefSetupStatusStopDelay.Text, Res2Str("sec"), 427, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCDefSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCDefSetupFanStopDelay.Text, Res2Str("sec"), 428, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCDefSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCDefSetupCompStopDelay.Text, Res2Str("sec"), 429, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void btnDCDefSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            // As in the other blocks, -11 read at recent_data[230] marks this pressure limit as
            // unused.
            SetupControllerValue_SingleMatchedValue("HPS", txtDCDefSetupHPS.Text, "bar", 430, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        private void btnDCDefSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCDefSetupHPC.Text, "bar", 431, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        private void btnDCDefSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            // Last register of the DCDef block: address 432 paired with index 232.
            SetupControllerValue_SingleMatchedValue("LPS", txtDCDefSetupLPS.Text, "bar", 432, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }
        #endregion
    }
}
