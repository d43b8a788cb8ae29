/*
 * Shows a live detail view of a two-cycle air-conditioning controller and lets the user edit its
 * settings. UpdateUI passes each received byte frame to the model held in the XAML resources. It
 * then switches the diagram animations on or off from the model's output flags, so the model must
 * be updated before any flag is read. Each setup handler pairs a button with a controller address
 * from 200 upward and reads that setting's current value from controller.recent_data at the
 * address minus 200; for example, address 217 reads index 17. Numeric settings go through
 * range-checked value editors, and coded settings go through list editors built from localized
 * labels.
 */
using Facilities;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView
{
	public partial class DV_AirConTwoSTech_V100 : BaseDetailView
	{
		/// <summary>
		/// Taken from the "model" resource in Init and shared by UpdateUI, InitializeUI and the
		/// XAML bindings; every method that uses it relies on Init having run first.
		/// </summary>
		XProtocol.DetailView.Models.DV_AirConTwoSTech_V100Model model;

		public DV_AirConTwoSTech_V100()
		{
			// InitializeComponent must come before Init, because the "model" resource that Init
			// looks up only exists once the XAML has been loaded.
			InitializeComponent();

			Init();
		}

		public DV_AirConTwoSTech_V100(Common.Controller ctrl)
		{
			InitializeComponent();

			// The controller is assigned before Init so that Init can copy the controller's name
			// into the model.
			controller = ctrl;

			Init();
		}

		void Init()
		{
			// The "as" cast yields null if the resource is missing or of another type, and the
			// later calls on model would then throw.
			model = this.Resources["model"] as XProtocol.DetailView.Models.DV_AirConTwoSTech_V100Model;
			// When there is no controller, as with the parameterless constructor unless the base
			// class sets one, ControllerName keeps whatever value the model already holds.
			if (controller != null)
				model.ControllerName = controller.Name;
		}

		public override void UpdateUI(byte[] data)
		{
			// Decoding the frame comes first so that every flag read below reflects this frame
			// rather than the previous one.
			model.Update(data);

			// The blower, exhaust and intake animations share one condition, so air movement shows
			// when either blower output is on.
			UpdateAnimation(ani, "AirBlower", model.Output_Airblower1 || model.Output_Airblower2);
			UpdateAnimation(ani, "AirExhaust", model.Output_Airblower1 || model.Output_Airblower2);
			UpdateAnimation(ani, "AirIntake", model.Output_Airblower1 || model.Output_Airblower2);

			// The shared evaporator runs when any compressor or solenoid valve of either cycle is
			// on, while each cycle's pipe follows only its own compressor and valve.
			UpdateAnimation(ani, "Evaporator", model.Output_Comp1 || model.Output_Comp2 || model.Output_SV1 || model.Output_SV2);
			UpdateAnimation(ani, "Cycle1Pipe", model.Output_Comp1 || model.Output_SV1);
			UpdateAnimation(ani, "Cycle2Pipe", model.Output_Comp2 || model.Output_SV2);
			UpdateAnimation(ani, "Cycle1SolenoidValve", model.Output_SV1);
			UpdateAnimation(ani, "Cycle2SolenoidValve", model.Output_SV2);
			// A cycle's compressor, condenser and condenser fan all follow that cycle's compressor
			// output alone, so they start and stop together.
			UpdateAnimation(ani, "Cycle1Compressor", model.Output_Comp1);
			UpdateAnimation(ani, "Cycle1Condensor", model.Output_Comp1);
			UpdateAnimation(ani, "Cycle1CondFan", model.Output_Comp1);
			UpdateAnimation(ani, "Cycle2Compressor", model.Output_Comp2);
			UpdateAnimation(ani, "Cycle2Condensor", model.Output_Comp2);
			UpdateAnimation(ani, "Cycle2CondFan", model.Output_Comp2);

			UpdateAnimation(ani, "Heater", model.Output_Heating);
		}

		public override void InitializeUI()
		{
			// Resets the model to its initial state without touching the animations; the next
			// UpdateUI call drives them again.
			model.Init();
		}

		#region Event
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no cached data to read, so the error message is shown
			// and nothing is sent.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// The power address 246 pairs with recent_data[46], keeping the same offset of 200 as
			// the settings; the current power value is passed along with the final argument 1.
			SetupChangeForcedPowerControl(246, (ushort)controller.recent_data[46], 1);
		}

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The range text shows one decimal and multiply is 10, which fits a value held in
			// tenths of a degree; for example, 23.5 ℃ corresponds to 235.
			SetupControllerValue(sender
				, itemUnit: "℃"
				, address: 200
				, multiply: 10
				, comment: Range2Str("-30.0~150.0", "℃")
				, lowerRange: -30
				, upperRange: 150);
		}

		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			// The deviation limits 0.1~9.9 exclude zero, so the cooling band always has some
			// width.
			SetupControllerValue(sender
				, itemUnit: "℃"
				, address: 201
				, multiply: 10
				, comment: Range2Str("0.1~9.9", "℃")
				, lowerRange: 0.1
				, upperRange: 9.9);
		}

		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender
				, itemUnit: "℃"
				, address: 202
				, multiply: 10
				, comment: Range2Str("0.1~9.9", "℃")
				, lowerRange: 0.1
				, upperRange: 9.9);
		}

		private void btnParam_AirblowOut_Click(object sender, RoutedEventArgs e)
		{
			// This percentage uses multiply 1 and a lower limit of 1, so zero is not accepted
			// here.
			SetupControllerValue(sender
				, itemUnit: "%"
				, address: 203
				, multiply: 1
				, comment: Range2Str("1~100", "%")
				, lowerRange: 1
				, upperRange: 100);
		}

		/// <summary>
		/// Shared by the AO1 and AO2 buttons: idx_recent_value must equal address minus 200 so that
		/// the list opens on the setting's current code; codes 0 to 3 are unused, air blow, cooling
		/// and heating.
		/// </summary>
		private void SettingAO(object sender, int idx_recent_value, ushort address)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("air_blow"));
			items.Add(2, Res2Str("cooling"));
			items.Add(3, Res2Str("heating"));

			// The current value comes from the cached controller data, so the list reflects the
			// last received frame rather than a fresh read.
			SetupControllerListValue(sender
				, controller.recent_data[idx_recent_value]
				, address
				, true
				, items);
		}

		private void btnParam_OutageRecovery_Click(object sender, RoutedEventArgs e)
		{
			// The delay pattern accepts 1~250 seconds, and 0 stands for "unused". equalResult is
			// worked out here from recent_data[4] so the editor knows whether the stored value is
			// that special 0.
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 204
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[4] == 0);
		}

		private void btnParam_StopDelay_Click(object sender, RoutedEventArgs e)
		{
			// The same delay pattern applies at address 205, which reads index 5.
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 205
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[5] == 0);
		}

		private void btnParam_CoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 206
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[6] == 0);
		}

		private void btnParam_HeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 207
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[7] == 0);
		}

		private void btnParam_PumpDown_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 208
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[8] == 0);
		}

		private void btnParam_AirblowingType_Click(object sender, RoutedEventArgs e)
		{
			// Airblowing type is a two-code choice: 0 is manual and 1 is auto.
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			SetupControllerListValue(sender
				, controller.recent_data[9]
				, 209
				, true
				, items);
		}

		private void btnParam_UseAirblowing1_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			// Enable flags use 0 for unused and 1 for used; blower 1 sits at address 210 and
			// blower 2 at 211.
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender
				, controller.recent_data[10]
				, 210
				, true
				, items);
		}

		private void btnParam_UseAirblowing2_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender
				, controller.recent_data[11]
				, 211
				, true
				, items);
		}

		private void btnParam_AirblowingPropUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			// The upper limit's allowed range starts at the current lower limit, taken from
			// register 213 (index 13). For example, a lower limit of 20 allows an upper limit from
			// 20 to 100, which keeps lower ≤ upper.
			var lownerLimit = controller.recent_data[13];
			var upperLimit = 100;
			var unit = "%";

			ParameterSetupControllerValue(sender
				, itemUnit: unit
				, address: 212
				, multiply: 1
				, comment: Range2Str(string.Format("{0}~{1}", lownerLimit, upperLimit), unit)
				, lowerRange: lownerLimit
				, upperRange: upperLimit);
		}

		private void btnParam_AirblowingPropLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			var lownerLimit = 0;
			// This mirrors the upper-limit handler: the lower limit is capped by the current upper
			// limit at index 12. For example, an upper limit of 80 gives a range of 0~80.
			var upperLimit = controller.recent_data[12];
			var unit = "%";

			ParameterSetupControllerValue(sender
				, itemUnit: unit
				, address: 213
				, multiply: 1
				, comment: Range2Str(string.Format("{0}~{1}", lownerLimit, upperLimit), unit)
				, lowerRange: lownerLimit
				, upperRange: upperLimit);
		}

		private void btnParam_UseCooling1_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			// The cooling enable flags follow the same 0/1 coding as the blower flags, at
			// addresses 214 and 215.
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender
				, controller.recent_data[14]
				, 214
				, true
				, items);
		}

		private void btnParam_UseCooling2_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender
				, controller.recent_data[15]
				, 215
				, true
				, items);
		}

		private void btnParam_CoolingShift_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			// Code 0 selects sequential shift and code 1 selects integral shift between the two
			// cooling cycles.
			items.Add(0, Res2Str("seq_shift"));
			items.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(sender
				, controller.recent_data[16]
				, 216
				, true
				, items);
		}

		private void btnParam_CompRestart_Click(object sender, RoutedEventArgs e)
		{
			// The compressor restart delay reuses the 1~250 second pattern with 0 as unused, at
			// address 217 and index 17.
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 217
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[17] == 0);
		}

		private void btnParam_AO1_Click(object sender, RoutedEventArgs e)
		{
			// AO1 is address 218, cached at index 18.
			SettingAO(sender, 18, 218);
		}

		private void btnParam_AO2_Click(object sender, RoutedEventArgs e)
		{
			// AO2 is address 219, cached at index 19.
			SettingAO(sender, 19, 219);
		}

		private void btnParam_CompStopTemp_Click(object sender, RoutedEventArgs e)
		{
			// The compressor stop temperature is held in tenths like the set temperature, within
			// -20.0~80.0 ℃.
			ParameterSetupControllerValue(sender
				, itemUnit: "℃"
				, address: 221
				, multiply: 10
				, comment: Range2Str("-20.0~80.0", "℃")
				, lowerRange: -20
				, upperRange: 80);
		}

		private void btnParam_CompStopDev_Click(object sender, RoutedEventArgs e)
		{
			// The stop deviation must be at least 0.1 ℃, so it can never be zero.
			ParameterSetupControllerValue(sender
				, itemUnit: "℃"
				, address: 222
				, multiply: 10
				, comment: Range2Str("0.1~20.0", "℃")
				, lowerRange: 0.1
				, upperRange: 20);
		}

		private void btnParam_LPUnstable_Click(object sender, RoutedEventArgs e)
		{
			// This setting is a count from 1 to 12 rather than seconds, and 0 means unused;
			// address 236 reads index 36.
			var rngStr = Range2Str("1~12", Res2Str("count"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("count")
									, addr: 236
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 12
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[36] == 0);
		}

		private void btnIST_AirBlowing1_Click(object sender, RoutedEventArgs e)
		{
			// The interlock-time group spans addresses 224 to 234 and indexes 24 to 34. Each entry
			// accepts 1~250 seconds, with 0 shown as unused.
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 224
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[24] == 0);
		}

		private void btnIST_AirBlowing2_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 225
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[25] == 0);
		}

		private void btnIST_LP1_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 226
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[26] == 0);
		}

		private void btnIST_HP1_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			// The high-pressure time for cycle 1 is at address 227, reading index 27.
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 227
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[27] == 0);
		}

		private void btnIST_Comp1_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 228
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[28] == 0);
		}

		private void btnIST_LP2_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 229
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[29] == 0);
		}

		private void btnIST_HP2_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 230
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[30] == 0);
		}

		private void btnIST_Comp2_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			// The compressor 2 time is at address 231, reading index 31.
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 231
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[31] == 0);
		}

		private void btnIST_RP_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 232
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[32] == 0);
		}

		private void btnIST_Remote_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 233
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[33] == 0);
		}

		private void btnIST_Heating_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("1~250", Res2Str("sec"));
			// The heating time is at address 234, reading index 34, and closes the interlock-time
			// group.
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: Res2Str("sec")
									, addr: 234
									, mutiply: 1
									, rngStr: rngStr
									, regLowerLimit: 1
									, regUpperLimit: 250
									, matchValue: 0
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[34] == 0);
		}

		private void btnAlarmSetting_LowTemp_Click(object sender, RoutedEventArgs e)
		{
			// In tenths the lower limit is -30.0 × 10 = -300, so the match value -301 lies just
			// below every valid setting. It can therefore mark the alarm as unused without
			// clashing with a real temperature.
			var rngStr = Range2Str("-30.0~150.0", "℃");
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: "℃"
									, addr: 237
									, mutiply: 10
									, rngStr: rngStr
									, regLowerLimit: -30
									, regUpperLimit: 150
									, matchValue: -301
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[37] == -301);
		}

		private void btnAlarmSetting_HighTemp_Click(object sender, RoutedEventArgs e)
		{
			var rngStr = Range2Str("-30.0~150.0", "℃");
			// The high-temperature alarm uses the same -301 marker, at address 238 and index 38.
			SetupControllerValue_SingleMatchedValue(sender
									, targetValue: "℃"
									, addr: 238
									, mutiply: 10
									, rngStr: rngStr
									, regLowerLimit: -30
									, regUpperLimit: 150
									, matchValue: -301
									, matchedStr: Res2Str("unused")
									, equalResult: controller.recent_data[38] == -301);
		}

		private void btnSensorSetting_UseOASensor_Click(object sender, RoutedEventArgs e)
		{
			// The outside-air sensor flag sits at address 220 and index 20, between the AO
			// settings and the compressor stop settings rather than with the other sensor entries.
			XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue(sender
				, controller.recent_data[20]
				, 220
				, true
				, items);
		}

		private void btnSensorSetting_ControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			// The calibration offset is held in tenths and may be negative, from -20.0 to 20.0 ℃.
			ParameterSetupControllerValue(sender
				, itemUnit: "℃"
				, address: 239
				, multiply: 10
				, comment: Range2Str("-20.0~20.0", "℃")
				, lowerRange: -20
				, upperRange: 20);
		}

		private void btnSensorSetting_OATempCal_Click(object sender, RoutedEventArgs e)
		{
			// The outside-air offset uses the same ±20.0 ℃ range at address 240, next to the
			// control-sensor offset at 239.
			ParameterSetupControllerValue(sender
				, itemUnit: "℃"
				, address: 240
				, multiply: 10
				, comment: Range2Str("-20.0~20.0", "℃")
				, lowerRange: -20
				, upperRange: 20);
		}
		#endregion
	}
}
