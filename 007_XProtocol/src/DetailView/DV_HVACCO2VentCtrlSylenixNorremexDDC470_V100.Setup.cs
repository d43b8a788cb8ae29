/*
 * Marshals panel, graph and status updates onto the dispatcher thread and turns clicks into
 * setting writes for the connected controller. Graph calls are queued to the plotter's dispatcher,
 * which trims each of ten series to a rolling time window and appends one timestamped sample per
 * enabled series. Setup handlers read current values from controller.recent_data, build a
 * localized range label, and hand a register address, bounds and a factor to shared setup helpers.
 * Where a recent_data entry is the setting's own current value, the register written is that index
 * plus 200, for example 204 and 404 for the lamp. The power and forced-defrost images both write
 * register 252, starting from recent_data[52].
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
	public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
	{
		#region management show and hide panel
		/// <summary>
		/// Collapses or restores a grid row from any thread. On the row's own dispatcher thread the
		/// height is set at once; otherwise the change is queued with BeginInvoke, applies later,
		/// and the caller does not wait for it.
		/// </summary>
		private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
		{
			if (rdef.CheckAccess() == true)
				ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
			else
				rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
		}

		/// <summary>
		/// A height of 45 shows the row and 0 hides it without removing the row definition, so the
		/// same row can be shown again later by the same call.
		/// </summary>
		private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
		{
			if (bShow == true)
				rdef.Height = new GridLength(45.0f);
			else
				rdef.Height = new GridLength(0.0f);
		}
		#endregion

		#region management realtime graph
		/// <summary>
		/// Always posts to the plotter's dispatcher, even when already on that thread, so the
		/// samples are added after the caller returns. Values are positional: value1 goes to series
		/// 1, value10 to series 10.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, 
			double value6, double value7, double value8, double value9, double value10)
		{
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
				new object[] { value1, value2, value3, value4, value5, 
					value6, value7, value8, value9, value10 });
		}

		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5,
										double value6, double value7, double value8, double value9, double value10)
		{
			// One timestamp is taken up front and shared by every series appended below, so all
			// points from a single call line up on the time axis.
			DateTime curDate = DateTime.Now;

			try
			{
				#region remove old items
				// for col 1
				while(rtgraph_col1.Count > 0)
				{
					// Each series is trimmed from the front and stops at the first point still
					// inside the window, which relies on points being in ascending time order.
					// RealtimeGraphWidth is multiplied by 60 to compare with seconds: with a width
					// of 10 the limit is 600 s, so a point 601 s old is removed and one 599 s old
					// ends the loop.
					if ((DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				// for col 2
				while (rtgraph_col2.Count > 0)
				{
					// Series 2 to 10 are trimmed the same way, each on its own, so one series
					// being shorter than another does not affect the others.
					if ((DateTime.Now - rtgraph_col2[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col2.RemoveAt(0);
					else
						break;
				}

				// for col 3
				while (rtgraph_col3.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col3[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col3.RemoveAt(0);
					else
						break;
				}

				// for col 4
				while (rtgraph_col4.Count > 0)
				{
					// Series 4 to 10 only gain points while their flag is set below, so a group
					// that is switched off stops growing and drains here once its last point ages
					// past the window.
					if ((DateTime.Now - rtgraph_col4[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col4.RemoveAt(0);
					else
						break;
				}

				// for col 5
				while (rtgraph_col5.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col5[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col5.RemoveAt(0);
					else
						break;
				}

				// for col 6
				while (rtgraph_col6.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col6[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col6.RemoveAt(0);
					else
						break;
				}

				// for col 7
				while (rtgraph_col7.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col7[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col7.RemoveAt(0);
					else
						break;
				}

				// for col 8
				while (rtgraph_col8.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col8[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col8.RemoveAt(0);
					else
						break;
				}

				// for col 9
				while (rtgraph_col9.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col9[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col9.RemoveAt(0);
					else
						break;
				}

				// for col 10
				while (rtgraph_col10.Count > 0)
				{
					if ((DateTime.Now - rtgraph_col10[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col10.RemoveAt(0);
					else
						break;
				}
				#endregion

				// Only series 1 is checked. If the clock has not moved past its newest point (same
				// tick, or the clock set back), the whole sample is dropped for all ten series.
				// This keeps series 1 in ascending order as the trim loops need; the other series
				// only gain points in the same pass with the same timestamp.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
					if (curDate <= last.Date)
						return;
				}

				// Series 1 to 3 are appended unconditionally on every accepted sample.
				rtgraph_col1.Add(new RealtimeGraphItem() { Date = curDate, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = curDate, Rate = value2 });
				rtgraph_col3.Add(new RealtimeGraphItem() { Date = curDate, Rate = value3 });
				// Series 4 and 5 follow bUseOA, 6 and 7 follow bUseEA, 8 and 9 follow bUseMA, and
				// series 10 alone follows bUseDefrost; values for a disabled group are discarded.
				if(bUseOA == true )
				rtgraph_col4.Add(new RealtimeGraphItem() { Date = curDate, Rate = value4 });
				if (bUseOA == true)
					rtgraph_col5.Add(new RealtimeGraphItem() { Date = curDate, Rate = value5 });
				if (bUseEA == true)
					rtgraph_col6.Add(new RealtimeGraphItem() { Date = curDate, Rate = value6 });
				if (bUseEA == true)
					rtgraph_col7.Add(new RealtimeGraphItem() { Date = curDate, Rate = value7 });
				if (bUseMA == true)
					rtgraph_col8.Add(new RealtimeGraphItem() { Date = curDate, Rate = value8 });
				if (bUseMA == true)
					rtgraph_col9.Add(new RealtimeGraphItem() { Date = curDate, Rate = value9 });
				if (bUseDefrost == true)
					rtgraph_col10.Add(new RealtimeGraphItem() { Date = curDate, Rate = value10 });
			}
			catch (Exception e)
			{
				// Any exception in the trim or append steps is logged with its stack trace and the
				// rest of that sample is skipped; nothing is rethrown to the dispatcher.
				Util.Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
			}
		}
		#endregion

		#region management HVAC status
		/// <summary> managemnet HVAC status</summary>
		private void SetHVACState(Border bd, bool bHVACState)
		{
            // Unlike the row helper, this always queues the style change on the border's
            // dispatcher, so when called on the UI thread it takes effect after the caller
            // returns.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
		}

        /// <summary>
        /// Only Style is assigned, so any property set locally on the border would still take
        /// precedence over what hvacOnStyle or hvacOffStyle provide.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState == true)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
		#endregion

		#region mouse events
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller object there is no recent_data to read, so the user gets a
			// localized error box and nothing is written.
			if(controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// write register
			ushort regValue = (ushort)controller.recent_data[52];
			// Register 252 is written through SetupChangePowerValue, passing the value last read
			// at recent_data[52] (the same register, 200 below the address) and the argument 1;
			// how those combine is up to that helper.
			SetupChangePowerValue((ushort)252, regValue, 1);
		}

		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// write register
			ushort regValue = (ushort)controller.recent_data[52];
			// Forced defrost writes the same register 252 as the power image, passing 2 instead of
			// 1 and going through SetupChangeDefrostValue, so both actions start from the same
			// last-read value at recent_data[52].
			byte enableForcedDefrost = 2;
			SetupChangeDefrostValue((ushort)252, regValue, enableForcedDefrost);
		}
		#endregion

		#region setup controller
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The range text is for display only; the numeric bounds -20 and 80 passed below have
			// to be kept in step with it by hand.
			string szRange = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));

			// Register 267 is sent with factor 10, as are the other one-decimal settings in this
			// file (humidity, temperature and humidity deviations, night setpoints, defrost start,
			// dehumidify stop); whole-number settings pass 1.
			SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃",
				267, 10.0f, szRange, -20.0f, 80.0f);
		}

		private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.0~100.0%", Res2Str("range"));

			SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumid.Text, "%", 
				268, 10.0f, szRange, 0.0f, 100.0f);
		}

		private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
		{
			// Unlike the other setup handlers, the bounds come from the controller itself:
			// recent_data[179] and [180] are shown in the label and passed as minimum and maximum,
			// so the allowed CO2 range follows whatever the controller last reported.
			string szRange = String.Format("{0} : {1}~{2}ppm", Res2Str("range"), 
				controller.recent_data[179], controller.recent_data[180]);

			SetupControllerValue("CO₂", this.txtSetupCO2.Text, "ppm",
				373, 1.0f, szRange, (double)controller.recent_data[179], (double)controller.recent_data[180]);
		}

		private void btnSetupLamp_Click(object sender, RoutedEventArgs e)
		{
			// List settings pass the stored code and a code-to-label table; here keys 0 to 2 pair
			// each code with a localized label for register 404.
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("manual"));
			listItems.Add(2, Res2Str("auto"));

			// The false flag here, and on the night-mode, fan-mode and defrost lists, differs from
			// the true passed by the step, alternation, DO18 and air-blow lists further down; its
			// effect is decided by SetupControllerListValue.
			SetupControllerListValue("LAMP", controller.recent_data[204], 404,
				false, listItems);
		}

		private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("night_mode"), controller.recent_data[188], 388,
				false, listItems);
		}

		/// <summary>
		/// Night temperature and humidity use the same bounds and factor as the day setpoints at
		/// 267 and 268 but write registers 389 and 390.
		/// </summary>
		private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));

			SetupControllerValue(Res2Str("night_mode_temper"), this.txtNightSetupTemper.Text, "℃",
				389, 10.0f, szRange, -20.0f, 80.0f);
		}

		private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.0~100.0%", Res2Str("range"));

			SetupControllerValue(Res2Str("night_mode_humi"), this.txtNightSetupHumid.Text, "%",
				390, 10.0f, szRange, 0.0f, 100.0f);
		}

		private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
		{
			// Start and stop are whole hours from 0 to 23, so they use factor 1 and the hour unit
			// string for both label and unit.
			string szRange = String.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));

			SetupControllerValue(Res2Str("night_mode_start_time"), this.txtNightSetupStartTime.Text, Res2Str("hour2"),
				391, 1.0f, szRange, 0.0f, 23.0f);
		}

		private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));

			SetupControllerValue(Res2Str("night_mode_finish_time"), this.txtNightSetupStopTime.Text, Res2Str("hour2"),
				392, 1.0f, szRange, 0.0f, 23.0f);
		}

		private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("cooling_mode"));
			listItems.Add(1, Res2Str("heating_mode"));
			listItems.Add(2, Res2Str("constant_temp_mode"));

			SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[198], 398,
				false,listItems);
		}

		private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
		{
			// The minimum fan rate is capped by the last-read maximum: recent_data[200] is 200
			// below register 400, which the maximum handler writes. With a stored maximum of 80
			// the label reads 0~80% and 80 is passed as the upper bound.
			int value = (int)controller.recent_data[200];
			string szRange = String.Format("{0} : 0~{1}%", Res2Str("range"), value);

			SetupControllerValue(Res2Str("fan_rate_min_run"), this.txtFanPropSetupRunMin.Text, "%",
				399, 1.0f, szRange, 0.0f, (double)value);
		}

		private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
		{
			// Mirror of the minimum: recent_data[199] corresponds to register 399, so with a
			// stored minimum of 30 the bounds passed are 30 and 100.
			int value = (int)controller.recent_data[199];
			string szRange = String.Format("{0} : {1}~100%", Res2Str("range"), value);

			SetupControllerValue(Res2Str("fan_rate_max_run"), this.txtFanPropSetupRunMax.Text, "%",
				400, 1.0f, szRange, ((double)value), 100.0f);
		}

		private void btnFanPropSetupRunNightMin_Click(object sender, RoutedEventArgs e)
		{
			// The night fan limits are not tied to each other or to the day limits; both take the
			// fixed 0 to 100 range.
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("night_fan_rate_min_run"), this.txtFanPropSetupRunNightMin.Text, "%",
				405, 1.0f, szRange, 0.0f, 100.0f);
		}

		private void btnFanPropSetupRunNightMax_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("night_fan_rate_max_run"), this.txtFanPropSetupRunNightMax.Text, "%",
				406, 1.0f, szRange, 0.0f, 100.0f);
		}

		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			// The lower bound 0.1 matches the label, so 0 lies outside the accepted range for all
			// four deviation settings at 269 to 272.
			string szRange = String.Format("{0} : 0.1~5.0℃", Res2Str("range"));

			SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingDeviation.Text, "℃",
				269, 10.0f, szRange, 0.1, 5.0f);
		}

		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.1~5.0℃", Res2Str("range"));

			SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingDeviation.Text, "℃",
				270, 10.0f, szRange, 0.1, 5.0f);
		}

		private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.1~9.9%", Res2Str("range"));

			SetupControllerValue(Res2Str("humidifi_dev"), this.txtSetupHumidifyDeviation.Text, "%",
				271, 10.0f, szRange, 0.1, 9.9);
		}

		private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.1~9.9%", Res2Str("range"));

			SetupControllerValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumidifyDeviation.Text, "%",
				272, 10.0f, szRange, 0.1, 9.9);
		}

		private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
		{
			// The CO2 deviation is a whole-ppm value, so it uses factor 1 where the temperature
			// and humidity deviations above use 10.
			string szRange = String.Format("{0} : 0~1000ppm", Res2Str("range"));

			SetupControllerValue(Res2Str("co2_dev"), this.txtSetupCO2Deviation.Text, "ppm",
				374, 1.0f, szRange, 0.0f, 1000.0f);
		}

		private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
		{
			// The four damper settings share the 0 to 100% range with factor 1; their registers
			// are OA 353, RA 354, EA 355 and SA 356.
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("oa_damper"), this.txtSetupOADamper.Text, "%",
				353, 1.0f, szRange, 0.0f, 100.0f);
		}

		private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("ea_damper"), this.txtSetupEADamper.Text, "%",
				355, 1.0f, szRange, 0.0f, 100.0f);
		}

		private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("ra_damper"), this.txtSetupRADamper.Text, "%",
				354, 1.0f, szRange, 0.0f, 100.0f);
		}

		private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0~100%", Res2Str("range"));

			SetupControllerValue(Res2Str("sa_damper"), this.txtSetupSADamper.Text, "%",
				356, 1.0f, szRange, 0.0f, 100.0f);
		}

		/// <summary>
		/// Codes 0 to 2 map to the fan, heater and fan_heater labels; the current code comes from
		/// recent_data[195] and the write goes to 395.
		/// </summary>
		private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("fan"));
			listItems.Add(1, Res2Str("heater"));
			listItems.Add(2, Res2Str("fan_heater"));

			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[195], 395,
				false, listItems);
		}

		private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("cycle"));
			listItems.Add(2, Res2Str("comp_run_time"));
			listItems.Add(3, Res2Str("temper"));

			// Codes 0 to 3 map to the labels unused, cycle, comp_run_time and temper, read from
			// recent_data[201] and written to 401.
			SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[201], 401,
				false, listItems);
		}

		private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));

			// The accepted range is 1 to 24 hours, and 0 is passed separately together with the
			// unused label. The last argument is true when recent_data[185], the current value of
			// register 385, is 0.
			SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), this.txtDefrostSetupCycle.Text,
				Res2Str("hours"), 385, 1.0f,
				szRange, 1.0f,
				24.0f, false, 0.0f,
				Res2Str("unused"), controller.recent_data[185] == 0);
		}

		private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));

			SetupControllerValue(Res2Str("defrost_time"), this.txtDefrostSetupTime.Text, Res2Str("minute"),
				386, 1.0f, szRange, 1.0f, 200.0f);
		}

		private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

			// The false argument after the bounds is shared by the defrost cycle and the three
			// after-defrost delays (385, 396, 402, 403), while the outage, delay, pump-down,
			// dehumidify-stop and alarm-time settings pass true.
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtDefrostSetupAirBlowDelay.Text,
				Res2Str("sec"), 396, 1.0f,
				szRange, 1.0f,
				360.0f, false, 0.0f,
				Res2Str("unused"), controller.recent_data[196] == 0);
		}

		private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtDefrostSetupCoolingDelay.Text,
				Res2Str("sec"), 402, 1.0f,
				szRange, 1.0f,
				360.0f, false, 0.0f,
				Res2Str("unused"), controller.recent_data[202] == 0);
		}

		private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));

			// Alarm delay after defrost allows 1 to 240 minutes, with 0 again standing for the
			// unused state checked on recent_data[203].
			SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), this.txtDefrostSetupAlarmDelay.Text,
				Res2Str("minute"), 403, 1.0f,
				szRange, 1.0f,
				240.0f, false, 0.0f,
				Res2Str("unused"), controller.recent_data[203] == 0);
		}

		private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : -50.0~150.0℃", Res2Str("range"));

			// Defrost start temperature has the widest range here, -50 to 150, still with factor
			// 10 like the other one-decimal temperatures.
			SetupControllerValue(Res2Str("defrost_start_temper"), this.txtDefrostSetupDefrostStart.Text, "℃",
				407, 10.0f, szRange, -50.0f, 150.0f);
		}

		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			// Outage recovery at register 256 pairs with recent_data[56]: a stored 0 makes the
			// last argument true, while a stored 30 lies inside the 1 to 250 range and makes it
			// false.
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.txtSetupPowerReturn.Text,
				Res2Str("sec"), 256, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[56] == 0);
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			// Registers 257 to 261 (stop, cooling, heating and humidify delays, pump down) repeat
			// this shape with the same 1 to 250 second range, each checking index 57 to 61 for 0.
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text,
				Res2Str("sec"), 257, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[57] == 0);
		}

		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text,
				Res2Str("sec"), 258, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[58] == 0);
		}

		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), this.txtSetupHeatingDelay.Text,
				Res2Str("sec"), 259, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[59] == 0);
		}

		private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), this.txtSetupHumidDelay.Text,
				Res2Str("sec"), 260, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[60] == 0);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text,
				Res2Str("sec"), 261, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[61] == 0);
		}

		private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 0.1~30.0℃", Res2Str("range"));

			// Unlike the other single-matched-value settings, this one is one-decimal: factor 10
			// with range 0.1 to 30.0, and 0 at recent_data[66] marks the unused state.
			SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), this.txtSetupDeHumidStopTemp.Text,
				"℃", 266, 10.0f,
				szRange, 0.1,
				30.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[66] == 0);
		}

		private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("step1"));
			listItems.Add(2, Res2Str("step2"));
			listItems.Add(3, Res2Str("step3"));
			listItems.Add(4, Res2Str("direct_prop"));
			listItems.Add(5, Res2Str("inverse_prop"));			

			// Code numbering differs per list: here 4 and 5 are the proportional modes, in the
			// heating list they are 5 and 6, and in the humidity list 3 and 4.
			SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273,
				true, listItems);
		}

		private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("step1"));
			listItems.Add(2, Res2Str("step2"));
			listItems.Add(3, Res2Str("step3"));
			listItems.Add(4, Res2Str("step4"));
			listItems.Add(5, Res2Str("direct_prop"));
			listItems.Add(6, Res2Str("inverse_prop"));

			SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275,
				true, listItems);
		}

		private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("step1"));
			listItems.Add(2, Res2Str("step2"));
			listItems.Add(3, Res2Str("direct_prop"));
			listItems.Add(4, Res2Str("inverse_prop"));

			SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[76], 276,
				true, listItems);
		}

		private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("sequencial_switching"));
			listItems.Add(1, Res2Str("integral_shift"));

			// The three alternation settings share the same two-entry list and write 347, 348 and
			// 349, each read back from the index 200 lower.
			SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347,
				true, listItems);
		}

		private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("sequencial_switching"));
			listItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348,
				true, listItems);
		}

		private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("sequencial_switching"));
			listItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[149], 349,
				true, listItems);
		}

		private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("cooling_defrost"));
			listItems.Add(2, Res2Str("heating_defrost"));

			// Writes register 274 from recent_data[74] with three codes: unused, cooling_defrost
			// and heating_defrost.
			SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274,
				true, listItems);
		}

		private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[77], 277, 
				true, listItems);
		}

		private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("wl"));
			listItems.Add(1, Res2Str("dehumi"));

			// DO18 selects between two codes, 0 for the wl label and 1 for the dehumi label,
			// stored at register 345.
			SetupControllerListValue("DO18", controller.recent_data[145], 345, 
				true, listItems);
		}

		private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("manual"));
			listItems.Add(1, Res2Str("auto"));

			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[194], 394, 
				true, listItems);
		}

		private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			// The alarm-time settings at 302 to 307 follow one pattern; compressor 1 and the lamp
			// alarm allow up to 600 s, the others up to 250 s.
			SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), this.txtSetupSFAlarm.Text,
				Res2Str("sec"), 302, 1.0f, 
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[102] == 0  );
		}

		private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), this.txtSetupRFAlarm.Text,
				Res2Str("sec"), 303, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[103] == 0);
		}

		private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), this.txtSetupCompAlarm.Text,
				Res2Str("sec"), 304, 1.0f,
				szRange, 1.0f,
				600.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[104] == 0);
		}

		private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), this.txtSetupComp2Alarm.Text,
				Res2Str("sec"), 305, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[105] == 0);
		}

		private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

			SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), this.txtSetupComp3Alarm.Text,
				Res2Str("sec"), 306, 1.0f,
				szRange, 1.0f,
				250.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[106] == 0);
		}

		private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
		{
			string szRange = String.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

			// The lamp alarm writes register 307 and, like compressor 1, allows up to 600 s, with
			// 0 at recent_data[107] taken as the unused state.
			SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), this.txtSetupLampAlarm.Text,
				Res2Str("sec"), 307, 1.0f,
				szRange, 1.0f,
				600.0f, true, 0.0f,
				Res2Str("unused"), controller.recent_data[107] == 0);
		}
		#endregion
	}
}
