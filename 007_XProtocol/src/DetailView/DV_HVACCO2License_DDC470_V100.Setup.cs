/*
 * Keeps a controller detail view in step with live data and lets the user edit the controller's
 * settings. Updates from other threads reach the UI through the controls' Dispatchers: a
 * current-values row is shown or collapsed, ten realtime graph series are trimmed to a time window
 * and extended, and a border switches between on and off styles. Each click handler builds a range
 * label and bounds, or a code-to-label list, and passes them to SetupControllerValue,
 * SetupControllerValue_SingleMatchedValue or SetupControllerListValue with a write address.
 * Current values and some bounds come from controller.recent_data, so they reflect the last data
 * received.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using HVACControlLibrary;
using Util;
using XControls;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        /// <summary>
        /// Safe to call from any thread: on the row's own thread it resizes at once, otherwise the
        /// resize is queued with BeginInvoke and happens after this method returns.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row and a height of 0 collapses it without removing it from
            // the grid, so showing it again only needs the height restored.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues the update with BeginInvoke, even when called on the UI thread, so the
        /// graph collections are only touched on the plotter's thread and the new points appear
        /// after this call returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5,
            double value6, double value7, double value8, double value9, double value10)
        {
            Dispatcher dis = realtimePlotter.Dispatcher;
            dis.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4,
                            value5, value6, value7, value8, value9, value10);
        }
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5,
            double value6, double value7, double value8, double value9, double value10)
        {
            // One timestamp is taken for the whole update, so the points added to all ten series
            // line up on the time axis.
            DateTime now = DateTime.Now;

            // Any exception is logged and swallowed, so one bad update leaves the graph as it was
            // and does not stop later updates.
            try
            {
                RealtimeGraphItem item;

                // Drops points from the front of each series while they are older than
                // RealtimeGraphWidth minutes. The loop stops at the first newer point, which
                // relies on each series being in time order. Example: with a width of 5, the limit
                // is 300 s, so a point 301 s old is removed and a point 299 s old stops the loop.
                while (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Each series is trimmed separately, including series that are no longer appended
                // to because their flag is off, so they drain as their points age out.
                while (rtgraph_col2.Count > 0)
                {
                    item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col9.Count > 0)
                {
                    item = rtgraph_col9[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col10.Count > 0)
                {
                    item = rtgraph_col10[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }

                // Skips the whole update when the newest point of series 1 is not older than now,
                // for example when two updates land on the same clock tick or the clock moved
                // back. Only series 1 is checked because it gains a point on every accepted
                // update.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                    {
                        return;
                    }
                }

                // Series 1 to 3 always get a point, while series 4 to 10 only get one when their
                // flag is set. Because of this, the series can hold different numbers of points.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                // bUseOA covers series 4 and 5, bUseEA series 6 and 7, bUseMA series 8 and 9, and
                // bUseDefrost series 10.
                if (bUseOA)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if (bUseOA)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                if (bUseEA)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                if (bUseEA)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                if (bUseMA)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                if (bUseMA)
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
                if (bUseDefrost)
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = now, Rate = value10 });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Always queued to the border's Dispatcher, so the style change is asynchronous whatever
        /// thread calls this.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Only swaps between the two shared style fields; the border keeps nothing else about
            // the state.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #region <summary Click Events>
        /// <summary>
        /// Only this handler and the forced-defrost one check for a missing controller before
        /// reading recent_data. In the handlers here, the write address is the recent_data index
        /// read plus 200 (index 52 with address 252).
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
        }
        /// <summary>
        /// Uses the same address 252 and the same current value as the power handler and differs
        /// only in the last argument, 2 instead of 1.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }

        /// <summary>
        /// The range text and the numeric bounds are written separately, so a change to one must be
        /// copied to the other. One-decimal ranges are passed with 10.0 and integer ranges with 1.0
        /// throughout this file.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : -20.0~80.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10.0, szRange, -20.0f, 80.0f);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.0~100.0{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10.0, szRange, 0, 100.0f);
        }
        /// <summary>
        /// The CO2 range text and bounds are read from recent_data[179] and [180] at click time, so
        /// the allowed range follows the last received data.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : {1}~{2}{3}", Res2Str("range"), controller.recent_data[179], controller.recent_data[180], "ppm");
            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1.0, szRange, (double)controller.recent_data[179], (double)controller.recent_data[180]);
        }
        /// <summary>
        /// Each list maps a stored code to a localized label; the current value is passed so the
        /// matching entry can be shown.
        /// </summary>
        private void btnSetupLamp_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("manual"));
            list.Add((UInt16)0x02, Res2Str("auto"));

            // This group of list handlers passes false as the fourth argument, while the step,
            // alternation and air-blow handlers further down pass true.
            SetupControllerListValue("LAMP", controller.recent_data[204], 404, false, list);
        }
        private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("used"));

            SetupControllerListValue(Res2Str("night_mode"), controller.recent_data[188], 388, false, list);
        }
        private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : -20.0~80.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(Res2Str("night_mode_temper"), txtNightSetupTemper.Text, "℃", 389, 10.0, szRange, -20.0f, 80.0f);
        }
        private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.0~100.0{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("night_mode_humi"), txtNightSetupHumid.Text, "%", 390, 10.0, szRange, 0, 100.0f);
        }
        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            SetupControllerValue(Res2Str("night_mode_start_time"), txtNightSetupStartTime.Text, Res2Str("hour2"), 391, 1.0, szRange, 0, 23.0f);
        }
        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            SetupControllerValue(Res2Str("night_mode_finish_time"), txtNightSetupStopTime.Text, Res2Str("hour2"), 392, 1.0, szRange, 0, 23.0f);
        }

        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("cooling_mode"));
            list.Add((UInt16)0x01, Res2Str("heating_mode"));
            list.Add((UInt16)0x02, Res2Str("constant_temp_mode"));

            SetupControllerListValue(Res2Str("fan_rate"), (ushort)controller.recent_data[198], 398, false, list);
        }
        /// <summary>
        /// The minimum run rate is capped by the current maximum in recent_data[200], and the
        /// maximum below is floored by the current minimum in recent_data[199]. Example: with a
        /// minimum of 30 and a maximum of 80, the minimum may be set to 0~80 and the maximum to
        /// 30~100.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            int nFanSpeedMax = controller.recent_data[200];

            string szRange = string.Format("{0} : 0~{1}{2}", Res2Str("range"), nFanSpeedMax, "%");
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 399, 1.0, szRange, 0, nFanSpeedMax);
        }
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            int nFanSpeedMin = controller.recent_data[199];

            string szRange = string.Format("{0} : {1}~100{2}", Res2Str("range"), nFanSpeedMin, "%");
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 400, 1.0, szRange, nFanSpeedMin, 100);
        }
        /// <summary>
        /// The night rates have fixed 0~100 bounds and are not limited by each other.
        /// </summary>
        private void btnFanPropSetupRunNightMin_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("night_fan_rate_min_run"), txtFanPropSetupRunNightMin.Text, "%", 405, 1.0, szRange, 0, 100);
        }
        private void btnFanPropSetupRunNightMax_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("night_fan_rate_max_run"), txtFanPropSetupRunNightMax.Text, "%", 406, 1.0, szRange, 0, 100);
        }

        /// <summary>
        /// The deviation settings are one-decimal values starting at 0.1, so a deviation of 0 is
        /// not accepted here.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~5.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10.0, szRange, 0.1, 5.0);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~5.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10.0, szRange, 0.1, 5.0);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~9.9{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10.0, szRange, 0.1, 9.9);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~9.9{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10.0, szRange, 0.1, 9.9);
        }
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~1000{1}", Res2Str("range"), "ppm");
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1.0, szRange, 0, 1000);
        }
        /// <summary>
        /// The damper addresses run OA 353, RA 354, EA 355 and SA 356, which is a different order
        /// from these handlers.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1.0, szRange, 0, 100);
        }
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1.0, szRange, 0, 100);
        }
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1.0, szRange, 0, 100);
        }
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0~100{1}", Res2Str("range"), "%");
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1.0, szRange, 0, 100);
        }

        /// <summary>
        /// The stored code for the defrost type is read from recent_data[195] and written to
        /// address 395.
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("fan"));
            list.Add((UInt16)0x01, Res2Str("heater"));
            list.Add((UInt16)0x02, Res2Str("fan_heater"));

            SetupControllerListValue(Res2Str("defrost_type"), (ushort)controller.recent_data[195], 395, false, list);
        }
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("cycle"));
            list.Add((UInt16)0x02, Res2Str("comp_run_time"));
            list.Add((UInt16)0x03, Res2Str("temper"));

            SetupControllerListValue(Res2Str("defrosting"), (ushort)controller.recent_data[201], 401, false, list);
        }
        /// <summary>
        /// Besides the usual arguments, passes a separate value 0.0 with the "unused" label and
        /// whether recent_data[185] is currently 0. The 1~24 range itself does not include 0. The
        /// defrost handlers pass false for the boolean before 0.0, and the delay and alarm handlers
        /// further down pass true.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 385, 1.0, szRange, 1, 24,
                                                            false, 0.0, Res2Str("unused"), controller.recent_data[185] == 0);
        }
        /// <summary>
        /// Defrost time uses the plain value setup, so no separate "unused" value of 0 is offered
        /// for it.
        /// </summary>
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 386, 1.0, szRange, 1, 200);
        }
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 396, 1.0, szRange, 1, 360,
                                                            false, 0.0, Res2Str("unused"), controller.recent_data[196] == 0);
        }
        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 402, 1.0, szRange, 1, 360,
                                                            false, 0.0, Res2Str("unused"), controller.recent_data[202] == 0);
        }
        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 403, 1.0, szRange, 1, 240,
                                                            false, 0.0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        /// <summary>
        /// The range text shows one decimal place and the scale is 10.0, while the bounds are
        /// passed as the whole numbers -50 and 150.
        /// </summary>
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : -50.0~150.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 407, 10.0, szRange, -50, 150);
        }

        /// <summary>
        /// The delay handlers from here on share the 1~250 s range. Each pairs address 2xx with
        /// recent_data[xx] to tell whether the delay is currently 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[57] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[59] == 0);
        }
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[60] == 0);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[61] == 0);
        }
        /// <summary>
        /// A one-decimal value (scale 10.0) that still offers 0.0 as "unused". Its range starts at
        /// 0.1, so 0 is only reachable through that separate value.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 0.1~30.0{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10.0, szRange, 0.1, 30,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        /// <summary>
        /// The codes depend on each list: direct_prop is 4 here, 5 for heating (which adds step4)
        /// and 3 for humidity, so the same label does not mean the same code across these settings.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("step1"));
            list.Add((UInt16)0x02, Res2Str("step2"));
            list.Add((UInt16)0x03, Res2Str("step3"));
            list.Add((UInt16)0x04, Res2Str("direct_prop"));
            list.Add((UInt16)0x05, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), (ushort)controller.recent_data[73], 273, true, list);
        }
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("step1"));
            list.Add((UInt16)0x02, Res2Str("step2"));
            list.Add((UInt16)0x03, Res2Str("step3"));
            list.Add((UInt16)0x04, Res2Str("step4"));
            list.Add((UInt16)0x05, Res2Str("direct_prop"));
            list.Add((UInt16)0x06, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), (ushort)controller.recent_data[75], 275, true, list);
        }
        /// <summary>
        /// Passes the clicked sender instead of a title string, so a SetupControllerListValue
        /// overload that takes the sender object is used.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("step1"));
            list.Add((UInt16)0x02, Res2Str("step2"));
            list.Add((UInt16)0x03, Res2Str("direct_prop"));
            list.Add((UInt16)0x04, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, (ushort)controller.recent_data[76], 276, true, list);
        }
        /// <summary>
        /// The cooling, heating and humidity alternation settings share the same two-code list and
        /// are written to 347, 348 and 349.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("sequencial_switching"));
            list.Add((UInt16)0x01, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), (ushort)controller.recent_data[147], 347, true, list);
        }
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("sequencial_switching"));
            list.Add((UInt16)0x01, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), (ushort)controller.recent_data[148], 348, true, list);
        }
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("sequencial_switching"));
            list.Add((UInt16)0x01, Res2Str("integral_shift"));

            SetupControllerListValue(sender, (ushort)controller.recent_data[149], 349, true, list);
        }
        /// <summary>
        /// Despite the handler name, this edits the setting labelled dehumi_type, read from index
        /// 74 and written to 274, with its own three-code list.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("cooling_defrost"));
            list.Add((UInt16)0x02, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), (ushort)controller.recent_data[74], 274, true, list);
        }
        /// <summary>
        /// Like the humidity handlers, passes the sender instead of a title text.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("unused"));
            list.Add((UInt16)0x01, Res2Str("used"));

            SetupControllerListValue(sender, (ushort)controller.recent_data[77], 277, true, list);
        }
        /// <summary>
        /// The title "DO18" is a literal rather than a resource string, so it is not translated.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("wl"));
            list.Add((UInt16)0x01, Res2Str("dehumi"));

            SetupControllerListValue("DO18", (ushort)controller.recent_data[145], 345, true, list);
        }
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add((UInt16)0x00, Res2Str("manual"));
            list.Add((UInt16)0x01, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), (ushort)controller.recent_data[194], 394, true, list);
        }

        /// <summary>
        /// The alarm time settings use addresses 302~307 with current values from
        /// recent_data[102]~[107], in the same order as these handlers.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[105] == 0);
        }
        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1.0, szRange, 1, 250,
                                                            true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        #endregion
    }
}
