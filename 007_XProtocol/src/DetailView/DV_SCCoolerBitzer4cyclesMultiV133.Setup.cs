/*
 * Click handlers for a cooler controller's settings screen. Each one opens a setup dialog for a
 * single controller register through helpers inherited from BaseDetailView. A numeric handler
 * passes a title, the text now shown, a unit, the register address, a scale factor, the range text
 * and the numeric bounds. A list handler passes the live code and a table of allowed codes
 * instead. The live value passed with a write address is read from controller.recent_data at an
 * index 200 below that address, so register 337 is paired with [137]. The deviation handlers build
 * their bounds from other live registers and choose ℃ or bar from recent_data[170], and the sensor
 * handlers toggle single bits in registers 419 and 420.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
	{
		/// <summary>
		/// Flips all sixteen low bits, turning a single-bit flag into the mask that clears it: 0x4
		/// gives 0xFFFB. The sensor handlers pass this result as the clear mask beside the bit to
		/// set.
		/// </summary>
		private int getMaskValue(int value)
		{
			return value ^ 65535;
		}

		/// <summary>
		/// Opens the power change for register 335, seeded with the live value at recent_data[135].
		/// Unlike the other handlers here, it first checks controller for null, and in that case
		/// shows an error box and returns before recent_data is read.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if(controller == null) {
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			SetupChangePowerValue((UInt16)335, (UInt16)controller.recent_data[135], 1);
		}

		/// <summary>
		/// Outage recovery time in whole seconds (scale 1) at register 337. The trailing arguments
		/// pair the value 0 with the unused label, and the last one is true when the live value
		/// [137] is already 0, telling the helper whether the current setting is that matched 0.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), (UInt16)337, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[137] == 0);
		}

		/// <summary>
		/// Same shape as the outage recovery handler, for register 338, with live value [138] and
		/// bounds 1 to 250.
		/// </summary>
		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (UInt16)338, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
		}

		/// <summary>
		/// Compressor delay at register 339, checked against [139], with the same 1 to 250 second
		/// bounds.
		/// </summary>
		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (UInt16)339, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
		}

		/// <summary>
		/// The restart time allows up to 600 s, wider than the neighbouring 250 s delays. The range
		/// text and the max argument 600 are separate arguments, so a change to one needs the other
		/// changed too.
		/// </summary>
		private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), (UInt16)340, 1, Range2Str("0~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
		}

		/// <summary>
		/// Condenser fan delay at register 341, with its live value at [141].
		/// </summary>
		private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), (UInt16)341, 1, Range2Str("0~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
		}

		/// <summary>
		/// List setting for register 342 with codes 0 and 1, read from [142]. Its title and labels
		/// are literal strings rather than Res2Str lookups, unlike most handlers in this view.
		/// </summary>
		private void btnStartLSV_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, "사용안함" }, { 1, "사용함" } };
			SetupControllerListValue("스타트시 LSV출력", controller.recent_data[142], (UInt16)342, true, items);
		}

		/// <summary>
		/// Set temperature at register 344, entered with one decimal place in ℃.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			// The scale is 10, so the register holds tenths of a degree. The bounds -45 and 100
			// are passed unscaled, matching the range text "-45.0~100.0".
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", (UInt16)344, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
		}

		/// <summary>
		/// Temperature deviation at register 345. At scale 10, the lower bound 0.1 corresponds to
		/// one stored unit.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", (UInt16)345, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		/// <summary>
		/// Low-pressure setting, register 346, in bar at scale 10. The dialog opens only when
		/// recent_data[170] is 0; under any other control method the click does nothing. Formatting
		/// 50.0 with F1 gives the range text -1.0~50.0.
		/// </summary>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 0) {
				string tmpstr = Range2Str(string.Format("-1.0~{0:F1}", 50.0), "bar");
				SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", (UInt16)346, 10, tmpstr, -1, 50);
			}
		}

		/// <summary>
		/// Start deviation, register 347. Both branches compute the same bounds and differ only in
		/// the unit: ℃ when [170] is 2, bar otherwise. The lower bound is [146] plus [147], and the
		/// upper bound is [146].
		/// </summary>
		private void btnmaneuverdev_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 2) {
				// Under temperature control (recent_data[170] == 2) the start deviation's limits
				// come from other live registers, stored in tenths. Example: [146] = 70 and [147]
				// = -20 give a range of 5.0~7.0.
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[146] + controller.recent_data[147]) * 0.1, controller.recent_data[146] * 0.1), "℃");
				SetupControllerValue(Res2Str("start_dev"), txtstartupdeviation.Text, "℃", (UInt16)347, 10, tmpstr, (controller.recent_data[146] + controller.recent_data[147]) * 0.1, controller.recent_data[146] * 0.1);
			} else {
				// Pressure branch with the same arithmetic: [146] = 35 and [147] = -5 give 3.0~3.5
				// bar.
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[146] + controller.recent_data[147]) * 0.1, controller.recent_data[146] * 0.1), "bar");
				SetupControllerValue(Res2Str("start_dev"), txtstartupdeviation.Text, "bar", (UInt16)347, 10, tmpstr, (controller.recent_data[146] + controller.recent_data[147]) * 0.1, controller.recent_data[146] * 0.1);
			}
		}

		/// <summary>
		/// Stop deviation, register 348. The lower bound is [146] and the upper bound is [146] plus
		/// the stop offset [148], both read in tenths. Example: [146] = 70 and [148] = 30 give
		/// 7.0~10.0.
		/// </summary>
		private void btnStopdec_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 2) {
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148]) * 0.1), "℃");
				SetupControllerValue(Res2Str("stop_dev"), txtStopdeviation.Text, "℃", (UInt16)348, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148]) * 0.1);
			} else {
				// Same bounds as the temperature branch; only the unit text becomes bar.
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148]) * 0.1), "bar");
				SetupControllerValue(Res2Str("stop_dev"), txtStopdeviation.Text, "bar", (UInt16)348, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148]) * 0.1);
			}
		}

		/// <summary>
		/// Increase deviation, register 349. Example: [146] = 70, [148] = 30 and [149] = 20 give
		/// 7.0~12.0.
		/// </summary>
		private void btnIncreasedev_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 2) {
				// The increase deviation's upper bound stacks [149] on top of the stop offset
				// [148]. Its lower bound is [146], as for the stop deviation.
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[149]) * 0.1), "℃");
				SetupControllerValue(Res2Str("increase_dev"), txtIncreasingdeviation.Text, "℃", (UInt16)349, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[149]) * 0.1);
			} else {
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[149]) * 0.1), "bar");
				SetupControllerValue(Res2Str("increase_dev"), txtIncreasingdeviation.Text, "bar", (UInt16)349, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[149]) * 0.1);
			}
		}

		/// <summary>
		/// Decrease deviation, register 350, built like the increase deviation but with [150] in
		/// place of [149]. Example: [146] = 70, [148] = 30 and [150] = 15 give 7.0~11.5. The ℃/bar
		/// branches again differ only in unit.
		/// </summary>
		private void btnReductiondev_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 2) {
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[150]) * 0.1), "℃");
				SetupControllerValue(Res2Str("decrease_dev"), txtDecreaseddeviation.Text, "℃", (UInt16)350, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[150]) * 0.1);
			} else {
				string tmpstr = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[150]) * 0.1), "bar");
				SetupControllerValue(Res2Str("decrease_dev"), txtDecreaseddeviation.Text, "bar", (UInt16)350, 10, tmpstr, controller.recent_data[146] * 0.1, (controller.recent_data[146] + controller.recent_data[148] + controller.recent_data[150]) * 0.1);
			}
		}

		/// <summary>
		/// Unit control deviation, register 351, 0 to 20 at scale 10 in either unit. The format
		/// string has no placeholders, so string.Format returns it unchanged and the extra
		/// arguments 0 and 2 have no effect on the text.
		/// </summary>
		private void btnCtrldev_Click(object sender, RoutedEventArgs e)
		{
			if(controller.recent_data[170] == 2) {
				string tmpstr = Range2Str(string.Format("0~20.0", 0, 2), "℃");
				SetupControllerValue("UNIT제어편차", txtUnitControl.Text, "℃", (UInt16)351, 10, tmpstr, 0, 20);
			} else {
				string tmpstr = Range2Str(string.Format("0~20.0", 0, 2), "bar");
				SetupControllerValue("UNIT제어편차", txtUnitControl.Text, "bar", (UInt16)351, 10, tmpstr, 0, 20);
			}
		}

		/// <summary>
		/// Start time at register 352, whole seconds up to 999, with its live value at [152] and 0
		/// paired with the unused label.
		/// </summary>
		private void btnStarttime_Click(object sender, RoutedEventArgs e)
		{
			// This handler and the six that follow pass 0 as the lower bound, unlike the 1 used
			// for the delays above.
			SetupControllerValue_SingleMatchedValue(Res2Str("start_time3"), txtStarttime.Text, Res2Str("sec"), (UInt16)352, 1, Range2Str("0~999", Res2Str("sec")), 0, 999, true, 0, Res2Str("unused"), controller.recent_data[152] == 0);
		}

		/// <summary>
		/// List for register 353 with codes 0 and 1 labelled unused and used, read from [153].
		/// </summary>
		private void btnStartoperationRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("unused") }, { 1, Res2Str("used") } };
			SetupControllerListValue(Res2Str("decrease_op_at_start"), controller.recent_data[153], (UInt16)353, true, items);
		}

		/// <summary>
		/// Codes 0 and 1 map to ON and OFF here, the reverse of the unused/used order in the
		/// neighbouring lists, so code 0 means ON for register 354.
		/// </summary>
		private void btnMediumElectvariableRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, "ON" }, { 1, "OFF" } };
			SetupControllerListValue(Res2Str("isv_op"), controller.recent_data[154], (UInt16)354, true, items);
		}

		/// <summary>
		/// Same ON/OFF coding for register 355, read from [155].
		/// </summary>
		private void btnDecreaseElectvariableRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, "ON" }, { 1, "OFF" } };
			SetupControllerListValue(Res2Str("dsv_op"), controller.recent_data[155], (UInt16)355, true, items);
		}

		/// <summary>
		/// Capacity increase run time, register 356: whole seconds from 0 to 250, with 0 paired
		/// with unused and checked against [156]. This handler and the five after it differ only in
		/// title, register (356 to 361) and live index.
		/// </summary>
		private void btnCapacityincreaseRun_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("capacity_increase_op"), txtCapacityincreaseRun.Text, Res2Str("sec"), (UInt16)356, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
		}

		/// <summary>
		/// Register 357, live value [157].
		/// </summary>
		private void btnCapacityincreaseStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("capacity_increase_Stop"), txtCapacityincreaseStop.Text, Res2Str("sec"), (UInt16)357, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
		}

		/// <summary>
		/// Register 358, live value [158].
		/// </summary>
		private void btnCapacityreductionRun_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("capacity_decrease_op"), txtCapacityreductionRun.Text, Res2Str("sec"), (UInt16)358, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
		}

		/// <summary>
		/// Register 359, live value [159].
		/// </summary>
		private void btnCapacityreductionStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("capacity_decrease_Stop"), txtCapacityreductionStop.Text, Res2Str("sec"), (UInt16)359, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
		}

		/// <summary>
		/// Register 360, live value [160].
		/// </summary>
		private void btnCapacityincreaseDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("capacity_increase_delay"), txtCapacityincreaseDelay.Text, Res2Str("sec"), (UInt16)360, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
		}

		/// <summary>
		/// Register 361, live value [161].
		/// </summary>
		private void btnCapacityStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("decrease_op_at_stop"), txtCapacityStop.Text, Res2Str("sec"), (UInt16)361, 1, Range2Str("0~250", Res2Str("sec")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
		}

		/// <summary>
		/// Freeze protection mode, register 362, offering three codes 0 to 2 labelled unused,
		/// always_used and driving, read from [162].
		/// </summary>
		private void btnFreezingpre_run_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("unused") }, { 1, Res2Str("always_used") }, { 2, Res2Str("driving") } };
			SetupControllerListValue(Res2Str("freezingpre_run"), controller.recent_data[162], (UInt16)362, true, items);
		}

		/// <summary>
		/// Freeze protection set temperature, register 363, -10.0 to 10.0 ℃ at scale 10.
		/// </summary>
		private void btnFreezingPreTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("freeze_protection_set_temp"), txtFreezingPreTemp.Text, "℃", (UInt16)363, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
		}

		/// <summary>
		/// Freeze protection deviation, register 364, 0.1 to 10.0 ℃ at scale 10.
		/// </summary>
		private void btnFreezingPreDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("freeze_protection_set_dev"), txtFreezingPreDev.Text, "℃", (UInt16)364, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
		}

		/// <summary>
		/// Freeze protection run time in whole minutes, register 365. It uses the plain helper, so
		/// it has no matched unused value and its minimum is 1.
		/// </summary>
		private void btnFreezingPrePump_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("freeze_protect_runtime"), txtFreezingPrePump.Text, Res2Str("minute"), (UInt16)365, 1, Range2Str("1~90", Res2Str("minute")), 1, 90);
		}

		/// <summary>
		/// Stop time in minutes, register 366. Unlike the run time above, 0 is allowed here and is
		/// paired with unused via [166].
		/// </summary>
		private void btnFreezPumpStoptime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protect_stop_time"), txtFreezPumpStoptime.Text, Res2Str("minute"), (UInt16)366, 1, Range2Str("0~90", Res2Str("minute")), 0, 90, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
		}

		private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 2, Res2Str("temper") } };
			// Only value 2 (temperature) is offered for the control method. Elsewhere in this view
			// recent_data[170] is tested against 0 and 2, so a write here also changes how the
			// deviation handlers behave.
			SetupControllerListValue(Res2Str("control_method"), controller.recent_data[170], (UInt16)370, true, items);
		}

		/// <summary>
		/// Airblow mode, register 371, codes 0 and 1 labelled manual and auto, read from [171].
		/// </summary>
		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("manual") }, { 1, Res2Str("auto") } };
			SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[171], (UInt16)371, true, items);
		}

		/// <summary>
		/// Condenser fan step, register 372: code 0 is unused and codes 1 to 4 are labelled step1
		/// to step4.
		/// </summary>
		private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("unused") }, { 1, Res2Str("step1") }, { 2, Res2Str("step2") }, { 3, Res2Str("step3") }, { 4, Res2Str("step4") } };
			SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[172], (UInt16)372, true, items);
		}

		/// <summary>
		/// Condenser fan switching, register 373, with two codes read from [173].
		/// </summary>
		private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("sequencial_switching") }, { 1, Res2Str("integral_shift") } };
			SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[173], (UInt16)373, true, items);
		}

		/// <summary>
		/// Condenser fan HP set point, register 374, -1.0 to 50.0 bar at scale 10, the same range
		/// as the low-pressure setting.
		/// </summary>
		private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", (UInt16)374, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
		}

		/// <summary>
		/// Condenser fan HP deviation, register 375, 0.1 to 5.0 bar.
		/// </summary>
		private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", (UInt16)375, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
		}

		/// <summary>
		/// Product selection, register 376, offers only the single code 1.
		/// </summary>
		private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 1, Res2Str("chiller") } };
			SetupControllerListValue(Res2Str("product_select"), controller.recent_data[176], (UInt16)376, true, items);
		}

		/// <summary>
		/// Compressor run type, register 378, codes 0 and 1 labelled yd_type and pw_type. The next
		/// two handlers set the switching times at registers 379 and 380.
		/// </summary>
		private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("yd_type") }, { 1, Res2Str("pw_type") } };
			SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[178], (UInt16)378, true, items);
		}

		private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
		{
			// The scale is 10, and these Parameter handlers pass their bounds unscaled, in
			// seconds: 0~30 here for the text "0.1~30.0". The part-winding handler does the same
			// with 0.3~5 for "0.3~5.0".
			ParameterSetupControllerValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), (UInt16)379, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0, 30);
		}

		/// <summary>
		/// Part-winding switching time, register 380, at scale 10. The title is a literal string,
		/// not a Res2Str key.
		/// </summary>
		private void btnPartWindingDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("Part Winding전환시간", txtSetupPartWindingDelay.Text, Res2Str("sec"), (UInt16)380, 10, Range2Str("0.3~5.0", Res2Str("sec")), 0.3, 5);
		}

		/// <summary>
		/// Compressor stop temperature, register 388, 0.1 to 150.0 ℃ through the Parameter helper.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", (UInt16)388, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
		}

		/// <summary>
		/// Injection output temperature, register 389, with the same 0.1 to 150.0 ℃ bounds.
		/// </summary>
		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", (UInt16)389, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
		}

		/// <summary>
		/// Injection stop deviation, register 390, 0.1 to 10.0 ℃.
		/// </summary>
		private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", (UInt16)390, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
		}

		/// <summary>
		/// Injection output mode, register 391, codes 0 to 2 labelled unused, time and temper, read
		/// from [191].
		/// </summary>
		private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems { { 0, Res2Str("unused") }, { 1, Res2Str("time") }, { 2, Res2Str("temper") } };
			SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[191], (UInt16)391, true, items);
		}

		/// <summary>
		/// Injection delay, register 392, whole seconds 1 to 250 through the Parameter helper, with
		/// no matched unused value.
		/// </summary>
		private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), (UInt16)392, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		/// <summary>
		/// The alarm delays from here through register 412 share one shape: whole seconds, 0 to
		/// 6000 apart from the LP input alarm, 0 paired with unused, and the live value at the
		/// address minus 200. The title here comes from the di1AlarmName field rather than a
		/// Res2Str key.
		/// </summary>
		private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), (UInt16)398, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[198] == 0);
		}

		/// <summary>
		/// Compressor alarm delay, register 399, live value [199].
		/// </summary>
		private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), (UInt16)399, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[199] == 0);
		}

		/// <summary>
		/// The LP input alarm departs from its group: its lower bound is 1 and its range text is
		/// 1~600.
		/// </summary>
		private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), (UInt16)400, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[200] == 0);
		}

		/// <summary>
		/// HP input alarm delay, register 401, live value [201].
		/// </summary>
		private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), (UInt16)401, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[201] == 0);
		}

		private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), (UInt16)402, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
		}

		/// <summary>
		/// Oil flow alarm delay, register 403; registers 403 to 406 cover the oil alarms.
		/// </summary>
		private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), (UInt16)403, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
		}

		private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), (UInt16)404, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
		}

		private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), (UInt16)405, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[205] == 0);
		}

		private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), (UInt16)406, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[206] == 0);
		}

		private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), (UInt16)407, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[207] == 0);
		}

		/// <summary>
		/// Condenser fan alarm delays for fans 1 to 4 take consecutive registers 408 to 411.
		/// </summary>
		private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), (UInt16)408, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[208] == 0);
		}

		private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), (UInt16)409, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[209] == 0);
		}

		private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), (UInt16)410, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[210] == 0);
		}

		private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), (UInt16)411, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[211] == 0);
		}

		/// <summary>
		/// Water flow alarm delay, register 412, live value [212].
		/// </summary>
		private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), (UInt16)412, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[212] == 0);
		}

		/// <summary>
		/// LP unstable alarm at register 414, so register 413 is not set in this view. Its unit
		/// label comes from the count key.
		/// </summary>
		private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), (UInt16)414, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
		}

		/// <summary>
		/// Unit 1 sensor use flags are bits of register 419, one per input from AI1 to AI8 at 0x1
		/// to 0x80. Each handler passes the bit to set, its complement from getMaskValue as the
		/// clear mask, and the labels for the set and cleared states.
		/// </summary>
		private void btn1UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x1;
			SettingParameterBitValue("저압센서[AI1]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x2, clear mask 0xFFFD.
		/// </summary>
		private void btn1UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x2;
			SettingParameterBitValue("고압센서[AI2]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x4, clear mask 0xFFFB.
		/// </summary>
		private void btn1UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x4;
			SettingParameterBitValue("유압센서[AI3]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x8, clear mask 0xFFF7.
		/// </summary>
		private void btn1UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x8;
			SettingParameterBitValue("토출센서[AI4]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x10;
			SettingParameterBitValue("제어센서[AI5]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x20;
			SettingParameterBitValue("오일센서[AI6]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn1UnitSensor7Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x40;
			SettingParameterBitValue("흡입센서[AI7]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// 0x80 is the highest bit used for unit 1, so the eight unit-1 sensors fill the low byte
		/// of register 419.
		/// </summary>
		private void btn1UnitSensor8Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x80;
			SettingParameterBitValue("전류센서[AI8]", (UInt16)419, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Unit 2 uses register 420 with the same bit layout. The handlers here cover AI1 to AI6,
		/// bits 0x1 to 0x20.
		/// </summary>
		private void btn2UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x1;
			SettingParameterBitValue("저압센서[AI1]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x2;
			SettingParameterBitValue("고압센서[AI2]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x4;
			SettingParameterBitValue("유압센서[AI3]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		private void btn2UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x8;
			SettingParameterBitValue("토출센서[AI4]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x10 of register 420, clear mask 0xFFEF.
		/// </summary>
		private void btn2UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x10;
			SettingParameterBitValue("제어센서[AI5]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x20 of register 420, clear mask 0xFFDF, the highest unit-2 bit set in this view.
		/// </summary>
		private void btn2UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			UInt16 tmp = 0x20;
			SettingParameterBitValue("오일센서[AI6]", (UInt16)420, tmp, (UInt16)getMaskValue(tmp), Res2Str("used"), Res2Str("unused"));
		}
	}
}
