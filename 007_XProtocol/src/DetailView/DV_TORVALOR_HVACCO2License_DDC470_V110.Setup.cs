/*
 * Code-behind for one controller detail view. It moves UI updates onto the dispatcher thread:
 * collapsing or showing a grid row, recoloring an HVAC state border, and feeding ten time-stamped
 * graph series that are trimmed to a rolling window. Most of the file is click handlers that open
 * setup dialogs to write one controller register each. In every register/value pairing shown, the
 * handler reads the current value from controller.recent_data at the register number minus 200,
 * for example register 282 with recent_data[82]. The handlers pass a scale of 10 alongside
 * one-decimal ranges and 1 alongside whole-number ranges.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Drawing.Imaging;

using Util;
using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        /// <summary>
        /// Works from any thread. On the row's own dispatcher thread the height changes at once.
        /// Otherwise the change is queued with BeginInvoke, so the caller returns before the row
        /// actually resizes.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
            {
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            }
            else
            {
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
            }
        }

        /// <summary>
        /// Must run on the row's dispatcher thread. A height of 45 shows the row and 0 collapses
        /// it, so the panel's content stays in the tree but takes no space.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues the update, even when already on the plotter's thread, so the call never
        /// blocks the caller. Because the timestamp is taken inside UpdateRealtimeGraphCall, a
        /// sample is dated when the dispatcher runs it, not when this method is called.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6,
            double value7, double value8, double value9, double value10)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10 });
        }

        /// <summary>
        /// Runs on the plotter's dispatcher thread. It first drops expired points from the front of
        /// every series, then appends one point per active series, all sharing the same timestamp.
        /// Any exception is logged and swallowed, so a failed update leaves the graph as it was and
        /// does not reach the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6,
            double value7, double value8, double value9, double value10)
        {
            DateTime now = DateTime.Now;

            try
            {
                // Each series is appended in time order, so expired points sit at the front.
                // Removing from index 0 until the first point inside the window is found is
                // enough. RealtimeGraphWidth is in minutes: with a width of 5, the cutoff is 300
                // s, so a point 301 s old is removed and one 299 s old stops the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col1[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Series 2 to 10 are trimmed the same way and independently, so each series keeps
                // only its own points inside the window, even those that are not appended this
                // round.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col2[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col3[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col4[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col5[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col6[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col7[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col8[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col9.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col9[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col10.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col10[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }

                // Series 1 is appended on every accepted update, so its last point carries the
                // latest timestamp written. If the clock has not moved past it, the whole sample
                // is skipped. This keeps timestamps strictly increasing and avoids duplicate
                // points when two updates land within the clock's resolution. Trimming above still
                // takes effect.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= temp.Date)
                        return;
                }

                // Series 1 to 3 are always recorded. Series 4 to 10 are recorded only while their
                // monitoring or defrost flag is set, in pairs per monitoring channel. A series
                // whose flag is off stops growing and empties out as its old points expire.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                if (bMonitoring1Use) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if (bMonitoring1Use) rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                if (bMonitoring2Use) rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                if (bMonitoring2Use) rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                if (bMonitoring3Use) rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                if (bMonitoring3Use) rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
                if (bUseDefrost) rtgraph_col10.Add(new RealtimeGraphItem() { Date = now, Rate = value10 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V110::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Always marshals through BeginInvoke, so the style switch happens after this method
        /// returns, on the border's thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }
        /// <summary>
        /// hvacOnStyle and hvacOffStyle are assigned as a whole Style, replacing any style the
        /// border had before.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// This handler checks for a missing controller and shows a localized error before anything
        /// else. It then sends register 252 together with its current value from recent_data[52],
        /// cast to ushort, and an action argument of 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
        }

        /// <summary>
        /// Uses the same register 252 and the same current value as the power toggle. Only the
        /// final argument differs (2 instead of 1), so both buttons act through one shared
        /// register.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric limits are kept in step by hand. Changing one without
            // the other would show a range the dialog does not enforce.
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10, range, -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10, range, 0.0, 100);
        }

        /// <summary>
        /// The CO2 limits are not fixed. They come from recent_data[180] and [181] at click time,
        /// so the allowed range follows what the controller last reported. The set value goes to
        /// register 373 with scale 1.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), controller.recent_data[180], controller.recent_data[181]);
            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1, range, controller.recent_data[180], controller.recent_data[181]);
        }

        /// <summary>
        /// The list keys 0 to 2 are the raw values written to register 282, and the dialog's
        /// current selection comes from recent_data[82].
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_mode"));
            list.Add(1, Res2Str("heating_mode"));
            list.Add(2, Res2Str("constant_temp_mode"));

            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[82], 282, false, list);
        }

        /// <summary>
        /// The minimum fan rate's upper bound is the current maximum, from recent_data[84]
        /// (register 284). This keeps min ≤ max: if the maximum is 80, the minimum accepts 0 to 80.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            int max = controller.recent_data[84];
            string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), 0, max);
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 283, 1, range, 0, max);
        }

        /// <summary>
        /// Mirrors the minimum handler. The lower bound is the current minimum from
        /// recent_data[83], so with a minimum of 30 the maximum accepts 30 to 100.
        /// </summary>
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            int min = controller.recent_data[83];
            string range = string.Format("{0} : {1}~{2}%", Res2Str("range"), min, 100);
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 284, 1, range, min, 100);
        }

        /// <summary>
        /// The cooling and heating deviations, registers 269 and 270, share the 0.1 to 5.0 ℃ range
        /// and scale 10.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10, range, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10, range, 0.1, 5.0);
        }

        /// <summary>
        /// The humidify and dehumidify deviations, registers 271 and 272, allow up to 9.9 % with
        /// one decimal, so they also pass scale 10.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10, range, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Unlike the other deviations, the CO2 deviation is whole ppm and passes scale 1, at
        /// register 374.
        /// </summary>
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~300ppm", Res2Str("range"));
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1, range, 0, 300);
        }

        /// <summary>
        /// The four damper registers are 353 OA, 354 RA, 355 EA and 356 SA. The handlers are not in
        /// register order, so match each handler by its register number, not by its position.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1, range, 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1, range, 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1, range, 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1, range, 0, 100);
        }

        /// <summary>
        /// The defrost type keys 0 to 2 go to register 279, and the current selection comes from
        /// recent_data[79].
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("fan"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("fan_heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[79], 279, false, list);
        }

        /// <summary>
        /// The four defrost trigger options map to raw values 0 to 3 at register 285, where 0 is
        /// labeled unused.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cycle"));
            list.Add(2, Res2Str("comp_run_time"));
            list.Add(3, Res2Str("temper"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[85], 285, false, list);
        }

        /// <summary>
        /// The valid range is 1 to 24 hours, with 0 offered separately under the "unused" label.
        /// The last argument is true when the controller currently reports 0 at recent_data[98],
        /// the current value of register 298. This call passes false where the general delay
        /// handlers below pass true.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"),
                298, 1, range, 1, 24, false, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 299, 1, range, 1, 200);
        }

        /// <summary>
        /// The same 0-means-unused pattern applies at register 280 (recent_data[80]), with a 1 to
        /// 360 s range.
        /// </summary>
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"),
                280, 1, range, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        /// <summary>
        /// The same pattern applies at register 286 (recent_data[86]). It shares the 1 to 360 s
        /// range with the air-blow delay above.
        /// </summary>
        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"),
                286, 1, range, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            // The alarm delay is stored at register 287, and its unused check reads
            // recent_data[87].
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"),
                287, 1, range, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        /// <summary>
        /// The widest temperature range in this view, -50.0 to 150.0 ℃. It uses scale 10 like the
        /// other one-decimal temperatures.
        /// </summary>
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 291, 10, range, -50.0, 150.0);
        }

        /// <summary>
        /// The lamp control on/off flag is written as 0 or 1 to register 288.
        /// </summary>
        private void btnLampControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lamp_control"), controller.recent_data[88], 288, false, list);
        }

        /// <summary>
        /// The lamp cycle accepts 0, while the lamp-on time below starts at 1, so only the cycle
        /// can be set to zero through this dialog.
        /// </summary>
        private void btnLampCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("lamp_cycle"), txtLampCycle.Text, Res2Str("sec"), 289, 1, range, 0, 9999);
        }

        private void btnLampOn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("lamp_on"), txtLampOn.Text, Res2Str("sec"), 290, 1, range, 1, 9999);
        }

        /// <summary>
        /// Registers 256 to 261 are all 1 to 250 s delays, with 0 offered as "unused". Each reads
        /// its current value from recent_data[56] to [61], and each passes true where the defrost
        /// delay handlers pass false.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"),
                256, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                257, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                258, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                259, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"),
                260, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                261, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        /// <summary>
        /// This handler combines a one-decimal range (scale 10, 0.1 to 30.0 ℃) with the 0-as-unused
        /// choice, at register 266 with recent_data[66].
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃",
                266, 10, range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        /// <summary>
        /// The cooling step options run from 0 to 5. The heating step list below adds step4, which
        /// shifts direct and inverse proportional to 5 and 6. The same raw value therefore means
        /// different things in registers 273 and 275.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("direct_prop"));
            list.Add(5, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, list);
        }

        /// <summary>
        /// This list has no 0 entry, so only 1 or 2 can be chosen. It passes the sender instead of
        /// a title string to SetupControllerListValue.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[76], 276, true, list);
        }

        /// <summary>
        /// The cooling, heating and humidify alternation lists use the same two options, written as
        /// 0 or 1 to registers 347, 348 and 349.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, list);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, list);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, list);
        }

        /// <summary>
        /// The dehumidify type goes to register 274. Its list has three options, with 0 as unused.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, true, list);
        }

        /// <summary>
        /// DO18 output selection is written to register 345, and its current value comes from
        /// recent_data[145].
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[145], 345, true, list);
        }

        /// <summary>
        /// Air-blow operation is manual (0) or auto (1), at register 278.
        /// </summary>
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[78], 278, true, list);
        }

        /// <summary>
        /// The alarm times occupy registers 302 to 311, read from recent_data[102] to [111]. Each
        /// uses a 1 to 250 s range with 0 shown as unused.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"),
                302, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"),
                303, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"),
                304, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"),
                305, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"),
                306, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Register 307 uses the lamp2_alarm_time label, although its text box and handler name say
        /// lamp.
        /// </summary>
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"),
                307, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"),
                308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"),
                309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"),
                310, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        /// <summary>
        /// The last alarm register in this run, 311, uses the same range and unused handling as the
        /// others in the 302 to 311 block.
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"),
                311, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }
    }
}
