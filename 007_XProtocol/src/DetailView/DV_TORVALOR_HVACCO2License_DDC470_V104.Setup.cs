/*
 * Holds the UI-thread helpers and the setup click handlers for one controller's detail view. The
 * helpers queue row-height, border-style and graph updates onto the WPF dispatcher. The graph
 * update drops points older than the configured window from ten series, then appends one
 * timestamped point per enabled series. Each setup handler builds a range caption and passes a
 * title, the current text or value, a register number, a factor and limits to the shared
 * SetupControllerValue, SetupControllerListValue or SetupControllerValue_SingleMatchedValue
 * dialogs. In every handler here, the register written is 200 above the recent_data index it
 * reads, such as register 298 with recent_data[98].
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using XControls;
using Facilities;
using Util;

using XProtocol.SetupWindows;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_TORVALOR_HVACCO2License_DDC470_V104.xaml
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
    {
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // A RowDefinition may only be changed on its own dispatcher thread. If we are on that
            // thread the height is set at once; otherwise the change is queued with BeginInvoke,
            // and this method returns before the height has changed.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else 
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // Showing gives the row a fixed 45-pixel height, and hiding sets it to 0 so the row
            // collapses without being removed from the grid.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        //RealtimeGraph
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // The update is always queued, even when the caller is already on the plotter's
            // thread. The points are therefore appended some time after this call returns, in the
            // order the calls were made.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }

        /// <summary>
        /// Each series holds points in time order, oldest at index 0. This method is the only code
        /// here that trims and appends to the ten rtgraph_col lists, and it runs on the plotter's
        /// dispatcher thread.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            RealtimeGraphItem rtgItem;

            // Taken once so that every series appended in this call gets the same timestamp. The
            // trimming loops below read the clock afresh on each check.
            DateTime now = DateTime.Now;

            try
            {
                // Points are removed from the front while they are older than RealtimeGraphWidth
                // minutes. For example, a width of 5 keeps the last 300 seconds. Each loop stops
                // at the first point still inside the window, so this relies on the lists staying
                // in time order.
                while (rtgraph_col1.Count > 0 && (DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col1.RemoveAt(0);

                while (rtgraph_col2.Count > 0 && (DateTime.Now - rtgraph_col2[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col2.RemoveAt(0);

                while (rtgraph_col3.Count > 0 && (DateTime.Now - rtgraph_col3[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col3.RemoveAt(0);

                while (rtgraph_col4.Count > 0 && (DateTime.Now - rtgraph_col4[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col4.RemoveAt(0);

                while (rtgraph_col5.Count > 0 && (DateTime.Now - rtgraph_col5[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col5.RemoveAt(0);

                while (rtgraph_col6.Count > 0 && (DateTime.Now - rtgraph_col6[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col6.RemoveAt(0);

                while (rtgraph_col7.Count > 0 && (DateTime.Now - rtgraph_col7[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col7.RemoveAt(0);
                
                while (rtgraph_col8.Count > 0 && (DateTime.Now - rtgraph_col8[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col8.RemoveAt(0);

                while (rtgraph_col9.Count > 0 && (DateTime.Now - rtgraph_col9[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col9.RemoveAt(0);

                while (rtgraph_col10.Count > 0 && (DateTime.Now - rtgraph_col10[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    rtgraph_col10.RemoveAt(0);

                // Only series 1 is checked for a stale timestamp. It is always appended below, so
                // its last point stands for the time of the last update.
                if (rtgraph_col1.Count > 0)
                {
                    rtgItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // If two queued updates get the same or an earlier clock reading, the whole
                    // update is dropped for all ten series. This keeps timestamps strictly
                    // increasing and avoids duplicate points.
                    if (now <= rtgItem.Date)
                        return;
                }

                // Series 1 to 3 are always appended. Series 4 to 10 are appended in pairs only
                // while the matching bUseOA, bUseEA or bUseMA flag is set, and series 10 only
                // while bUseDefrost is set. Disabled series therefore just age out through the
                // trimming above.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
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
                // Any exception during trimming or appending is logged and swallowed, so one bad
                // update does not stop later graph updates.
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        //HVAC State
        private void SetHVACState(Border bd, bool bHVACState)
        {
            // Always queued on the border's dispatcher, so this is safe to call from a worker
            // thread; the style changes later.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Only two shared styles are used, hvacOnStyle and hvacOffStyle, so the look of the
            // state indicator lives in those styles.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #region Setup Fan
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there are no recent values to build the command from, so an
            // error box is shown and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error")
                  , MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Register 252 is written using its current value from recent_data[52], cast to
            // ushort. The last argument is 1 here and 2 in the forced-defrost handler, so the two
            // handlers act on the same register and differ only in that argument.
            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error")
                  , MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register and current value as the power toggle, passed to
            // SetupChangeDefrostValue with 2 as the last argument.
            SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The caption is fixed text and matches the -20.0 and 80.0 limits passed below. If one
            // changes, the other must change with it.
            string szRange = Res2Str("range") + " : -20.0~80.0℃";

            // The 10.0 factor is used throughout with ranges that have one decimal place, and 1.0
            // with whole-number ranges.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10.0, szRange, -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0.0~100.0%";

            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10.0, szRange, 0.0, 100.0);
        }

        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            // Both the caption and the limits come from the controller's current recent_data[180]
            // and recent_data[181]. For example, values 400 and 2000 give "400~2000ppm", and the
            // dialog is bounded by those same numbers.
            string szRange = Res2Str("range") + " : " + controller.recent_data[180].ToString() + "~" + controller.recent_data[181].ToString() + "ppm";

            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1.0, szRange, controller.recent_data[180], controller.recent_data[181]);
        }

        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0 to 2 are the values stored in register 282, and each label is the
            // localized text shown for it. The current value is taken from recent_data[82].
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("cooling_mode"));
            lvi.Add(1, Res2Str("heating_mode"));
            lvi.Add(2, Res2Str("constant_temp_mode"));

            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[82], 282, false, lvi);
        }

        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            // The minimum run rate is capped by the current maximum run rate in recent_data[84],
            // which is the value the max-run handler writes to register 284. For example, a max of
            // 80 gives "0~80%", so min can never be set above max.
            int max_value = controller.recent_data[84];
            string szRange = Res2Str("range") + " : 0~" + max_value.ToString() + "%";

            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 283, 1.0, szRange, 0.0, max_value);
        }

        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors the min-run handler: the lower limit is the current minimum from
            // recent_data[83], written by register 283. For example, a min of 20 gives "20~100%".
            int min_value = controller.recent_data[83];
            string szRange = Res2Str("range") + " : " + min_value.ToString() + "~100%";

            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 284, 1.0, szRange, min_value, 100.0);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviation limits 0.1 to 5.0 exclude zero, and the caption text repeats them.
            string szRange = Res2Str("range") + " : 0.1~5.0℃";

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10.0, szRange, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0.1~5.0℃";

            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10.0, szRange, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The humidity deviations share the range 0.1 to 9.9 percent, and the temperature
            // deviations share 0.1 to 5.0.
            string szRange = Res2Str("range") + " : 0.1~9.9%";

            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10.0, szRange, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0.1~9.9%";

            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10.0, szRange, 0.1, 9.9);
        }

        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            // This is the one deviation in whole ppm with factor 1, and zero is allowed here,
            // unlike the temperature and humidity deviations.
            string szRange = Res2Str("range") + " : 0~300ppm";

            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1, szRange, 0, 300);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0~100%";

            // The damper registers do not follow the button order: OA is 353, RA 354, EA 355 and
            // SA 356.
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1.0, szRange, 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0~100%";

            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1.0, szRange, 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0~100%";

            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1.0, szRange, 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 0~100%";

            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1.0, szRange, 0.0, 100.0);
        }

        #endregion

        #region Setup Defrost

        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // The labels for keys 0 to 2 go to register 279, and the current selection comes from
            // recent_data[79].
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("fan"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("fan_heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[79], 279, false, lvi);
        }

        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 is the "unused" choice, and keys 1 to 3 pick what triggers a defrost. The
            // result is written to register 285.
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cycle"));
            lvi.Add(2, Res2Str("comp_run_time"));
            lvi.Add(3, Res2Str("temper"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[85], 285, false, lvi);
        }


        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            // The accepted range is 1 to 24 hours. The "matched value" variant also offers the
            // single value 0.0, labelled "unused", outside that range.
            string szRange = Res2Str("range") + " : 1~24" + Res2Str("hours");

            // The last argument is true when recent_data[98] is 0, that is, when the controller
            // currently holds the "unused" value. The boolean after the limits is false throughout
            // the defrost section and true in the power and alarm sections.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 298, 1.0, szRange, 1.0, 24.0, false, 0.0, Res2Str("unused"), (controller.recent_data[98] == 0));
        }

        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~200" + Res2Str("minute");

            // Defrost time has no "unused" option, so the plain dialog is used with a 1 to 200
            // minute range.
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 299, 1.0, szRange, 1.0, 200.0);
        }

        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // The 1 to 360 second delay also accepts 0 as "unused", and the current state is read
            // from recent_data[80].
            string szRange = Res2Str("range") + " : 1~360" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 280, 1.0, szRange, 1.0, 360.0, false, 0.0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as the air-blow delay, but for register 286 and recent_data[86].
            string szRange = Res2Str("range") + " : 1~360" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 286, 1.0, szRange, 1.0, 360.0, false, 0.0, Res2Str("unused"), (controller.recent_data[86] == 0));
        }

        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~240" + Res2Str("minute");

            // Register 287 is written, and its "unused" state is read from recent_data[87].
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 287, 1.0, szRange, 1.0, 240.0, false, 0.0, Res2Str("unused"), (controller.recent_data[87] == 0));
        }

        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // This is the widest temperature range here, -50.0 to 150.0, using the same
            // one-decimal factor as the other temperatures.
            string szRange = Res2Str("range") + " : -50.0~150.0℃";

            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 291, 10.0, szRange, -50.0, 150.0);
        }
        #endregion

        #region Setup Lamp
        private void btnLampControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            // Lamp control is a simple two-choice list, 0 for unused and 1 for used, written to
            // register 288.
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lamp_control"), controller.recent_data[88], 288, false, lvi);
        }

        private void btnLampCycle_Click(object sender, RoutedEventArgs e)
        {
            // The lamp cycle accepts 0, while lamp-on time starts at 1. Neither uses the "unused"
            // option.
            string szRange = Res2Str("range") + " : 0~9999" + Res2Str("sec");

            SetupControllerValue(Res2Str("lamp_cycle"), txtLampCycle.Text, Res2Str("sec"), 289, 1.0, szRange, 0.0, 9999.0);
        }

        private void btnLampOn_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~9999" + Res2Str("sec");

            SetupControllerValue(Res2Str("lamp_on"), txtLampOn.Text, Res2Str("sec"), 290, 1.0, szRange, 1.0, 9999.0);
        }

        #endregion

        #region Setup Power
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // All power-section delays share the range 1 to 250 seconds, with 0 offered as
            // "unused". They pass true as the boolean after the limits.
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            // Register 256 pairs with recent_data[56]; the dialog is told whether that current
            // value is the "unused" 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[59] == 0));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            // The humidify delay follows the same pattern with register 260 and recent_data[60].
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[60] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1.0, szRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[61] == 0));
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // This is the only "matched value" setting with a one-decimal range. A special 0.0
            // sits just below the 0.1 minimum and means "unused".
            string szRange = Res2Str("range") + " : 0.1~30.0℃";

            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10.0, szRange, 0.1, 30.0, true, 0.0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }
        #endregion

        #region Setup Run

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 5 cover unused, three fixed steps and two proportional modes. The heating
            // list adds a fourth step and shifts the proportional keys to 5 and 6, so the key
            // numbers are not shared between these lists.
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("direct_prop"));
            lvi.Add(5, Res2Str("inverse_prop"));

            // The run-section list dialogs pass true as the fourth argument, while the fan,
            // defrost and lamp lists pass false.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, lvi);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("step4"));
            lvi.Add(5, Res2Str("direct_prop"));
            lvi.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, lvi);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidify list has only two steps, so its proportional modes use keys 3 and 4.
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("direct_prop"));
            lvi.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[76], 276, true, lvi);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            // Cooling, heating and humidify alternation use the same two choices, written to
            // registers 347, 348 and 349 from recent_data[147], [148] and [149].
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, lvi);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, lvi);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, lvi);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            // The "dehumi_type" list is stored in register 274 with keys 0 to 2. It is read from
            // recent_data[74], not from the alternation block near 147.
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cooling_defrost"));
            lvi.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, lvi);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, true, lvi);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            // The title is the literal output name "DO18" rather than a resource string, so it is
            // not localized.
            lvi.Add(0, Res2Str("wl"));
            lvi.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[145], 345, true, lvi);
        }

        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            // Key 0 is manual and key 1 is auto for the air-blow mode in register 278.
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[78], 278, true, lvi);
        }
        #endregion
        #region Setup Alarm
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Each alarm-time handler uses the same 1 to 250 second range with 0 as "unused". They
            // differ only in title, text box and register, from 302 to 311, paired with
            // recent_data[102] to [111]. The limits are written as integer literals here.
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[104] == 0));
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            // This is the only handler in this block with "lamp2_alarm_time" as its title. It
            // writes register 307 and checks recent_data[107].
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[108] == 0));
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[109] == 0));
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            // The water-leak alarm time uses register 310. Its "unused" state is read from
            // recent_data[110].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[110] == 0));
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = Res2Str("range") + " : 1~250" + Res2Str("sec");

            // This is the last alarm setting. It writes register 311 and reads its "unused" state
            // from recent_data[111].
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, szRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[111] == 0));
        }

        #endregion

      
    }
}
