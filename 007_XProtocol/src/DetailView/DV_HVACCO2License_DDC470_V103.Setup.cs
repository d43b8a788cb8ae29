/*
 * Moves display updates onto the UI thread and turns button and image clicks into setup requests
 * for the attached controller, as part of a partial detail view. Callers on other threads use
 * ShowTHCurrentInCurValuesPanel, UpdateRealtimeGraph and SetHVACState, which hand the work to a
 * Dispatcher so the matching *Call methods touch WPF objects on their owning thread. The realtime
 * graph keeps ten time-ordered item collections. They are trimmed to a sliding window and then
 * given new points that share one timestamp. Each setup handler builds a localized range message
 * and passes a title, the current text or reading from controller.recent_data, a target number and
 * bounds to base-class setup helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using Facilities;
using XProtocol.SetupWindows;
using Util;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2License_DDC470_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {
        /// <summary>
        /// Can be called from any thread: it shows or collapses a grid row. The change runs at once
        /// when the caller already owns the row's Dispatcher and is queued otherwise.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            /*현재 시스템 스레드가 이 개체와 만들어진 스레드와 같으면 true를 반환합니다.*/
            if (rdef.CheckAccess() == true)
            {
                // On the owning thread the height changes synchronously, so the row is already
                // updated when this method returns.
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            }
            else
            {
                // From another thread the change is queued with BeginInvoke and this method
                // returns before the row changes. The delegate type has to match
                // ShowTHCurrentInCurValuesPanelCall's (RowDefinition, bool) signature.
                rdef.Dispatcher.BeginInvoke
                (
                    new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow
                );
            }
        }

        /// <summary>
        /// Has to run on the row's UI thread, which the method above arranges.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow == true)
            {
                // A fixed height of 45 shows the row, and a height of 0 collapses it without
                // taking it out of the grid, so a later call can show it again.
                rdef.Height = new GridLength(45);
            }
            else
            {
                rdef.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Takes one reading per plotted series, ten values in all. It always queues the append on
        /// the plotter's Dispatcher, even when called on the UI thread, so the graph changes after
        /// this method returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9,
            double value10)
        {
            // The ten doubles go into the BeginInvoke argument array and have to stay in the same
            // order as UpdateRealtimeGraphCall's parameters.
            realtimePlotter.Dispatcher.BeginInvoke
            (
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8, value9, value10
            );
        }

        /// <summary>
        /// Runs on the plotter's UI thread. It first drops expired points from the front of all ten
        /// collections, then appends one point per active series, all stamped with the same dtNow
        /// so the series line up on the time axis.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // Captured once so every appended item gets an identical timestamp; the trimming loops
            // below read the clock again on each pass.
            DateTime dtNow = DateTime.Now;
            try
            {
                // Trims from the oldest end while items are older than the window, and an empty
                // collection skips the loop. RealtimeGraphWidth is multiplied by 60, so it is
                // taken as minutes: with a width of 5 the cutoff is 300 seconds, an item 301
                // seconds old is removed, and one 299 seconds old stops the loop. Stopping at the
                // first fresh item relies on items being appended in time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Same trim for the second series. Each collection is trimmed on its own, because
                // the optional series can hold fewer items than the first three.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col9.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col9[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }

                // The tenth series gets points only while bUseDefrost is set, so it may be empty
                // here; the Count check keeps index 0 from being read in that case.
                while (rtgraph_col10.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col10[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }

                // Skips the whole append when the newest point of the first series is not older
                // than dtNow, for example when two updates land with the same timestamp or the
                // clock moves back. Only the first series is checked, since series 1 to 3 always
                // get their points together.
                if ((rtgraph_col1.Count > 0) &&
                    (dtNow <= rtgraph_col1[rtgraph_col1.Count - 1].Date))
                    return;

                // The first three series get a point on every accepted update, whatever the
                // feature flags say.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dtNow, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dtNow, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = dtNow, Rate = value3 });

                // Series 4 and 5 follow bUseOA, 6 and 7 follow bUseEA, 8 and 9 follow bUseMA, and
                // 10 follows bUseDefrost. A disabled series gets no point for this timestamp but
                // is still trimmed above, so it empties once its last point ages out.
                if (bUseOA == true)
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dtNow, Rate = value4 });
                if (bUseOA == true)
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = dtNow, Rate = value5 });

                if (bUseEA == true)
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = dtNow, Rate = value6 });
                if (bUseEA == true)
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = dtNow, Rate = value7 });

                if (bUseMA == true)
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = dtNow, Rate = value8 });
                if (bUseMA == true)
                    rtgraph_col9.Add(new RealtimeGraphItem { Date = dtNow, Rate = value9 });

                if (bUseDefrost == true)
                    rtgraph_col10.Add(new RealtimeGraphItem { Date = dtNow, Rate = value10 });
            }
            catch (Exception ex)
            {
                // Any exception during trimming or appending is logged with its stack trace and
                // swallowed. The collections are then left as far as the work got, and nothing
                // propagates to the Dispatcher.
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always queues the style change on the border's Dispatcher, so it may be called from any
        /// thread and returns before the style changes.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke
            (
                new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState
            );
        }

        /// <summary>
        /// Has to run on the border's thread. The look for each state comes entirely from the two
        /// style fields: hvacOnStyle for true and hvacOffStyle for false.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState == true)
            {
                bd.Style = hvacOnStyle;
            }
            else
            {
                bd.Style = hvacOffStyle;
            }
        }

        /// <summary>
        /// Stops with an error box when no controller is attached, because recent_data is read
        /// right after.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                _ = MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes 252 as the target together with the current reading at recent_data[52], an
            // index 200 below the target, and 1 as the last argument.
            SetupChangePowerValue((ushort)252, (ushort)this.controller.recent_data[52], 1);
        }

        /// <summary>
        /// Same guard and same 252 and recent_data[52] pair as the power image, but routed to
        /// SetupChangeDefrostValue with 2 as the last argument.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                _ = MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue((ushort)252, (ushort)this.controller.recent_data[52], 2);
        }

        /// <summary>
        /// Most setup handlers here have one shape. A localized range message is built, then the
        /// base-class helper gets the title, the text box content, the unit, a target number, a
        /// factor, the message and the bounds. Handlers whose ranges have one decimal pass 10.0 as
        /// the factor, and whole-number ones pass 1.0.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is written out by hand and has to be kept in step with the -20.0 and
            // 80.0 bounds passed below, because the message does not read them.
            string strRangeMsg = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 267, 10.0, strRangeMsg, -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumid.Text, "%", 268, 10.0, strRangeMsg, 0.0, 100.0);
        }

        /// <summary>
        /// Unlike the fixed ranges, the CO2 bounds come from the controller's readings at
        /// recent_data[179] and [180], and the same two values fill the message. The accepted range
        /// therefore follows whatever the controller last reported.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), this.controller.recent_data[179], this.controller.recent_data[180]);
            this.SetupControllerValue("CO₂", this.txtSetupCO2.Text, "ppm", 373, 1.0, strRangeMsg, this.controller.recent_data[179], this.controller.recent_data[180]);
        }

        /// <summary>
        /// List settings pass the current reading instead of text: here recent_data[188] with
        /// target 388, again 200 apart. The ListValueItems map the stored numbers 0 and 1 to the
        /// unused and used labels.
        /// </summary>
        private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("used"));
            this.SetupControllerListValue(Res2Str("night_mode"), this.controller.recent_data[188], 388, false, listInfo);
        }

        private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("night_mode_temper"), this.txtNightSetupTemper.Text, "℃", 389, 10.0, strRangeMsg, -20.0, 80.0);
        }

        private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("night_mode_humi"), this.txtNightSetupHumid.Text, "%", 390, 10.0, strRangeMsg, 0.0, 100.0);
        }

        /// <summary>
        /// Start and stop hours accept 0 to 23 in whole steps. The unit is the localized hour text,
        /// the same one used in the range message.
        /// </summary>
        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            this.SetupControllerValue(Res2Str("night_mode_start_time"), this.txtNightSetupStartTime.Text, Res2Str("hour2"), 391, 1.0, strRangeMsg, 0.0, 23.0);
        }

        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            this.SetupControllerValue(Res2Str("night_mode_finish_time"), this.txtNightSetupStopTime.Text, Res2Str("hour2"), 392, 1.0, strRangeMsg, 0.0, 23.0);
        }

        /// <summary>
        /// Modes 0 to 2 map to the cooling, heating and constant-temperature labels, and the
        /// current value comes from recent_data[198]. The false argument matches the night-mode,
        /// defrost and lamp lists, while the step, shift, DO18 and air-blow lists pass true.
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("cooling_mode"));
            listInfo.Add(1, Res2Str("heating_mode"));
            listInfo.Add(2, Res2Str("constant_temp_mode"));
            this.SetupControllerListValue(Res2Str("fan_rate"), this.controller.recent_data[198], 398, false, listInfo);
        }

        /// <summary>
        /// The upper bound is the controller's reading at recent_data[200], so the minimum cannot
        /// be set above it. With a reading of 80 the message reads 0~80% and the accepted range is
        /// 0 to 80.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            int currMaxRange = this.controller.recent_data[200];
            string strRangeMsg = string.Format("{0} : 0~{1}%", Res2Str("range"), currMaxRange);
            this.SetupControllerValue(Res2Str("fan_rate_min_run"), this.txtFanPropSetupRunMin.Text, "%", 399, 1.0, strRangeMsg, 0.0, currMaxRange);
        }

        /// <summary>
        /// Mirror of the minimum handler: the lower bound is recent_data[199]. With a reading of 30
        /// the accepted range is 30 to 100.
        /// </summary>
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            int currMinRange = this.controller.recent_data[199];
            string strRangeMsg = string.Format("{0} : {1}~100%", Res2Str("range"), currMinRange);
            this.SetupControllerValue(Res2Str("fan_rate_max_run"), this.txtFanPropSetupRunMax.Text, "%", 400, 1.0, strRangeMsg, currMinRange, 100);
        }

        /// <summary>
        /// Night fan limits use fixed bounds of 0 to 100 and are not checked against each other,
        /// unlike the day pair above.
        /// </summary>
        private void btnFanPropSetupRunNightMin_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("night_fan_rate_min_run"), this.txtFanPropSetupRunNightMin.Text, "%", 405, 1.0, strRangeMsg, 0.0, 100.0);
        }

        private void btnFanPropSetupRunNightMax_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("night_fan_rate_max_run"), this.txtFanPropSetupRunNightMax.Text, "%", 406, 1.0, strRangeMsg, 0.0, 100.0);
        }

        /// <summary>
        /// The deviation settings pass 0.1 as their lowest bound rather than 0.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingDeviation.Text, "℃", 269, 10.0, strRangeMsg, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingDeviation.Text, "℃", 270, 10.0, strRangeMsg, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("humidifi_dev"), this.txtSetupHumidifyDeviation.Text, "%", 271, 10.0, strRangeMsg, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumidifyDeviation.Text, "%", 272, 10.0, strRangeMsg, 0.1, 9.9);
        }

        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~1000ppm", Res2Str("range"));
            this.SetupControllerValue(Res2Str("co2_dev"), this.txtSetupCO2Deviation.Text, "ppm", 374, 1.0, strRangeMsg, 0.0, 1000.0);
        }

        /// <summary>
        /// Damper targets do not follow the button order: OA is 353, RA 354, EA 355 and SA 356.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1.0, strRangeMsg, 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1.0, strRangeMsg, 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1.0, strRangeMsg, 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~100%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1.0, strRangeMsg, 0.0, 100.0);
        }

        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("fan"));
            listInfo.Add(1, Res2Str("heater"));
            listInfo.Add(2, Res2Str("fan_heater"));
            this.SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[195], 395, false, listInfo);
        }

        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("cycle"));
            listInfo.Add(2, Res2Str("comp_run_time"));
            listInfo.Add(3, Res2Str("temper"));
            this.SetupControllerListValue(Res2Str("defrosting"), this.controller.recent_data[201], 401, false, listInfo);
        }

        /// <summary>
        /// Uses the matched-value helper. Besides the range of 1 to 24 it passes 0.0, the localized
        /// unused text, and whether the reading at recent_data[185] is zero; target 385 is that
        /// index plus 200. The fourth flag is false for this defrost group and true for the delay
        /// and alarm settings further down.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 385, 1.0, strRangeMsg, 1.0, 24.0, false, 0.0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        /// <summary>
        /// Defrost time uses the plain helper, so it gets no zero or unused arguments, unlike the
        /// cycle and delay settings around it.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 386, 1.0, strRangeMsg, 1.0, 200.0);
        }

        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 396, 1.0, strRangeMsg, 1.0, 360.0, false, 0.0, Res2Str("unused"), controller.recent_data[196] == 0);
        }

        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 402, 1.0, strRangeMsg, 1.0, 360.0, false, 0.0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 403, 1.0, strRangeMsg, 1.0, 240.0, false, 0.0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        /// <summary>
        /// The start temperature allows -50.0 to 150.0 with the 10.0 factor, a wider range than the
        /// setpoint's -20.0 to 80.0.
        /// </summary>
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 407, 10.0, strRangeMsg, -50.0, 150.0);
        }

        private void btnLampControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("used"));
            this.SetupControllerListValue(Res2Str("lamp_control"), this.controller.recent_data[204], 404, false, listInfo);
        }

        /// <summary>
        /// Lamp cycle allows 0, while lamp on time starts at 1; both go up to 9999 minutes.
        /// </summary>
        private void btnLampCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue(Res2Str("lamp_cycle"), txtLampCycle.Text, Res2Str("minute"), 416, 1.0, strRangeMsg, 0.0, 9999.0);
        }

        private void btnLampOn_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue(Res2Str("lamp_on"), txtLampOn.Text, Res2Str("minute"), 417, 1.0, strRangeMsg, 1.0, 9999.0);
        }

        /// <summary>
        /// The delays at targets 256 to 261 and 266, and the alarm times at 302 to 306, all follow
        /// this pattern. Each passes true as the fourth flag and a zero check on the reading at the
        /// target minus 200, such as recent_data[56] here; apart from target 266 they use a range
        /// of 1 to 250 seconds.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        /// <summary>
        /// The only member of the zero-checked group with a decimal range and the 10.0 factor; its
        /// zero check reads recent_data[66].
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10.0, strRangeMsg, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        /// <summary>
        /// Step lists differ per function: cooling offers up to step3, heating up to step4 and
        /// humidifying up to step2. The stored numbers for the direct and inverse labels differ as
        /// a result: 4 and 5 here, 5 and 6 for heating, and 3 and 4 for humidifying.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("step1"));
            listInfo.Add(2, Res2Str("step2"));
            listInfo.Add(3, Res2Str("step3"));
            listInfo.Add(4, Res2Str("direct_prop"));
            listInfo.Add(5, Res2Str("inverse_prop"));
            this.SetupControllerListValue(Res2Str("cooling_step"), this.controller.recent_data[73], 273, true, listInfo);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("step1"));
            listInfo.Add(2, Res2Str("step2"));
            listInfo.Add(3, Res2Str("step3"));
            listInfo.Add(4, Res2Str("step4"));
            listInfo.Add(5, Res2Str("direct_prop"));
            listInfo.Add(6, Res2Str("inverse_prop"));
            this.SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[75], 275, true, listInfo);
        }

        /// <summary>
        /// Passes sender as the first argument where most handlers pass a localized title; the
        /// humid alternation and cooling-humid handlers do the same.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("step1"));
            listInfo.Add(2, Res2Str("step2"));
            listInfo.Add(3, Res2Str("direct_prop"));
            listInfo.Add(4, Res2Str("inverse_prop"));
            this.SetupControllerListValue(sender, this.controller.recent_data[76], 276, true, listInfo);
        }

        /// <summary>
        /// The alternation lists share two choices, 0 for sequential switching and 1 for integral
        /// shift. They read recent_data 147 to 149 and write targets 347 to 349.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("sequencial_switching"));
            listInfo.Add(1, Res2Str("integral_shift"));
            this.SetupControllerListValue(Res2Str("cooling_shift"), this.controller.recent_data[147], 347, true, listInfo);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("sequencial_switching"));
            listInfo.Add(1, Res2Str("integral_shift"));
            this.SetupControllerListValue(Res2Str("heating_shift"), this.controller.recent_data[148], 348, true, listInfo);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("sequencial_switching"));
            listInfo.Add(1, Res2Str("integral_shift"));
            this.SetupControllerListValue(sender, this.controller.recent_data[149], 349, true, listInfo);
        }

        /// <summary>
        /// This list is titled with the dehumi_type text and offers unused, cooling-defrost and
        /// heating-defrost. It reads recent_data[74] and writes 274, which sits between the cooling
        /// and heating step targets.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("cooling_defrost"));
            listInfo.Add(2, Res2Str("heating_defrost"));
            this.SetupControllerListValue(Res2Str("dehumi_type"), this.controller.recent_data[74], 274, true, listInfo);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("unused"));
            listInfo.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, this.controller.recent_data[77], 277, true, listInfo);
        }

        /// <summary>
        /// The DO18 title is a fixed string, not a resource lookup; 0 maps to the wl label and 1 to
        /// the dehumi label.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("wl"));
            listInfo.Add(1, Res2Str("dehumi"));
            this.SetupControllerListValue("DO18", this.controller.recent_data[145], 345, true, listInfo);
        }

        /// <summary>
        /// Air-blow operation is a two-choice list, 0 for manual and 1 for auto, reading
        /// recent_data[194] for target 394.
        /// </summary>
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listInfo = new ListValueItems();
            listInfo.Add(0, Res2Str("manual"));
            listInfo.Add(1, Res2Str("auto"));
            this.SetupControllerListValue(Res2Str("airblow_type"), this.controller.recent_data[194], 394, true, listInfo);
        }

        /// <summary>
        /// The alarm-time settings for SF, RF and the three compressors use consecutive targets 302
        /// to 306, with zero checks on recent_data 102 to 106.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMsg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1.0, strRangeMsg, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
    }
}
