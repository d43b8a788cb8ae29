/*
 * Drives the detail view for one controller. Helpers move UI changes onto the dispatcher thread. A
 * ten-series chart buffer is kept to a sliding time window and new points are appended to it. Each
 * setup button opens an edit dialog for one writable controller word. Handlers read live values
 * from controller.recent_data and pass a write address to shared setup methods, together with the
 * allowed range, unit and scale. In every handler that reads recent_data, a setting read at index
 * N is written to address N + 200, e.g. index 73 and address 273.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows;
using Facilities;
using XControls;
using XLanguage;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V150.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        /// <summary>
        /// Shows or hides a row of the current-values grid and can be called from any thread. When
        /// the caller is not on the row's dispatcher thread, the change is queued with BeginInvoke,
        /// so it may take effect after this method returns.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Runs on the UI thread. A height of 45 shows the row, and 0 collapses it while leaving it
        /// in the grid.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Queues one sample of all ten series onto the plotter's dispatcher without waiting, even
        /// when already on the UI thread. Samples are therefore processed in the order they were
        /// queued, and the caller never blocks on the UI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10 });
        }

        /// <summary>
        /// Keeps each series inside a sliding time window, then appends one point per enabled
        /// series. The timestamp is taken once at the start, so every series added in one call
        /// shares the same Date.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            DateTime time = DateTime.Now;
            try
            {
                // Drops points from the front while they are older than the window, which is
                // measured in minutes. Example: with RealtimeGraphWidth 10 the limit is 600 s, so
                // a point 601 s old is removed, and the loop stops at the first point 600 s old or
                // newer. This relies on points being appended in time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Each series is trimmed by its own loop, because series whose flag is off receive
                // no new points and can hold fewer items than series 1.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // Series 4 to 10 are trimmed whatever their bUse flags say. A series whose flag is
                // off therefore empties out once its last points fall out of the window.
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col9.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col9[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col10.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col10[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }

                // Only series 1 is checked. If its newest point is not older than the current
                // time, for example two calls within one clock tick or a clock set back, the
                // sample is dropped for every series. This keeps timestamps strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (time <= item.Date)
                        return;
                }

                // Series 1 to 3 are always recorded; the rest depend on which optional parts the
                // view has enabled.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = time, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = time, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = time, Rate = value3 });
                // bUseOA gates series 4 and 5, bUseEA gates 6 and 7, bUseMA gates 8 and 9, and
                // bUseDefrost gates series 10.
                if (bUseOA) rtgraph_col4.Add(new RealtimeGraphItem() { Date = time, Rate = value4 });
                if (bUseOA) rtgraph_col5.Add(new RealtimeGraphItem() { Date = time, Rate = value5 });
                if (bUseEA) rtgraph_col6.Add(new RealtimeGraphItem() { Date = time, Rate = value6 });
                if (bUseEA) rtgraph_col7.Add(new RealtimeGraphItem() { Date = time, Rate = value7 });
                if (bUseMA) rtgraph_col8.Add(new RealtimeGraphItem() { Date = time, Rate = value8 });
                if (bUseMA) rtgraph_col9.Add(new RealtimeGraphItem() { Date = time, Rate = value9 });
                if (bUseDefrost) rtgraph_col10.Add(new RealtimeGraphItem() { Date = time, Rate = value10 });
            }
            catch (Exception err)
            {
                // Any failure while trimming or appending is logged with its stack trace and the
                // sample is lost. Nothing is rethrown to the dispatcher.
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Switches a status border between the on and off styles. The change is always queued
        /// through BeginInvoke on the border's dispatcher, so this can be called from a background
        /// thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        /// <summary>
        /// Replaces the border's whole style: true selects hvacOnStyle, false selects hvacOffStyle.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Sends the power command to address 252, passing the current word recent_data[52] and 1.
        /// Forced defrost below uses the same word and address with 2, so both commands go through
        /// one control word.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no live data to read, so a stop message is shown and
            // nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
        }

        /// <summary>
        /// Uses the same null guard and the same address 252 and current word as the power handler,
        /// but passes 2 instead of 1.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }

        /// <summary>
        /// Sets the day temperature setpoint at address 267. The scale of 10 matches the
        /// one-decimal range of -20.0 to 80.0 ℃. The dialog starts from the text currently shown in
        /// txtSetupTemper rather than from recent_data.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10, strMessage, -20, 80);
        }

        /// <summary>
        /// Sets the humidity setpoint at 268, also with scale 10 and limits of 0 to 100.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10, strMessage, 0, 100);
        }

        /// <summary>
        /// The CO₂ setpoint limits are not fixed. The minimum and maximum come from
        /// recent_data[179] and [180] at click time, and the same two values feed both the message
        /// and the bounds, so these always agree. The value is written at address 373 with scale 1.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), controller.recent_data[179], controller.recent_data[180]);
            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1, strMessage, controller.recent_data[179], controller.recent_data[180]);
        }

        /// <summary>
        /// Lamp mode list: 0 unused, 1 manual, 2 auto. The live value recent_data[204] is passed as
        /// the current one, and the choice is written to 404.
        /// </summary>
        private void btnSetupLamp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("manual"));
            items.Add(2, Res2Str("auto"));
            SetupControllerListValue("LAMP", controller.recent_data[204], 404, false, items);
        }

        /// <summary>
        /// Night mode on or off, read from index 188 and written to address 388.
        /// </summary>
        private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("night_mode"), controller.recent_data[188], 388, false, items);
        }

        /// <summary>
        /// The night setpoints at 389 and 390 use the same limits and scale 10 as the day setpoints
        /// at 267 and 268.
        /// </summary>
        private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("night_mode_temper"), txtNightSetupTemper.Text, "℃", 389, 10, strMessage, -20, 80);
        }

        private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_mode_humi"), txtNightSetupHumid.Text, "%", 390, 10, strMessage, 0, 100);
        }

        /// <summary>
        /// Night start and finish are whole hours with scale 1 and a range of 0 to 23, at addresses
        /// 391 and 392. The unit label comes from the hour2 resource.
        /// </summary>
        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            SetupControllerValue(Res2Str("night_mode_start_time"), txtNightSetupStartTime.Text, Res2Str("hour2"), 391, 1, strMessage, 0, 23);
        }

        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            SetupControllerValue(Res2Str("night_mode_finish_time"), txtNightSetupStopTime.Text, Res2Str("hour2"), 392, 1, strMessage, 0, 23);
        }

        /// <summary>
        /// Fan rate mode list with three choices, read from index 198 and written to address 398.
        /// The labels are resource keys, so the displayed text depends on the loaded language.
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("constant_temp_mode"));
            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[198], 398, false, items);
        }

        /// <summary>
        /// The minimum fan run rate at 399 is capped by the current maximum read from
        /// recent_data[200], which is the word the max handler writes to 400. Example: if the
        /// maximum is 80, the allowed range becomes 0 to 80%.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[200];
            string strMessage = string.Format("{0} : 0~{1}%", Res2Str("range"), maxValue);
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 399, 1, strMessage, 0, maxValue);
        }

        /// <summary>
        /// The maximum at 400 is bounded below by the current minimum at recent_data[199]. While
        /// both are edited here, the minimum cannot be set above the maximum; e.g. a minimum of 30
        /// gives a range of 30 to 100%.
        /// </summary>
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[199];
            string strMessage = string.Format("{0} : {1}~100%", Res2Str("range"), minValue);
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 400, 1, strMessage, minValue, 100);
        }

        /// <summary>
        /// The night fan rates at 405 and 406 have fixed limits of 0 to 100%, with no coupling
        /// between minimum and maximum.
        /// </summary>
        private void btnFanPropSetupRunNightMin_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_fan_rate_min_run"), txtFanPropSetupRunNightMin.Text, "%", 405, 1, strMessage, 0, 100);
        }

        private void btnFanPropSetupRunNightMax_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_fan_rate_max_run"), txtFanPropSetupRunNightMax.Text, "%", 406, 1, strMessage, 0, 100);
        }

        /// <summary>
        /// The deviations at 269 to 272 are in tenths (scale 10): cooling and heating allow 0.1 to
        /// 5.0 ℃, humidify and dehumidify allow 0.1 to 9.9%.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10, strMessage, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10, strMessage, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10, strMessage, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10, strMessage, 0.1, 9.9);
        }

        /// <summary>
        /// CO₂ deviation is in whole ppm at 374, from 0 to 1000. Unlike the CO₂ setpoint, its
        /// limits are fixed.
        /// </summary>
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~1000ppm", Res2Str("range"));
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1, strMessage, 0, 1000);
        }

        /// <summary>
        /// Damper openings are whole percent from 0 to 100. The addresses are 353 OA, 354 RA, 355
        /// EA and 356 SA, so the order of the handlers differs from the address order.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1, strMessage, 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1, strMessage, 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1, strMessage, 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1, strMessage, 0, 100);
        }

        /// <summary>
        /// Defrost type list with three choices, written to 395. The next handler, at 401, selects
        /// what triggers defrosting.
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("fan"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("fan_heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[195], 395, false, items);
        }

        /// <summary>
        /// Defrost trigger list from 0 to 3: unused, cycle, compressor run time, temperature.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));
            items.Add(3, Res2Str("temper"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[201], 401, false, items);
        }

        /// <summary>
        /// Defrost cycle of 1 to 24 hours at 385. SetupControllerValue_SingleMatchedValue is also
        /// given 0 with the unused label as a single extra value. The last argument reports whether
        /// recent_data[185] currently equals 0. Every defrost setting in this group passes false
        /// for the flag, while the delay and alarm settings pass true.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 385, 1, strMessage, 1, 24, false, 0, Res2Str("unused"), (controller.recent_data[185] == 0));
        }

        /// <summary>
        /// Defrost time has no unused option; it must be 1 to 200 minutes at 386.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 386, 1, strMessage, 1, 200);
        }

        /// <summary>
        /// Air-blow delay after defrost, 1 to 360 s at 396, with 0 as the unused value.
        /// recent_data[196] == 0 reports whether the delay is currently at 0.
        /// </summary>
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 396, 1, strMessage, 1, 360, false, 0, Res2Str("unused"), (controller.recent_data[196] == 0));
        }

        /// <summary>
        /// Same pattern for the cooling delay after defrost at 402, matched against
        /// recent_data[202].
        /// </summary>
        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 402, 1, strMessage, 1, 360, false, 0, Res2Str("unused"), (controller.recent_data[202] == 0));
        }

        /// <summary>
        /// High-temperature alarm delay after defrost, 1 to 240 minutes at 403, with 0 as the
        /// unused value.
        /// </summary>
        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 403, 1, strMessage, 1, 240, false, 0, Res2Str("unused"), (controller.recent_data[203] == 0));
        }

        /// <summary>
        /// Defrost start temperature at 407 in tenths, from -50.0 to 150.0 ℃. It has no unused
        /// option and starts from the text box value.
        /// </summary>
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 407, 10, strMessage, -50, 150);
        }

        /// <summary>
        /// Outage recovery delay at 256, 1 to 250 s or 0 for unused, matched against
        /// recent_data[56]. The delay handlers that follow repeat this for addresses 257 to 261
        /// with indexes 57 to 61.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[59] == 0));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[60] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[61] == 0));
        }

        /// <summary>
        /// The only single-matched setting here with scale 10: 0.1 to 30.0 ℃ at 266, or 0 for
        /// unused, matched against recent_data[66].
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10, strMessage, 0.1, 30, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        /// <summary>
        /// Cooling step list from 0 to 5, where 4 and 5 are the direct and inverse proportional
        /// choices. It is written to 273 with the true flag, as are the other step, shift and
        /// output lists that follow, except the lamp, night, fan and defrost lists above.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("direct_prop"));
            items.Add(5, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, items);
        }

        /// <summary>
        /// Heating adds a fourth step, so its proportional choices move to 5 and 6. The same
        /// meaning therefore has a different number than in the cooling list.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, items);
        }

        /// <summary>
        /// Humidify has two steps, so its proportional choices are 3 and 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[76], 276, true, items);
        }

        /// <summary>
        /// Cooling, heating and humidify alternation at 347 to 349 share the same two choices: 0
        /// sequential switching and 1 integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[149], 349, true, items);
        }

        /// <summary>
        /// Writes the value read from recent_data[74] to address 274, offering three choices: 0
        /// unused and two defrost-based types.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, items);
        }

        /// <summary>
        /// On or off choice, read from index 77 and written to address 277.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[77], 277, true, items);
        }

        /// <summary>
        /// Chooses between the two labelled functions for output DO18, 0 or 1, written to 345.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            SetupControllerListValue("DO18", controller.recent_data[145], 345, true, items);
        }

        /// <summary>
        /// Air-blow operation, 0 manual or 1 auto, at 394. Unlike the lamp, night, fan and defrost
        /// lists at 388 to 404, it passes true.
        /// </summary>
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[194], 394, true, items);
        }

        /// <summary>
        /// The SF and RF alarm times at 302 and 303 allow 1 to 250 s, or 0 for unused.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        /// <summary>
        /// The compressor 1 alarm time at 304 allows up to 600 s, while compressors 2 and 3 at 305
        /// and 306 stop at 250 s.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1, strMessage, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[104] == 0));
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1, strMessage, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        /// <summary>
        /// Lamp alarm time at 307, 1 to 600 s or 0 for unused, matched against recent_data[107].
        /// </summary>
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strMessage = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1, strMessage, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }
    }
}
