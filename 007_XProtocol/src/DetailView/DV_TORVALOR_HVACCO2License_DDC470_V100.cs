/*
 * Code-behind for a WPF detail view of a controller, with two jobs. First, it moves display
 * updates onto the UI dispatcher: showing or collapsing a grid row, styling an on/off border, and
 * feeding ten time-windowed graph series. Second, it turns button clicks into setup dialogs that
 * write a controller register at a fixed address. Each dialog gets the current value from
 * controller.recent_data, which for nearly every handler is indexed at the register address minus
 * 200 (address 282 is read from recent_data[82]). The controller, the rtgraph_col1..rtgraph_col10
 * lists and the bUseOA, bUseEA, bUseMA and bUseDefrost flags are shared between the graph update
 * and the rest of the view.
 */
using MVVMBase.Command;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_TORVALOR_HVACCO2License_DDC470_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
	{

        /// <summary>
        /// Delegate signature used to re-enter ShowTHCurrentInCurValuesPanelCall through the row's
        /// Dispatcher when called from another thread.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Runs the height change at once when the caller owns the row's thread. Otherwise it
        /// queues the change with BeginInvoke, so the caller does not wait for the UI thread.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }
        /// <summary>
        /// Shows or hides a row by its height alone: 45 device-independent pixels when shown, 0 to
        /// collapse it while keeping it in the grid's row list.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Ten-argument delegate matching UpdateRealtimeGraphCall, one argument per graph series,
        /// so the values can travel through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
        /// <summary>
        /// Always queues the update with BeginInvoke, even when already on the plotter's thread, so
        /// the series change only after this call has returned.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }
        /// <summary>
        /// Runs on the UI thread. It first drops each series' oldest points that fall outside the
        /// time window, then appends one point per enabled series. All appended points share one
        /// timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10)
        {
            // Captured once so every series gets the same time, and so the duplicate-time check
            // further down compares against this single value.
            DateTime value_time = DateTime.Now;

            try
            {
                // Trims series 1 from the front. This relies on points being appended in time
                // order, so the loop stops at the first point still inside the window. With
                // RealtimeGraphWidth = 10 the window is 600 seconds: a point 601 s old is removed,
                // and one 599 s old ends the loop. An empty list also ends the loop.
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                // Same front trim for series 2. Each series is trimmed on its own because optional
                // series can hold different numbers of points.
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col3.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
						break;
                }
                // Series 4 and 5 are trimmed even when bUseOA is false. When nothing new is
                // appended, their old points age out until the lists are empty.
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col4.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col5.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col6.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
						break;
                }
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col7.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                // Series 8 and 9 belong to the bUseMA pair. They are trimmed here whatever the
                // flag's current value.
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col8.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col9.Count > 0)
                    {
                        item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col9.RemoveAt(0);
                        }
                        else
							break;
                    }
                    else
                        break;
                }
                // Series 10 is the defrost series. It is trimmed like the others and appended only
                // when bUseDefrost is set.
                while (true)
                {
                    RealtimeGraphItem item;

                    if (rtgraph_col10.Count > 0)
                    {
                        item = rtgraph_col10[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col10.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only series 1 guards against a repeated or older timestamp. If its last point is
                // at or after value_time, the whole update is skipped, so no series gets a point.
                // For example, two updates queued within the same clock tick add a single point.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (value_time <= item.Date)
                        return;
                }

                // Series 1 to 3 are appended on every accepted update, whatever the flags say.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = value_time, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = value_time, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = value_time, Rate = value3 });
                // Series 4 and 5 are appended only while bUseOA is set. They hold value4 and
                // value5.
                if (bUseOA)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = value_time, Rate = value4 });
                if (bUseOA)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = value_time, Rate = value5 });
                // Series 6 and 7 follow bUseEA, in the same way as the OA pair.
                if (bUseEA)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = value_time, Rate = value6 });
                if (bUseEA)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = value_time, Rate = value7 });
                // Series 8 and 9 follow bUseMA.
                if (bUseMA)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = value_time, Rate = value8 });
                if (bUseMA)
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = value_time, Rate = value9 });
                // Series 10, holding value10, follows bUseDefrost.
                if (bUseDefrost)
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = value_time, Rate = value10 });

            }
            catch (Exception ex)
            {
                // An exception is logged with its stack trace and not rethrown, so one failed
                // update does not stop later queued graph updates.
                Util.Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Delegate used to marshal SetHVACStateCall onto the border's dispatcher.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queued asynchronously, like the graph update, so the style change happens after
        /// the caller returns.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        /// <summary>
        /// Applies the style on the UI thread.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Chooses between the two shared styles. hvacOnStyle is used for true and hvacOffStyle
            // for false.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

		#region 상태창 우상단 컨트롤 버튼
		/// <summary>
		/// Power toggle. It is the only path in this group that checks for a missing controller
		/// before reading recent_data; with no controller it shows an error and sends nothing.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Writes register 252 and passes the current value from recent_data[52], cast to
            // ushort, along with 1 as the last argument.
            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
		}

        /// <summary>
        /// Forced-defrost button. It shows the same missing-controller error as the power button.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same register 252 and the same current value as the power button. Only the
            // last argument differs: 2 instead of 1.
            SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }
		#endregion

		#region 설정 버튼
		/// <summary>
		/// Set-temperature dialog. The range text shown to the user and the numeric bounds passed
		/// next are written separately, so both must be changed together.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // Register 267, scale 10, bounds -20 to 80. The scale argument is 10 for the
            // one-decimal ranges in this view and 1 for the whole-number ones.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10, range, -20, 80);
        }

		private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10, range, 0, 100);
        }

		/// <summary>
		/// CO₂ set point, written to register 373 with scale 1.
		/// </summary>
		private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
		{
            // The allowed range is not fixed. It comes from recent_data[180] and recent_data[181],
            // so it follows whatever bounds the controller last reported. The same two values are
            // passed again as the numeric min and max.
            string range = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), controller.recent_data[180], controller.recent_data[181]);
            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1, range
                , controller.recent_data[180], controller.recent_data[181]);
        }

        /// <summary>
        /// Fan mode list. Each item pairs the raw value written to the register with its localized
        /// label.
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
		{
			var lvi = new SetupWindows.ListValueItems();
			lvi.Add(0, Res2Str("cooling_mode"));
			lvi.Add(1, Res2Str("heating_mode"));
            lvi.Add(2, Res2Str("constant_temp_mode"));

            // Current value from recent_data[82], written to register 282.
            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[82], 282, false, lvi);
        }

        /// <summary>
        /// Minimum run rate for the fan. Its upper bound is the current maximum-run setting, so the
        /// minimum cannot be set above the maximum.
        /// </summary>
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[84] is the value behind register 284, the register written by the
            // maximum-run button. With a stored maximum of 80, this dialog allows 0 to 80.
            int maxValue = controller.recent_data[84];

            string range = string.Format("{0} : 0~{1}%", Res2Str("range"), maxValue);
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 283, 1, range, 0, maxValue);
        }

        /// <summary>
        /// Maximum run rate, which mirrors the minimum button.
        /// </summary>
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is the current minimum from recent_data[83] (register 283). With a
            // stored minimum of 20, this dialog allows 20 to 100.
            int minValue = controller.recent_data[83];

            string range = string.Format("{0} : {1}~100%", Res2Str("range"), minValue);
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 284, 1, range, minValue, 100);
        }

        /// <summary>
        /// Cooling deviation, 0.1 to 5.0 degrees at scale 10, written to register 269.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10, range, 0.1, 5);
        }

		/// <summary>
		/// Heating deviation has the same range and scale as cooling and is written to register
		/// 270.
		/// </summary>
		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10, range, 0.1, 5);
        }

		/// <summary>
		/// Humidify deviation, 0.1 to 9.9 percent at scale 10, written to register 271.
		/// </summary>
		private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10, range, 0.1, 9.9);
        }

		/// <summary>
		/// Dehumidify deviation has the same bounds and is written to register 272.
		/// </summary>
		private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10, range, 0.1, 9.9);
        }

		/// <summary>
		/// CO₂ deviation is a whole-number ppm value at scale 1, 0 to 300, written to register 374.
		/// </summary>
		private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 0~300ppm", Res2Str("range"));
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1, range, 0, 300);
        }

        /// <summary>
        /// The damper registers are OA 353, RA 354, EA 355 and SA 356. The buttons below are not in
        /// address order, so check the address, not the position, when editing them.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1, range, 0, 100);
        }

        /// <summary>
        /// EA damper, register 355.
        /// </summary>
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1, range, 0, 100);
        }

        /// <summary>
        /// RA damper, register 354.
        /// </summary>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1, range, 0, 100);
        }

        /// <summary>
        /// SA damper, register 356.
        /// </summary>
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1, range, 0, 100);
        }

        #region 제상
        /// <summary>
        /// Defrost method list. It offers values 0 to 2, read from recent_data[79] and written to
        /// register 279.
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("fan"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("fan_heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[79], 279, false, lvi);
        }

        /// <summary>
        /// Defrost trigger list. Value 0 is the unused choice, and values 1 to 3 select the other
        /// options shown.
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cycle"));
            lvi.Add(2, Res2Str("comp_run_time"));
            lvi.Add(3, Res2Str("temper"));

            // Current value from recent_data[85], written to register 285.
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[85], 285, false, lvi);
        }

        /// <summary>
        /// Defrost cycle of 1 to 24 hours. The single-matched variant adds one extra value, 0,
        /// labeled as unused, that lies outside the numeric range.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // The last argument is true when the stored value at recent_data[98] (register 298) is
            // 0. The flag before the 0 is false here and in the other defrost delays, and true in
            // the stop and alarm groups.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 298, 1, range, 1, 24, false, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }
		/// <summary>
		/// Defrost duration of 1 to 200 minutes. It uses the plain range dialog, so it offers no
		/// unused value.
		/// </summary>
		private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
		{
            string range = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 299, 1, range, 1, 200);
        }

        /// <summary>
        /// Air-blow delay after defrost, 1 to 360 seconds, with 0 as unused. The current value is
        /// read from recent_data[80] and written to register 280.
        /// </summary>
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 280, 1, range, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        /// <summary>
        /// Cooling delay after defrost, with the same range as the air-blow delay. It is written to
        /// register 286, and its unused state is read from recent_data[86].
        /// </summary>
        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 286, 1, range, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        /// <summary>
        /// High-temperature alarm delay after defrost, 1 to 240 minutes, with 0 as unused.
        /// </summary>
        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            // The "unused" check reads recent_data[87], the value at address 287.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 287, 1, range, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        /// <summary>
        /// Defrost start temperature, -50.0 to 150.0 degrees at scale 10, written to register 291.
        /// </summary>
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 291, 10, range, -50, 150);
        }
        #endregion

        #region 램프
        /// <summary>
        /// Lamp control on/off list. It is read from recent_data[88] and written to register 288.
        /// </summary>
        private void btnLampControl_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lamp_control"), controller.recent_data[88], 288, false, lvi);
        }

        /// <summary>
        /// Lamp cycle allows 0 to 9999 seconds. The lamp-on time below starts at 1 instead.
        /// </summary>
        private void btnLampCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("lamp_cycle"), txtLampCycle.Text, Res2Str("sec"), 289, 1, range, 0, 9999);
        }

        /// <summary>
        /// Lamp on time, 1 to 9999 seconds, written to register 290.
        /// </summary>
        private void btnLampOn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("lamp_on"), txtLampOn.Text, Res2Str("sec"), 290, 1, range, 1, 9999);
        }
        #endregion

        #region 정지
        /// <summary>
        /// Outage-recovery delay of 1 to 250 seconds, with 0 as unused. The stop-group handlers use
        /// registers 256 to 261 and read recent_data[56] to [61] for the unused check.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// Stop delay, register 257. Its unused state is read from recent_data[57].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        /// <summary>
        /// Cooling delay, register 258.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Heating delay, register 259.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        /// <summary>
        /// Humidify delay, register 260.
        /// </summary>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        /// <summary>
        /// Pump-down delay, register 261.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }


        /// <summary>
        /// Dehumidify stop temperature. It is the only single-matched setting here with scale 10,
        /// so its range runs 0.1 to 30.0 degrees, with 0 as unused.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // Written to register 266. The unused state comes from recent_data[66].
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }
        #endregion

        #region PID
        /// <summary>
        /// Cooling stage list. Values 0 to 5 run from unused through three steps and then the two
        /// proportional modes. This group passes true where the other list dialogs in this view
        /// pass false.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("direct_prop"));
            lvi.Add(5, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, lvi);
        }
        /// <summary>
        /// The heating list has a fourth step, so its proportional modes sit at 5 and 6 rather than
        /// 4 and 5. The raw values are not shared between the cooling and heating lists.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("step4"));
            lvi.Add(5, Res2Str("direct_prop"));
            lvi.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, lvi);
        }

        /// <summary>
        /// The humidify list has only two steps, so its proportional modes are 4 and 5.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("direct_prop"));
            lvi.Add(4, Res2Str("inverse_prop"));

            // Passes the clicked control as the title argument instead of a localized string,
            // unlike most other list handlers.
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, lvi);
        }

        /// <summary>
        /// Cooling stage switching, either sequential or integral shift. It is read from
        /// recent_data[147] and written to register 347.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, lvi);
        }

        /// <summary>
        /// Heating stage switching, register 348, with the same two choices.
        /// </summary>
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, lvi);
        }

        /// <summary>
        /// Humidify stage switching, register 349. Like the humidify step handler, it passes sender
        /// as the title.
        /// </summary>
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, lvi);
        }

        /// <summary>
        /// Dehumidify method list. It is read from recent_data[74] and written to register 274.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cooling_defrost"));
            lvi.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, lvi);
        }

        /// <summary>
        /// Cooling-with-humidify on/off, register 277. It also passes sender as the title.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, true, lvi);
        }

        /// <summary>
        /// Selects what the DO18 output drives. The title is the literal "DO18" rather than a
        /// resource string. It is read from recent_data[145] and written to register 345.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("wl"));
            lvi.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[145], 345, true, lvi);
        }
        #endregion

        #region 공기청정
        /// <summary>
        /// Air-blow operation mode, manual or auto. It is read from recent_data[78] and written to
        /// register 278.
        /// </summary>
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            var lvi = new SetupWindows.ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[78], 278, true, lvi);
        }
        #endregion

        #region 경고
        /// <summary>
        /// Supply-fan alarm time. All alarm handlers share the 1 to 250 second range with 0 as
        /// unused. They write registers 302 to 311 and check recent_data[102] to [111].
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        /// <summary>
        /// Return-fan alarm time, register 303.
        /// </summary>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// First compressor alarm time, register 304.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// Second compressor alarm time, register 305.
        /// </summary>
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// Third compressor alarm time, register 306.
        /// </summary>
        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Lamp alarm time, register 307. Its title resource is lamp2_alarm_time.
        /// </summary>
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Heating alarm time, register 308.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Humidify alarm time, register 309.
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Water-leak alarm time, register 310.
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        /// <summary>
        /// DP alarm time, register 311, the last address in the alarm block.
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }
        #endregion
        #endregion
    }
}
