/*
 * Shows one controller's live data and lets the user change its settings. Incoming frames pass
 * through UpdateUI into the model taken from the XAML resources. Most button handlers pick a
 * register address, a unit, a range text, a scale and bounds, and pass them to a setup helper.
 * Current values come from the controller's recent_data array at index address minus 200. A
 * separate modal dialog edits the run-step count and fifteen step temperature and run-time pairs,
 * and it calls back into btnSetup15step_Click with the address of the field the user chose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	public partial class DV_BRCOILTYPEDDC470V222 : BaseDetailView
	{
		/// <summary>
		/// Model fetched from the "model" resource. UpdateUI, InitializeUI and the step dialog all
		/// use it. The as cast leaves it null if the resource is missing or has another type.
		/// </summary>
		private DV_BRCOILTYPEDDC470V222Model model;
		/// <summary>
		/// Non-null only while the step dialog is open. The null check in
		/// btnSetupWnd15StepOperationShow_Click relies on this to avoid building a second dialog
		/// from the same button.
		/// </summary>
		private SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;

		/// <summary>
		/// Builds the view with no controller attached. Unlike the other constructor, Init runs
		/// here before the model is fetched.
		/// </summary>
		public DV_BRCOILTYPEDDC470V222()
		{
			InitializeComponent();
			Init();
			this.model = this.Resources["model"] as DV_BRCOILTYPEDDC470V222Model;
		}

		/// <summary>
		/// Main constructor. It keeps the controller whose recent_data array the handlers read, and
		/// shows controllerName in the header text block.
		/// </summary>
		public DV_BRCOILTYPEDDC470V222(Controller ctrl, string controllerName)
		{
			// InitializeComponent has to come first because txtDetailController and the "model"
			// resource exist only after the XAML is loaded.
			InitializeComponent();

			UpdateTextBlock(this.txtDetailController, controllerName);
			this.controller = ctrl;
			model = this.Resources["model"] as DV_BRCOILTYPEDDC470V222Model;
			Init();
		}

		private void Init()
		{

		}
		/// <summary>
		/// Hands a received frame to the model. Null and zero-length frames are dropped here, so
		/// model.Update only ever sees a non-empty buffer.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{

			if( data == null ) return;
			if( data.Length == 0 ) return;
			model.Update(data);

		}
		/// <summary>
		/// Resets what the view shows by delegating to the model's Init.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		/// <summary>
		/// On a power image click, passes register 0xF3 and the word at recent_data index 0x2B
		/// (decimal 43), cast to ushort, to SetupChangePowerValue along with the value 1.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so a localized error box is
			// shown and nothing else happens.
			if( this.controller == null )
			{
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			SetupChangePowerValue(0xF3, (ushort)this.controller.recent_data[0x2B], 1);
		}

		/// <summary>
		/// Setpoint at 0xF8. Scale 10 goes with the one-decimal range text -90.0~50.0, and the
		/// numeric bounds -90 and 50 repeat that text.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 0xf8, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
		}

		/// <summary>
		/// Value at 0xF9, with the same unit and scale as the setpoint but bounded from 0.2 to 20.
		/// </summary>
		private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 0xF9, 10, Range2Str("0.2~20.0", "℃"), 0.2, 20);
		}

		/// <summary>
		/// Seconds value at 0xFB (decimal 251), read from recent_data[251 - 200] = recent_data[51].
		/// The true, 0 and unused-label arguments pair the out-of-range value 0 with the localized
		/// unused text. The last argument is true when the stored value currently equals 0.
		/// </summary>
		private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0xfb;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			// Range text is the localized range label, a colon, min~max, then the unit. With min
			// 1, max 250 and the seconds label, this gives range:1~250 followed by that label.
			// Whole-number formatting matches scale 1.
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);

		}

		/// <summary>
		/// Same seconds pattern as 0xFB, for 0xFC (252, so index 52).
		/// </summary>
		private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0xfc;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Same pattern for 0xFD (index 53), but with a wider 1 to 600 second limit. Zero is still
		/// the unused value.
		/// </summary>
		private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0xfd;
			double min = 1;
			double max = 600;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0xFE (index 54), 1 to 250 seconds, 0 meaning unused.
		/// </summary>
		private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0xfe;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0xFF (index 55), 1 to 250 seconds, 0 meaning unused.
		/// </summary>
		private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0xff;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x100 is 256, so the current value comes from index 56.
		/// </summary>
		private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x100;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Minutes at 0x101, sent through ParameterSetupControllerValue. No sentinel, unused label
		/// or match flag is passed, so 0 has no special label here.
		/// </summary>
		private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x101;
			double min = 1;
			double max = 60;
			String unit = this.Res2Str("minute");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Hours at 0x102 (index 58), 1 to 24, with 0 as the unused value.
		/// </summary>
		private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x102;
			double min = 1;
			double max = 24;
			String unit = this.Res2Str("hours");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Seconds at 0x103 (index 59), 1 to 360, with 0 as the unused value.
		/// </summary>
		private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x103;
			double min = 1;
			double max = 360;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Pressure settings use scale 10 and {1:F1}/{2:F1} formatting, so min 0 and max 50 show as
		/// 0.0~50.0 followed by kgf/㎠. String.Format follows the current culture, so the decimal
		/// separator can differ between machines.
		/// </summary>
		private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x164;
			double min = 0;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Builds the range with Range2Str instead of the inline pattern. Min 0.1 and max 10 first
		/// become 0.1~10.0, and Range2Str then joins that with the unit.
		/// </summary>
		private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x17C;
			double min = 0.1;
			double max = 10;
			String unit = "kgf/㎠";
			String fmt = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Counterpart of 0x164 at 0x165, with the same 0 to 50 bounds and scale 10.
		/// </summary>
		private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x165;
			double min = 0;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Counterpart of 0x17C at 0x17D, with the same 0.1 to 10 bounds.
		/// </summary>
		private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x17D;
			double min = 0.1;
			double max = 10;
			String unit = "kgf/㎠";
			String fmt = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// List setting at 0x168 (360, so index 160). Keys 0 and 1 map to localized labels, and the
		/// stored value is passed along with them.
		/// </summary>
		private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x168;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("standard"));
			data.Add(1, this.Res2Str("pump_down"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// 0x16B (index 163), 0 to 15 at scale 10. Zero is inside the range, so no sentinel is
		/// used.
		/// </summary>
		private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16b;
			double min = 0;
			double max = 15;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// 0x16C (index 164), 0.1 to 10 at scale 10.
		/// </summary>
		private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16c;
			double min = 0.1;
			double max = 10;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Two-entry list at 0x175 (index 173).
		/// </summary>
		private void btnParamDO7_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x175;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("high_step_pressure"));
			data.Add(1, this.Res2Str("expansion_tank"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Two-entry list at 0x104 (260, so index 60).
		/// </summary>
		private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x104;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("unit_cooler"));
			data.Add(1, this.Res2Str("coil_type"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Three-entry list at 0x105 (index 61). btnSetup15step_Click builds the same three keys
		/// and labels again for the step dialog, so an entry added here must also be added there.
		/// </summary>
		private void btnOSRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x105;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("normal"));
			data.Add(1, this.Res2Str("step_2"));
			data.Add(2, this.Res2Str("general_operation_after_step"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Three-entry list at 0x106 (index 62).
		/// </summary>
		private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x106;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("manual"));
			data.Add(1, this.Res2Str("auto"));
			data.Add(2, this.Res2Str("mixing"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Minutes at 0x107, 0 to 60. Unlike the seconds timers, 0 lies inside the range, so no
		/// unused value is passed.
		/// </summary>
		private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x107;
			double min = 0;
			double max = 60;
			String unit = this.Res2Str("minute");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Same 0 to 60 minute bounds at 0x108.
		/// </summary>
		private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x108;
			double min = 0;
			double max = 60;
			String unit = this.Res2Str("minute");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Set and deviation pairs 0x109/0x10A, 0x10F/0x110 and 0x169/0x16A share the same bounds.
		/// Each set value runs 0 to 35 and each deviation 1 to 5, all at scale 10 with one-decimal
		/// range text.
		/// </summary>
		private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x109;
			double min = 0;
			double max = 35;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Deviation paired with 0x109.
		/// </summary>
		private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x10A;
			double min = 1;
			double max = 5;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Set value of the second pair, at 0x10F.
		/// </summary>
		private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x10F;
			double min = 0;
			double max = 35;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Deviation paired with 0x10F.
		/// </summary>
		private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x110;
			double min = 1;
			double max = 5;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Set value of the third pair, at 0x169.
		/// </summary>
		private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x169;
			double min = 0;
			double max = 35;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Deviation paired with 0x169.
		/// </summary>
		private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16A;
			double min = 1;
			double max = 5;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Temperature at 0x10D. It uses the same -90 to 50 bounds and scale 10 as the setpoint at
		/// 0xF8, but goes through ParameterSetupControllerValue.
		/// </summary>
		private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x10D;
			double min = -90;
			double max = 50;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Deviation at 0x10E, bounded 0.2 to 20 like 0xF9.
		/// </summary>
		private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x10E;
			double min = 0.2;
			double max = 20;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Pressure at 0x176. The lower bound -1 formats as -1.0.
		/// </summary>
		private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x176;
			double min = -1;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Deviation at 0x177, 0.1 to 10.
		/// </summary>
		private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x177;
			double min = 0.1;
			double max = 10;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Here the unused state is list key 0, not a sentinel outside a numeric range.
		/// </summary>
		private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x111;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("unused"));
			data.Add(1, this.Res2Str("natural"));
			data.Add(2, this.Res2Str("heater"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Minutes at 0x112, 1 to 60, with no sentinel.
		/// </summary>
		private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x112;
			double min = 1;
			double max = 60;
			String unit = this.Res2Str("minute");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Two-entry list at 0x113.
		/// </summary>
		private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x113;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("cycle"));
			data.Add(1, this.Res2Str("comp_cycle"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Hours at 0x114, 1 to 24.
		/// </summary>
		private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x114;
			double min = 1;
			double max = 24;
			String unit = this.Res2Str("hours");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Hours at 0x115, 1 to 24.
		/// </summary>
		private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x115;
			double min = 1;
			double max = 24;
			String unit = this.Res2Str("hours");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Seconds at 0x116 (278, so index 78), 1 to 250, with 0 as unused.
		/// </summary>
		private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x116;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Three enable flags share the word at 0x117. Each handler passes its own bit as both mask
		/// arguments (0x01 here) with the used and unused labels.
		/// </summary>
		private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x117;
			ushort mask = 0x01;
			SettingBitValue2(sender, addr, mask, mask, this.Res2Str("used"), this.Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x02 of the word at 0x117.
		/// </summary>
		private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x117;
			ushort mask = 0x02;
			SettingBitValue2(sender, addr, mask, mask, this.Res2Str("used"), this.Res2Str("unused"));
		}

		/// <summary>
		/// Bit 0x04 of the word at 0x117.
		/// </summary>
		private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x117;
			ushort mask = 0x04;
			SettingBitValue2(sender, addr, mask, mask, this.Res2Str("used"), this.Res2Str("unused"));
		}

		/// <summary>
		/// This flag has its own register at 0x119 (index 81) and is edited as a 0/1 list, not as a
		/// bit.
		/// </summary>
		private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x119;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("unused"));
			data.Add(1, this.Res2Str("used"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Calibration offsets run -9.9 to 9.9 at scale 10. The range text reads -9.9~9.9 with the
		/// unit.
		/// </summary>
		private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x11E;
			double min = -9.9;
			double max = 9.9;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Temperature offset at 0x120.
		/// </summary>
		private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x120;
			double min = -9.9;
			double max = 9.9;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Pressure offsets at 0x124 to 0x127 and 0x166 to 0x167 use the same ±9.9 bounds.
		/// </summary>
		private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x124;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Offset at 0x125.
		/// </summary>
		private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x125;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Offset at 0x126.
		/// </summary>
		private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x126;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Offset at 0x127.
		/// </summary>
		private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x127;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Offset at 0x166.
		/// </summary>
		private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x166;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Offset at 0x167.
		/// </summary>
		private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x167;
			double min = -9.9;
			double max = 9.9;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Temperature offset at 0x11F.
		/// </summary>
		private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x11F;
			double min = -9.9;
			double max = 9.9;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, (float)10, fmt, min, max);
		}

		/// <summary>
		/// Source list at 0x128 (296, so index 96). Key 0 is localized, while keys 1 and 2 use
		/// fixed, unlocalized labels.
		/// </summary>
		private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x128;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("unused"));
			data.Add(1, "CFM");
			data.Add(2, "CFM2");
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Same list at 0x129.
		/// </summary>
		private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x129;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("unused"));
			data.Add(1, "CFM");
			data.Add(2, "CFM2");
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Percent calibration at 0x12C (index 100), whole numbers -20 to 20 at scale 1.
		/// </summary>
		private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12c;
			double min = -20;
			double max = 20;
			String unit = "%";
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Same bounds at 0x12D.
		/// </summary>
		private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12d;
			double min = -20;
			double max = 20;
			String unit = "%";
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 1, fmt, min, max);
		}

		/// <summary>
		/// Output type list at 0x12A with fixed current and voltage labels. 0x12B below uses the
		/// same keys.
		/// </summary>
		private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12a;
			ListValueItems data = new ListValueItems();
			data.Add(0, "4~20mA");
			data.Add(1, "0~5V");
			data.Add(2, "0~10V");
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Same list at 0x12B.
		/// </summary>
		private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12b;
			ListValueItems data = new ListValueItems();
			data.Add(0, "4~20mA");
			data.Add(1, "0~5V");
			data.Add(2, "0~10V");
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// The unused value -901 is one less than min × scale (-90 × 10 = -900), so it sits just
		/// outside the numeric range. The stored value at index 102 is compared with -901 to set
		/// the match flag.
		/// </summary>
		private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12e;
			double min = -90;
			double max = 80;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -901, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -901);
		}

		/// <summary>
		/// Same -901 rule at 0x12F.
		/// </summary>
		private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x12F;
			double min = -90;
			double max = 80;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -901, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -901);
		}

		/// <summary>
		/// The unused value -11 is one less than -1 × 10 = -10.
		/// </summary>
		private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16d;
			double min = -1;
			double max = 35;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// Same -11 rule at 0x16E.
		/// </summary>
		private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16e;
			double min = -1;
			double max = 35;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// The unused value -401 is one less than -40 × 10 = -400.
		/// </summary>
		private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x16F;
			double min = -40;
			double max = 40;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -401, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -401);
		}

		/// <summary>
		/// Deviation at 0x170, 1 to 10 at scale 10, with no sentinel.
		/// </summary>
		private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x170;
			double min = 1;
			double max = 10;
			String unit = "℃";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			ParameterSetupControllerValue(sender, unit, addr, 10, fmt, min, max);
		}

		/// <summary>
		/// Four limits at 0x171 to 0x174 each use bounds -1 to 50 at scale 10, with -11 as the
		/// unused value.
		/// </summary>
		private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x171;
			double min = -1;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// Same rule at 0x172.
		/// </summary>
		private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x172;
			double min = -1;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// Same rule at 0x173.
		/// </summary>
		private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x173;
			double min = -1;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// Same rule at 0x174.
		/// </summary>
		private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x174;
			double min = -1;
			double max = 50;
			String unit = "kgf/㎠";
			String fmt = String.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -11, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -11);
		}

		/// <summary>
		/// On a defrost image click, applies the same controller check as the power image. It then
		/// passes register 0xF3, the word at index 0x2B, and the values 0x20 and 0x2000 to
		/// SetupChangeDefrostValue.
		/// </summary>
		private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if( this.controller == null )
			{
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			SetupChangeDefrostValue(0xF3, (ushort)this.controller.recent_data[0x2B], 0x20, 0x2000);
		}

		/// <summary>
		/// Two-entry list at 0x178 (index 176).
		/// </summary>
		private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x178;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("high_step_stop"));
			data.Add(1, this.Res2Str("low_high_step_stop"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Minutes at 0x179, 1 to 250, with 0 as unused. The range text is built through Range2Str.
		/// </summary>
		private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x179;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("minute");
			String fmt = Range2Str(String.Format("{0}~{1}", min, max), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// The unused value -501 is one less than -50 × 10 = -500. The range text reads -50.0~150.0
		/// with the unit.
		/// </summary>
		private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x17B;
			double min = -50.0;
			double max = 150.0;
			String unit = "℃";
			String fmt = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, fmt, min, max, true, -501, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == -501);
		}

		/// <summary>
		/// Two-entry list at 0x17A (index 178).
		/// </summary>
		private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 0x17A;
			ListValueItems data = new ListValueItems();
			data.Add(0, this.Res2Str("indi_op"));
			data.Add(1, this.Res2Str("high_step_triggered"));
			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, data);
		}

		/// <summary>
		/// Opens the modal step dialog, which works on the same model. The Owner is set to the
		/// manager's owner window, so WPF keeps the dialog above that window.
		/// </summary>
		private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
		{
			if( this.Setup15step == null )
			{
				Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
				Setup15step.Owner = XProtocolManager.Instance().Owner;

				// Temperature and run-time registers interleave. Step i uses temperature 0x013D +
				// 2i and run time 0x013E + 2i, so i = 2 gives 0x0141 and 0x0142. These are the
				// addresses the callback switch expects.
				ushort addrTemp = 0x013D;
				ushort addrTime = 0x013E;
				for( int i = 0; i < Setup15step.setTempAddr.Length; i++ )
				{
					Setup15step.setTempAddr[i] = addrTemp;
					Setup15step.setRunTimeAddr[i] = addrTime;
					addrTemp += 2;
					addrTime += 2;
				}
				// The type and step-count addresses are 0x0105 and 0x013C, which are also handled
				// in the callback switch.
				Setup15step.setTypeAddr = 0x0105;
				Setup15step.setStepAddr = 0x013C;
				// The dialog reports each edit request through this delegate with the register
				// address. The handler is attached before ShowDialog because ShowDialog blocks
				// until the dialog closes.
				Setup15step.SetBtnHandler += new SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
				Setup15step.ShowDialog();
				// Cleared once the modal dialog closes, so the next click builds a fresh dialog
				// and fills its addresses again.
				Setup15step = null;
			}
		}
		/// <summary>
		/// Maps an address from the step dialog to a setup call. Instead of a sender it passes a
		/// localized title, and the numeric cases also pass the current model property. Addresses
		/// not listed do nothing.
		/// </summary>
		private void btnSetup15step_Click(ushort addr)
		{
			switch( addr )
			{
				case 0x0105:
					ListValueItems data = new ListValueItems();
					data.Add(0, this.Res2Str("normal"));
					data.Add(1, this.Res2Str("step_2"));
					data.Add(2, this.Res2Str("general_operation_after_step"));
					// Same list as btnOSRunType_Click, with the value read from index 0x105 - 200
					// = 61, but false is passed where the button handler passes true.
					SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, data);
					break;
				case 0x013C:
					// Step count from 1 to 15. The step_2 text is reused as the unit label.
					SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
					break;
				// Temperature cases sit at odd addresses 0x013D to 0x0159, two apart. They use
				// scale 10 and the -90.0~50.0 range of the main setpoint.
				case 0x013D:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x013F:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0141:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0143:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0145:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0147:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0149:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x014B:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x014D:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x014F:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0151:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0153:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0155:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0157:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 0x0159:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				// Run-time cases sit at even addresses 0x013E to 0x015A, whole hours 0 to 999 at
				// scale 1. Each one is paired with the temperature one address below it.
				case 0x013E:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0140:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0142:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0144:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0146:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0148:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x014A:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x014C:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x014E:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0150:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0152:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0154:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0156:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x0158:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 0x015A:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;

			}
		}

		/// <summary>
		/// Contact bits share the word at 0x130 (index 104). Each handler passes its own bit,
		/// 0x0001 here, as both mask arguments, with N.C and N.O as the two labels.
		/// </summary>
		private void btnCPCompLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0001;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0002 of 0x130.
		/// </summary>
		private void btnCPCompHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0002;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0004 of 0x130.
		/// </summary>
		private void btnCPOPSLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0004;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0008 of 0x130.
		/// </summary>
		private void btnCPOPSHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0008;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0010 of 0x130.
		/// </summary>
		private void btnCPINTSLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0010;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0020 of 0x130.
		/// </summary>
		private void btnCPINTSHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0020;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0040 of 0x130.
		/// </summary>
		private void btnCPAirBlowOverCurrnet_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0040;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0080 of 0x130.
		/// </summary>
		private void btnCPCondenseFanOverCurrnt_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0080;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0100 of 0x130.
		/// </summary>
		private void btnCPCondenseFan2OverCurrnt_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0100;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Bit 0x0400 of 0x130.
		/// </summary>
		private void btnCPRemoteStop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x130;
			ushort mask = 0x0400;
			SettingBitValue2(sender, addr, mask, mask, "N.C", "N.O");
		}

		/// <summary>
		/// Delay timers at 0x131 to 0x139 and 0x13B run 1 to 250 seconds, with 0 as unused. Here
		/// 0x131 = 305, so the current value comes from index 105.
		/// </summary>
		private void btnCPTimeCompLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x131;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x132, index 106.
		/// </summary>
		private void btnCPTimeCompHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x132;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x133, index 107.
		/// </summary>
		private void btnCPTimeOPSLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x133;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x134, index 108.
		/// </summary>
		private void btnCPTimeOPSHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x134;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x135, index 109.
		/// </summary>
		private void btnCPTimeINTSLowStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x135;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x136, index 110.
		/// </summary>
		private void btnCPTimeINTSHighStep_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x136;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x137, index 111.
		/// </summary>
		private void btnCPTimeAirBlowOverCurrnet_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x137;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x138, index 112.
		/// </summary>
		private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x138;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x139, index 113.
		/// </summary>
		private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x139;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 0x13B = 315, so the current value comes from index 115.
		/// </summary>
		private void btnCPTimeRemoteStop_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ushort addr = 0x13B;
			double min = 1;
			double max = 250;
			String unit = this.Res2Str("sec");
			String fmt = String.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, fmt, min, max, true, 0, this.Res2Str("unused"), this.controller.recent_data[addr - 200] == 0);
		}
	}
}
