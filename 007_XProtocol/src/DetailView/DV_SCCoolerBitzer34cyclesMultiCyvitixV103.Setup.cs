/*
 * Wires the setup buttons of a detail view for a multi-step screw compressor controller to the
 * edit dialogs inherited from BaseDetailView. Each handler reads the current raw value from
 * controller.recent_data. It then passes a label, the text-box contents, a unit, a per-setting
 * number, a factor, range text and numeric bounds to one of the inherited setup helpers. The
 * pressure staging handlers take their bounds from neighbouring recent_data slots, so each limit
 * follows the values last read, and several handlers act only when recent_data[127] holds a given
 * control type. getMaskValue supplies the complement that the sensor flag handlers pass next to
 * each single-bit mask. Apart from the power image handler, the handlers read controller without a
 * null check, so they assume a controller is already set.
 */
using System.Windows;

namespace XProtocol.DetailView
{
	public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
	{
		/// <summary>
		/// Returns the bitwise complement of the low 16 bits. Any bits above bit 15 pass through
		/// unchanged, and the callers' ushort cast drops them. Example: mask 1 &lt;&lt; 2 = 4 gives
		/// 4 ^ 0xFFFF = 0xFFFB (65531), a value with every low bit set except bit 2.
		/// </summary>
		int getMaskValue(int value)
		{
			return value ^ 0xFFFF;
		}


		/// <summary>
		/// Toggles power. Unlike the button handlers below, it checks for a missing controller
		/// before touching recent_data.
		/// </summary>
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so the handler shows the
			// localized error box and stops before sending anything.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// The current power state comes from recent_data[110] and goes out paired with 310.
			// Most handlers here pair setting number N with recent_data[N - 200] in the same way.
			SetupChangePowerValue(310, (ushort)controller.recent_data[110], 1);
		}


		/// <summary>
		/// Outage recovery time in whole seconds (factor 1). The trailing arguments pair raw value
		/// 0 with the "unused" label, and the last argument is true when the cached value is
		/// already 0.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// This group (312–316, plus 318 below) reads recent_data[N - 264] rather than N - 200.
			// For example, 312 reads slot 48.
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 312, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
		}

		private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 313, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
		}

		private void btnSetupCompDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 314, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
		}

		private void btnSetupCompRestart_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Compressor restart allows up to 600 s, unlike the 250 s limit of its neighbours.
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 315, 1, Range2Str("0~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
		}

		private void btnSetupCondensorFanDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), 316, 1, Range2Str("0~250", Res2Str("sec")), 1, 252, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
		}

		/// <summary>
		/// On/off choice for the LSV output at start. The labels are literal strings rather than
		/// resource lookups, so they do not change with the UI language.
		/// </summary>
		private void btnStartLSV_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, "사용안함");
			listItems.Add(1, "사용함");
			// This setting reads recent_data[117] for number 317, following the N - 200 pairing
			// instead of the N - 264 pairing used by the delays above.
			SetupControllerListValue("스타트시 LSV출력", controller.recent_data[117], 317, true, listItems);
		}

		/// <summary>
		/// The ECO output setting mixes a 1–60 minute value with fixed choices.
		/// </summary>
		private void btnSetupECOOutput_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			// The fixed choices use keys 0, -1 and -2. These all lie outside the 1–60 numeric
			// range, so a stored value cannot be mistaken for a minute count.
			listItems.Add(-1, "75%");
			listItems.Add(-2, "100%");
			// The current value comes from recent_data[54], again the N - 264 pairing for 318.
			SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 318, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, listItems, controller.recent_data[54]);
		}

		/// <summary>
		/// The temperature setpoint is editable only when recent_data[127] is 1. The low-pressure
		/// setpoint below requires 0, so for those two values exactly one of the pair responds, and
		/// for any other value neither does.
		/// </summary>
		private void btnSetupTemp_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 1)
			{
				// The upper limit sits one tenth below the value in recent_data[122]. For example,
				// raw 35 gives (35 - 1) * 0.1 = 3.4, shown as "-45.0~3.4" with F1 formatting.
				string range = Range2Str(string.Format("-45.0~{0:F1}", (controller.recent_data[122] - 1) * 0.1), "℃");
				SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 319, 10, range, -50, (controller.recent_data[122] - 1) * 0.1);
			}
		}

		/// <summary>
		/// Temperature deviation uses a fixed 0.1–9.9 ℃ range with factor 10, matching the
		/// one-decimal limits.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 320, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}


		/// <summary>
		/// Pressure-mode counterpart of the temperature setpoint. It only runs when
		/// recent_data[127] is 0.
		/// </summary>
		private void btnSetupLP_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				// Same upper limit as the temperature setpoint, in bar. For example, raw 50 in
				// slot 122 gives -1.0~4.9 bar.
				string range = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[122] - 1) * 0.1), "bar");
				SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 321, 10, range, -1, (controller.recent_data[122] - 1) * 0.1);
			}
		}

		/// <summary>
		/// The five staging pressures (50% run, 75% stop/run, 100% stop/run) each take their limits
		/// from neighbouring slots 121–126. Changing one moves the allowed range of the next, and
		/// the limits only update once recent_data is refreshed.
		/// </summary>
		private void btnSetup50Run_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[121] * 0.1, controller.recent_data[123] * 0.1), "bar");
				// The maximum is the value in slot 123, read as tenths of a bar. For example, raw
				// 40 caps the entry at 4.0 bar.
				SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 322, 10, range, (controller.recent_data[121] + 1) * 0.1, controller.recent_data[123] * 0.1);
			}
		}

		private void btnSetup75Stop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[122] * 0.1, controller.recent_data[124] * 0.1), "bar");
				// The maximum stays one tenth below slot 124. For example, raw 60 gives (60 - 1) *
				// 0.1 = 5.9 bar.
				SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 323, 10, range, controller.recent_data[122] * 0.1, (controller.recent_data[124] - 1) * 0.1);
			}
		}

		/// <summary>
		/// 75% run lies strictly above slot 123 and at most at slot 125.
		/// </summary>
		private void btnSetup75Run_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				// Worked case: slot 123 = 40 and slot 125 = 70 give a range of 4.1~7.0 bar, both
				// shown and enforced.
				string range = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[123] + 1) * 0.1, controller.recent_data[125] * 0.1), "bar");
				SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 324, 10, range, (controller.recent_data[123] + 1) * 0.1, controller.recent_data[125] * 0.1);
			}
		}

		/// <summary>
		/// 100% stop ranges from slot 124 up to one tenth below slot 126.
		/// </summary>
		private void btnSetup100Stop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[124] * 0.1, (controller.recent_data[126] - 1) * 0.1), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 325, 10, range, controller.recent_data[124] * 0.1, (controller.recent_data[126] - 1) * 0.1);
			}
		}

		/// <summary>
		/// The top stage has a fixed ceiling of 15.0 bar instead of a neighbouring slot.
		/// </summary>
		private void btnSetup100Run_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller.recent_data[127] == 0)
			{
				// For example, slot 125 = 80 gives "8.1~15.0" bar.
				string range = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[125] + 1) * 0.1), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 326, 10, range, (controller.recent_data[125] + 1) * 0.1, 15);
			}
		}

		/// <summary>
		/// Only value 0 is offered here, and the temperature and pressure handlers above branch on
		/// this same slot, 127.
		/// </summary>
		private void btnSetupControlType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("pressure"));
			SetupControllerListValue(Res2Str("control_method"), controller.recent_data[127], 327, true, listItems);
		}

		/// <summary>
		/// Air blowing mode, choosing manual (0) or auto (1), stored under 328 and read from slot
		/// 128.
		/// </summary>
		private void btnSetupAirblowType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("manual"));
			listItems.Add(1, Res2Str("auto"));
			SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[128], 328, true, listItems);
		}

		/// <summary>
		/// Condenser fan staging offers values 0 through 4, where 0 is the "unused" entry.
		/// </summary>
		private void btnSetupCondensorFanStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("step1"));
			listItems.Add(2, Res2Str("step2"));
			listItems.Add(3, Res2Str("step3"));
			listItems.Add(4, Res2Str("step4"));
			SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[129], 329, true, listItems);
		}

		/// <summary>
		/// Fan switching choice; it reads slot 130 for number 330.
		/// </summary>
		private void btnSetupCondensorFanSwitching_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("sequencial_switching"));
			listItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[130], 330, true, listItems);
		}

		/// <summary>
		/// Condenser fan pressure uses factor 10 and a fixed -1.0–50.0 bar range.
		/// </summary>
		private void btnSetupCondensorFanHP_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 331, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
		}

		/// <summary>
		/// Deviation for the condenser fan pressure, limited to 0.1–5.0 bar.
		/// </summary>
		private void btnSetupCondensorFanHPDev_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 332, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
		}

		/// <summary>
		/// Product type, offering unit cooler (0) or chiller (1).
		/// </summary>
		private void btnSetupRunType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unit_cooler"));
			listItems.Add(1, Res2Str("chiller"));
			SetupControllerListValue(Res2Str("product_select"), controller.recent_data[133], 333, true, listItems);
		}

		/// <summary>
		/// The screw model list starts at key 1 and has no entry for 0.
		/// </summary>
		private void btnSetupScrewType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(1, "HS64");
			listItems.Add(2, "HS74");
			SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[134], 334, true, listItems);
		}

		/// <summary>
		/// Compressor start method, with two list choices, 0 and 1.
		/// </summary>
		private void btnSetupCompType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("yd_type"));
			listItems.Add(1, Res2Str("pw_type"));
			SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[135], 335, true, listItems);
		}

		/// <summary>
		/// Step-run choice, stored under 337 and read from slot 137.
		/// </summary>
		private void btnSetupStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("step1_2"));
			listItems.Add(1, Res2Str("step3_2"));
			SetupControllerListValue(Res2Str("step_run"), controller.recent_data[137], 337, true, listItems);
		}

		/// <summary>
		/// Unlike the delays near the top, this minute value and the start time below accept 0 as a
		/// minimum.
		/// </summary>
		private void btnSetup50RunTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), 338, 1, Range2Str("0~240", Res2Str("minute")), 0, 240, true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
		}

		private void btnSetupStartTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Start time allows up to 999 s.
			SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), 339, 1, Range2Str("0~999", Res2Str("sec")), 0, 999, true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
		}

		private void btnSetupYDDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The value is scaled by 10, and the bounds 0~30 are in seconds to match the shown
			// 0.1~30.0 s. The minimum of 0, however, still allows 0.0 s.
			SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), 336, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0, 30, true, 0, Res2Str("unused"), controller.recent_data[136] == 0);
		}

		/// <summary>
		/// The four step delays (340–343, slots 140–143) use literal labels and share a 0–600 s
		/// range.
		/// </summary>
		private void btnSetup1StepDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("25%지연", txtSetup1StepDelay.Text, Res2Str("sec"), 340, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
		}

		private void btnSetup2StepDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("50%지연", txtSetup2StepDelay.Text, Res2Str("sec"), 341, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
		}

		private void btnSetup3StepDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("75%지연", txtSetup3StepDelay.Text, Res2Str("sec"), 342, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
		}

		private void btnSetup4StepDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("100%지연", txtSetup4StepDelay.Text, Res2Str("sec"), 343, 1, Range2Str("0~600", Res2Str("sec")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
		}

		/// <summary>
		/// Compressor stop temperature goes through ParameterSetupControllerValue instead of
		/// SetupControllerValue. It uses factor 10 for its one-decimal 0.1–150.0 ℃ range.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", 344, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
		}

		private void btnSetupInjectionOutputTemp_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", 345, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
		}

		private void btnSetupInjectionStopDev_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Injection stop deviation has a narrower range, 0.1–10.0 ℃.
			ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", 346, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
		}

		/// <summary>
		/// Injection output mode: 0 unused, 1 by time, 2 by temperature.
		/// </summary>
		private void btnSetupInjectionOutput_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
			listItems.Add(0, Res2Str("unused"));
			listItems.Add(1, Res2Str("time"));
			listItems.Add(2, Res2Str("temper"));
			SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[147], 347, true, listItems);
		}

		/// <summary>
		/// Injection delay in whole seconds (factor 1), range 1–250.
		/// </summary>
		private void btnSetupInjectionDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), 348, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		/// <summary>
		/// The label comes from the di1AlarmName field rather than a resource key, so it follows
		/// whatever that field holds at click time.
		/// </summary>
		private void btnSetupWarnAirblow_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), 351, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[151] == 0);
		}

		/// <summary>
		/// The alarm timers from 352 to 368 share a 0–6000 s range and the same "unused" pairing
		/// for raw 0. Each reads slot N - 200.
		/// </summary>
		private void btnSetupWarnComp_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), 352, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[152] == 0);
		}

		private void btnSetupWarnLPInput_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Low-pressure input alarm is the exception, with a minimum of 1 and a maximum of 600
			// s.
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), 353, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
		}

		private void btnSetupWarnHPInput_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), 354, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
		}

		private void btnSetupWarnINT_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), 355, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
		}

		private void btnSetupWarnOilFlow_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), 356, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
		}

		private void btnSetupWarnOilLevel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), 357, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
		}

		private void btnSetupWarnOilDP_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), 358, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
		}

		private void btnSetupWarnOilFan_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), 359, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
		}

		private void btnSetupWarnReverse_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), 360, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
		}

		private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupWarnDefrost.Text, Res2Str("sec"), 361, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
		}

		private void btnSetupWarnRemote_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupWarnRemote.Text, Res2Str("sec"), 362, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
		}

		private void btnSetupWarnCondensorFan1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), 363, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[163] == 0);
		}

		private void btnSetupWarnCondensorFan2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), 364, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
		}

		private void btnSetupWarnCondensorFan3_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), 365, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
		}

		private void btnSetupWarnCondensorFan4_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), 366, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
		}

		private void btnSetupWarnWaterFlow_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), 367, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[167] == 0);
		}

		private void btnSetupWarnSuperCooling_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupWarnSuperCooling.Text, Res2Str("sec"), 368, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[168] == 0);
		}

		private void btnSetupWarnLPUnstable_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// This handler passes the "count" unit, while its range text is built with seconds.
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), 369, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[169] == 0);
		}

		/// <summary>
		/// Unit 1 sensor enable flags. Each AI input is one bit of word 374, bit 0 for AI1 through
		/// bit 7 for AI8. The helper receives the bit and its complement.
		/// </summary>
		private void btn1UnitSensor1Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 0);
			SettingParameterBitValue("저압센서[AI1]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor2Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 1);
			SettingParameterBitValue("고압센서[AI2]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor3Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 2);
			SettingParameterBitValue("유압센서[AI3]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor4Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Worked case: AI4 uses mask 1 << 3 = 8, and getMaskValue gives 0xFFF7 (65527), every
			// low bit except bit 3.
			ushort mask = (ushort)(1 << 3);
			SettingParameterBitValue("토출센서[AI4]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor5Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 4);
			SettingParameterBitValue("제어센서[AI5]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor6Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 5);
			SettingParameterBitValue("오일센서[AI6]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor7Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 6);
			SettingParameterBitValue("흡입센서[AI7]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor8Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 7);
			SettingParameterBitValue("전류센서[AI8]", 374, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Unit 2 uses the same bit layout in word 375.
		/// </summary>
		private void btn2UnitSensor1Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 0);
			SettingParameterBitValue("저압센서[AI1]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor2Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 1);
			SettingParameterBitValue("고압센서[AI2]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor3Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 2);
			SettingParameterBitValue("유압센서[AI3]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor4Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 3);
			SettingParameterBitValue("토출센서[AI4]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor5Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 4);
			SettingParameterBitValue("제어센서[AI5]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor6Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 5);
			SettingParameterBitValue("오일센서[AI6]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor7Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 6);
			SettingParameterBitValue("흡입센서[AI7]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor8Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 7);
			SettingParameterBitValue("전류센서[AI8]", 375, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Unit 3 uses the same bit layout in word 376.
		/// </summary>
		private void btn3UnitSensor1Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 0);
			SettingParameterBitValue("저압센서[AI1]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor2Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 1);
			SettingParameterBitValue("고압센서[AI2]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor3Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 2);
			SettingParameterBitValue("유압센서[AI3]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor4Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 3);
			SettingParameterBitValue("토출센서[AI4]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor5Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 4);
			SettingParameterBitValue("제어센서[AI5]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor6Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 5);
			SettingParameterBitValue("오일센서[AI6]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor7Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 6);
			SettingParameterBitValue("흡입센서[AI7]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		private void btn3UnitSensor8Use_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort mask = (ushort)(1 << 7);
			SettingParameterBitValue("전류센서[AI8]", 376, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Unit 1 low-pressure calibration offset, allowing -9.9 to 9.9 bar in tenths (factor 10).
		/// It goes through ParameterSetupControllerValue like the other parameter entries.
		/// </summary>
		private void btn1UnitA1Cal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("1호기-저압보정", txt1UnitA1Cal.Text, "bar", 378, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}
	}
}
