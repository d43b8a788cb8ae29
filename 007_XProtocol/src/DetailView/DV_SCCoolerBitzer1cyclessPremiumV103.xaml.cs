/*
 * Shows and edits one refrigeration controller's state. UpdateUI feeds each received byte frame
 * into the model declared in XAML, then turns named animations on or off from the model's output
 * flags. While the defrost schedule dialog is open, it also pushes the current clock and ten
 * defrost times into that dialog's chart. Each button handler reads the current setting from the
 * model or from the controller's last frame (controller.recent_data), builds a label, unit,
 * numeric range or option list, and passes them with a fixed register address to an inherited
 * setup helper. Defrost times chosen in the schedule chart come back through ChangeDefrostTime and
 * are written as an hour/minute register pair.
 */
namespace XProtocol.DetailView
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Ink;
	using System.Windows.Input;
	using System.Windows.Media.TextFormatting;
	using XProtocol.DetailView.Models;
	using XProtocol.SetupWindows;

	/// <summary>
	/// DV_SCCoolerBitzer1cyclessPremiumV103.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_SCCoolerBitzer1cyclessPremiumV103 : BaseDetailView
	{
		/// <summary>
		/// Created by the XAML as the resource keyed "model" and fetched in Init. UpdateUI,
		/// InitializeUI and most handlers read settings from it, so it has to be set before any of
		/// them runs.
		/// </summary>
		private DV_SCCoolerBitzer1cyclessPremiumV103Model model = null;
		/// <summary>
		/// Non-null only while the defrost schedule dialog opened by btnSetupDefrostSchedule_Click
		/// is showing. UpdateUI tests it to decide whether to feed the chart.
		/// </summary>
		private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

		/// <summary>
		/// Has the same signature as ShowUI, so a call can be queued on an element's Dispatcher
		/// from another thread.
		/// </summary>
		private delegate void ShowUIDelegate(UIElement el, bool b);

		/// <summary>
		/// Assigns no controller here, so Init only copies a controller name if one is already set.
		/// </summary>
		public DV_SCCoolerBitzer1cyclessPremiumV103()
		{
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// InitializeComponent runs first because it creates the "model" resource that Init looks
		/// up. The controller is stored before Init so that Init can copy its name into the model.
		/// </summary>
		public DV_SCCoolerBitzer1cyclessPremiumV103(Common.Controller ctrl)
		{
			InitializeComponent();
			controller = ctrl;

			Init();
		}

		/// <summary>
		/// Shows or collapses an element from any thread. For false it uses Collapsed rather than
		/// Hidden, so the element also gives up its layout space.
		/// </summary>
		public void ShowUI(UIElement el, bool b)
		{
			// CheckAccess is true only on the thread that owns the element's Dispatcher, and only
			// that thread may set Visibility directly.
			if (el.CheckAccess() == true)
			{
				if (b == true)
					el.Visibility = System.Windows.Visibility.Visible;
				else
					el.Visibility = System.Windows.Visibility.Collapsed;
			}
			else
			{
				// From any other thread the same call is queued asynchronously on the owning
				// Dispatcher, where CheckAccess then passes. ShowUI returns before the change is
				// applied.
				el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
			}
		}

		/// <summary>
		/// The `as` cast leaves model null if the "model" resource has another type. Everything
		/// after this assumes it succeeded.
		/// </summary>
		private void Init()
		{
			model = this.Resources["model"] as DV_SCCoolerBitzer1cyclessPremiumV103Model;
			// The name is copied only when a controller was supplied, as the second constructor
			// does.
			if (controller != null)
				model.ControllerName = this.controller.Name;
		}

		/// <summary>
		/// Called with each received frame. The model is updated before any flag is read, so the
		/// animations and the chart show this frame and not the previous one.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			model.Update(data);

			// The defrost, evaporator fan and solenoid valve animations each follow a single
			// output flag.
			UpdateAnimation(ani, "Defrost", model.DO_Defrost);
			UpdateAnimation(ani, "Evaporator", model.DO_Fan);
			UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
			// Compressor and Pipe run together whenever any of the three compressor outputs is on.
			// For example, DO_CMain off with DO_CY on gives true for both.
			UpdateAnimation(ani, "Compressor", (model.DO_CMain == true || model.DO_CY == true || model.DO_CD == true));
			UpdateAnimation(ani, "Pipe", (model.DO_CMain == true || model.DO_CY == true || model.DO_CD == true));
			// The condenser animation runs if any of the four condenser fan outputs is on and
			// stops only when all four are off.
			UpdateAnimation(ani, "Condensor", (model.DO_CF1 == true || model.DO_CF2 == true || model.DO_CF3 == true || model.DO_CF4 == true));

			// The chart is fed only while the schedule dialog is open. Once
			// btnSetupDefrostSchedule_Click nulls the field after ShowDialog returns, this block
			// is skipped.
			if (defrostScheduleWnd != null)
			{
				// Hour and weekday come straight from the raw frame at their SHORT_DATA_FRAME
				// positions, not from the model.
				defrostScheduleWnd.scheduleChart.SetCurrentTime(data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.RTC_HOUR], data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.RTC_WDAY]);

				// Steps 1 to 10 take their hour and minute from the model. Every step receives the
				// same DEFROST_SCHEDULE_ONOFF byte, so only the first argument says which step is
				// being set.
				defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostCount_Step1Hour, (byte)model.DefrostCount_Step1Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostCount_Step2Hour, (byte)model.DefrostCount_Step2Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostCount_Step3Hour, (byte)model.DefrostCount_Step3Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostCount_Step4Hour, (byte)model.DefrostCount_Step4Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostCount_Step5Hour, (byte)model.DefrostCount_Step5Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostCount_Step6Hour, (byte)model.DefrostCount_Step6Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostCount_Step7Hour, (byte)model.DefrostCount_Step7Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostCount_Step8Hour, (byte)model.DefrostCount_Step8Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostCount_Step9Hour, (byte)model.DefrostCount_Step9Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostCount_Step10Hour, (byte)model.DefrostCount_Step10Min, (ushort)data[(ushort)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_SCHEDULE_ONOFF]);
			}
		}

		/// <summary>
		/// Writes the power control through address 244, seeded with the controller's current
		/// CONTROL1 byte.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so an error box is shown and
			// nothing is written.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// The forced-defrost handler uses the same address 244 and the same CONTROL1 byte. The
			// two differ only in the last argument: 1 here and 2 there.
			SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.CONTROL1], (ushort)1);
		}

		/// <summary>
		/// Sends the forced-defrost request, guarded the same way as the power image. Most handlers
		/// below read controller.recent_data without such a check, so they need a controller to be
		/// set.
		/// </summary>
		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			SetupChangeDefrostValue((ushort)244, (ushort)controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.CONTROL1], (byte)2);
		}

		/// <summary>
		/// Edits the 50% run setpoint at address 258. Its range lies between the base setpoint and
		/// the 75% stop. The base is LP under pressure and temperature-pressure control, and
		/// Setting_Temp under temperature control. For any other ControlType no dialog opens.
		/// </summary>
		private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
		{
			string strRange;

			// TEMP_PRESS is grouped with PRESSURE here, as in each stage handler, so both use LP
			// and the bar unit.
			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Example: Setting_LP 2.0 and Setting_75_50_Stop 3.5 give the range 2.1~3.5 bar.
				// The same two bounds go to the dialog as minimum and maximum.
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_LP + 0.1, model.Setting_75_50_Stop), "bar");
				SetupControllerValue(Res2Str("fifty_percent_run"), string.Format("{0:F1}bar", model.Setting_50_10_Run), "bar", (ushort)258, 10.0, strRange, model.Setting_LP + 0.1, model.Setting_75_50_Stop);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				// Under temperature control the lower bound comes from Setting_Temp instead. For
				// example, Setting_Temp -20.0 gives -19.9 as the minimum.
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_Temp + 0.1, model.Setting_75_50_Stop), "℃");
				SetupControllerValue(Res2Str("fifty_percent_run"), string.Format("{0:F1}bar", model.Setting_50_10_Run), "℃", (ushort)258, 10.0, strRange, model.Setting_Temp + 0.1, model.Setting_75_50_Stop);
			}
		}

		/// <summary>
		/// Edits the 75% stop setpoint at address 259. Its minimum is the 50% run value and its
		/// maximum is one tenth below the 75% run value.
		/// </summary>
		private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
		{
			string strRange;

			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Example: 50% run 2.5 and 75% run 4.0 give 2.5~3.9. The 75% stop may equal the
				// 50% run value but always stays under the 75% run value.
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1), "bar");
				SetupControllerValue(Res2Str("seventy_five_percent_stop"), string.Format("{0:F1}bar", model.Setting_75_50_Stop), "bar", (ushort)259, 10.0, strRange, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1), "℃");
				SetupControllerValue(Res2Str("seventy_five_percent_stop"), string.Format("{0:F1}bar", model.Setting_75_50_Stop), "℃", (ushort)259, 10.0, strRange, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
			}
		}

		/// <summary>
		/// Edits the 75% run setpoint at address 260, from one tenth above the 75% stop up to the
		/// 100% stop.
		/// </summary>
		private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
		{
			string strRange;

			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Example: 75% stop 3.5 and 100% stop 5.0 give 3.6~5.0.
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop), "bar");
				SetupControllerValue(Res2Str("seventy_five_percent_run"), string.Format("{0:F1}bar", model.Setting_75_50_Run), "bar", (ushort)260, 10.0, strRange, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop), "℃");
				SetupControllerValue(Res2Str("seventy_five_percent_run"), string.Format("{0:F1}bar", model.Setting_75_50_Run), "℃", (ushort)260, 10.0, strRange, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
			}
		}

		/// <summary>
		/// Edits the 100% stop setpoint at address 261, from the 75% run value up to one tenth
		/// below the 100% run value.
		/// </summary>
		private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
		{
			string strRange;

			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Example: 75% run 4.0 and 100% run 6.0 give 4.0~5.9.
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, model.Setting_100_Run - 0.1), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_stop"), string.Format("{0:F1}bar", model.Setting_100_Stop), "bar", (ushort)261, 10.0, strRange, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, model.Setting_100_Run - 0.1), "℃");
				SetupControllerValue(Res2Str("one_hundred_percent_stop"), string.Format("{0:F1}bar", model.Setting_100_Stop), "℃", (ushort)261, 10.0, strRange, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
			}
		}

		/// <summary>
		/// Edits the 100% run setpoint at address 262, the top of the chain. Its upper bound is the
		/// fixed 15.0 rather than another setting.
		/// </summary>
		private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
		{
			string strRange;

			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Taken together, the stage handlers keep base < 50% run ≤ 75% stop < 75% run ≤
				// 100% stop < 100% run ≤ 15.0, because each range is read from the current
				// neighbours when the button is pressed. Example: a 100% stop of 5.0 gives
				// 5.1~15.0.
				strRange = Range2Str(string.Format("{0:F1}~15.0", model.Setting_100_Stop + 0.1), "bar");
				SetupControllerValue(Res2Str("one_hundred_percent_run"), string.Format("{0:F1}bar", model.Setting_100_Run), "bar", (ushort)262, 10.0, strRange, model.Setting_100_Stop + 0.1, 15.0f);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				strRange = Range2Str(string.Format("{0:F1}~15.0", model.Setting_100_Stop + 0.1), "℃");
				SetupControllerValue(Res2Str("one_hundred_percent_run"), string.Format("{0:F1}bar", model.Setting_100_Run), "℃", (ushort)262, 10.0, strRange, model.Setting_100_Stop + 0.1, 15.0f);
			}
		}

		/// <summary>
		/// Edits the temperature setpoint at address 255. Under temperature control it is capped
		/// one tenth below the 50% run value. Under temperature-pressure control it gets a fixed
		/// -45.0~100.0. Under pressure control the button does nothing.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				// Example: a 50% run value of -10.0 gives the range -45.0~-10.1.
				string strRange = Range2Str(string.Format("-45.0~{0:F1}", model.Setting_50_10_Run - 0.1), "℃");
				SetupControllerValue(Res2Str("set_temp"), string.Format("{0:F1}℃", model.Setting_Temp), "℃", (ushort)255, 10.0, strRange, -45.0, model.Setting_50_10_Run - 0.1);
			}
			else if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				// Under temperature-pressure control the range is fixed and does not depend on the
				// 50% run value.
				SetupControllerValue(Res2Str("set_temp"), string.Format("{0:F1}℃", model.Setting_Temp), "℃", (ushort)255, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
			}
		}

		/// <summary>
		/// Edits the temperature deviation at address 256 with a fixed 0.1~9.9 range, whatever the
		/// control type.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("temper_dev"), string.Format("{0:F1}℃", model.Setting_TempDev), "℃", (ushort)256, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		/// <summary>
		/// Edits the LP setpoint at address 257, the bottom of the pressure chain, capped one tenth
		/// below the 50% run value.
		/// </summary>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			// Under temperature control neither branch matches and no dialog opens.
			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.PRESSURE ||
				model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMP_PRESS)
			{
				string strRange = Range2Str(string.Format("-1.0~{0:F1}", model.Setting_50_10_Run - 0.1), "bar");
				SetupControllerValue(Res2Str("lp_set"), string.Format("{0:F1}bar", model.Setting_LP), "bar", (ushort)257, 10.0, strRange, -1.0, model.Setting_50_10_Run - 0.1);

			}
		}

		/// <summary>
		/// Edits the outage recovery delay at address 248 through the SingleMatchedValue helper.
		/// Besides the 1~250 range, the 0.0f argument and its "unused" label give the dialog one
		/// extra labelled value. The trailing bool is the comparison of a recent_data entry with
		/// that same 0.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"), (ushort)248, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_STOP_DELAY] == 0);
		}

		/// <summary>
		/// Edits the stop delay at address 249, with the same 1~250 second range and 0 = unused
		/// pairing as the outage recovery handler.
		/// </summary>
		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"), (ushort)249, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_COMP_DELAY] == 0);
		}

		/// <summary>
		/// Edits the compressor delay at address 250 in whole seconds. It passes 1.0 where the
		/// one-decimal settings pass 10.0.
		/// </summary>
		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"), (ushort)250, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_COMP_START_DELAY] == 0);
		}

		/// <summary>
		/// Edits the compressor restart delay at address 251. Its range reaches 600 seconds, wider
		/// than the 250 of its neighbours.
		/// </summary>
		private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"), (ushort)251, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_COMP_RESTART_DELAY] == 0);
		}

		/// <summary>
		/// Edits the condenser fan delay at address 252, again with 0 as the single matched
		/// "unused" value.
		/// </summary>
		private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"), (ushort)252, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_START_DELAY] == 0);
		}

		/// <summary>
		/// Edits the ECO output at address 254, which is either a 1~60 minute value or one of three
		/// labelled numbers. That is why the MultiMatched helper gets the whole list and the raw
		/// ECO_MODE entry instead of a bool.
		/// </summary>
		private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
		{
			// Each Add pairs a number with a label. 0 is "unused", and the negative numbers -1 and
			// -2 are labelled 75% and 100%, which keeps them apart from the 1~60 minute values.
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(-1, "75%");
			lvItems.Add(-2, "100%");

			SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), (ushort)254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, lvItems, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_ECO_MODE]);
		}

		/// <summary>
		/// Selects the DI6 input type at address 396. The oil flow alarm handler reads this same
		/// frame entry to choose its title.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, "OFS");
			lvItems.Add(1, "MPV");

			SetupControllerListValue("DI6", controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.SET_DigitalInput6_Type], (ushort)396, true, lvItems);
		}

		/// <summary>
		/// Sets the control method at address 263: 0 pressure, 1 temperature, 2
		/// temperature-pressure. The setpoint handlers branch on model.ControlType, whose enum has
		/// PRESSURE, TEMPERATURE and TEMP_PRESS members.
		/// </summary>
		private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("pressure"));
			lvItems.Add(1, Res2Str("temper"));
			lvItems.Add(2, Res2Str("temper_pressure"));

			SetupControllerListValue(Res2Str("control_method"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.CONTROL_METHOD], (ushort)263, true, lvItems);
		}

		/// <summary>
		/// Sets the airblow mode at address 264: 0 manual, 1 auto.
		/// </summary>
		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("manual"));
			lvItems.Add(1, Res2Str("auto"));

			SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEW_AIRBLOW_TYPE], (ushort)264, true, lvItems);
		}

		/// <summary>
		/// Sets the condenser fan step at address 265, where 0 is unused and 1 to 4 choose a step.
		/// </summary>
		private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("step1"));
			lvItems.Add(2, Res2Str("step2"));
			lvItems.Add(3, Res2Str("step3"));
			lvItems.Add(4, Res2Str("step4"));

			SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_CONTROL_STEP], (ushort)265, true, lvItems);
		}

		/// <summary>
		/// Sets the condenser fan switching pattern at address 266: 0 sequential or 1 integral
		/// shift.
		/// </summary>
		private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("sequencial_switching"));
			lvItems.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_SHIFT_TYPE], (ushort)266, true, lvItems);
		}

		/// <summary>
		/// Edits the condenser fan HP at address 267. Throughout the view, 10.0 accompanies the
		/// one-decimal ranges and 1.0 the whole-number ones, so a new setting should pair them the
		/// same way.
		/// </summary>
		private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp"), model.OS_CFHP, "bar", (ushort)267, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50);
		}

		/// <summary>
		/// Edits the condenser fan HP deviation at address 268, 0.1~5.0 bar. The int 5 is widened
		/// to double.
		/// </summary>
		private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("condenser_fan_hp_dev"), model.OS_CFHPDev, "bar", (ushort)268, 10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5);
		}

		/// <summary>
		/// Keeps addresses 269 and 318 apart: setting either one to 1 for this view's controller
		/// writes 0 to the other. Address 318 is also the one btnSetupMPSensor_Click writes. Events
		/// from other controllers fail the sender comparison and are ignored.
		/// </summary>
		private void onPreSetup(object sender, ControllerSetupArgs e)
		{
			if (this.controller == sender)
			{
				// Only the value 1 triggers the reset. Writing 0 to either address leaves the
				// other alone, so through this path both may be 0 but not both 1.
				if (e.Address == 269 && e.Value == 1)
				{
					SetValueForController((ushort)318, 0);
				}
				else if (e.Address == 318 && e.Value == 1)
				{
					SetValueForController((ushort)269, 0);
				}
			}
		}

		/// <summary>
		/// Selects the product at address 271: 0 unit cooler or 1 chiller.
		/// </summary>
		private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unit_cooler"));
			lvItems.Add(1, Res2Str("chiller"));

			SetupControllerListValue(Res2Str("product_select"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_PRODUCT_SELECT], (ushort)271, true, lvItems);
		}

		/// <summary>
		/// Selects the screw model at address 272 from three fixed labels that are not looked up
		/// through Res2Str.
		/// </summary>
		private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, "CSH");
			lvItems.Add(1, "HS64");
			lvItems.Add(2, "HS74");

			SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_SCREW_SELECT], (ushort)272, true, lvItems);
		}

		/// <summary>
		/// Selects the compressor start type at address 273: 0 YD or 1 PW.
		/// </summary>
		private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("yd_type"));
			lvItems.Add(1, Res2Str("pw_type"));

			SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_COMP_SELECT], (ushort)273, true, lvItems);
		}

		/// <summary>
		/// Edits the YD switching time at address 274 with one decimal, 0.1~30.0 seconds, keeping 0
		/// as the unused value.
		/// </summary>
		private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), model.CompControl_YDSwitch, Res2Str("sec"), (ushort)274, 10.0, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_YD_SWITCHING_TIME] == 0);
		}

		/// <summary>
		/// Selects the step run mode at address 275 from two options.
		/// </summary>
		private void btnSetupStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("step1_2"));
			lvItems.Add(1, Res2Str("step3_2"));

			SetupControllerListValue(Res2Str("step_run"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.SET_PARAM_CONTROL_STEP], (ushort)275, true, lvItems);
		}

		/// <summary>
		/// Edits the 50% run time at address 276 in minutes, 1~240, or unused.
		/// </summary>
		private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), model.CompControl_50Run, Res2Str("minute"), (ushort)276, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_50_PERCENT_RUN] == 0);
		}

		/// <summary>
		/// Edits the start time at address 277. At 1~999 it has the widest range in seconds of any
		/// setting here.
		/// </summary>
		private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), model.CompControl_StartTime, Res2Str("sec"), (ushort)277, 1.0, Range2Str("1~999", Res2Str("sec")), 1.0, 999.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.SET_PARAM_STEP1_CONTROL_TERM] == 0);
		}

		/// <summary>
		/// The four step delays use consecutive addresses 278 to 281 and the same 1~600 second
		/// range. Each one reads its own STEPn_DELAY frame entry for the unused test.
		/// </summary>
		private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), model.CompControl_Step1Delay, Res2Str("sec"), (ushort)278, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_STEP1_DELAY] == 0);
		}

		private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), model.CompControl_Step2Delay, Res2Str("sec"), (ushort)279, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_STEP2_DELAY] == 0);
		}

		private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), model.CompControl_Step3Delay, Res2Str("sec"), (ushort)280, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_STEP3_DELAY] == 0);
		}

		private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), model.CompControl_Step4Delay, Res2Str("sec"), (ushort)281, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_STEP4_DELAY] == 0);
		}

		/// <summary>
		/// Edits the stop-and-start output at address 391, 1~360 seconds. The 1.0f minimum is
		/// widened to double like the other minimums.
		/// </summary>
		private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), model.CompControl_StopAndStartOut, Res2Str("sec"), (ushort)391, 1.0, Range2Str("1~360", Res2Str("sec")), 1.0f, 360.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.SET_DigitalInput5_Cool_Output] == 0);
		}

		/// <summary>
		/// Turns the LSV output at start on or off at address 253.
		/// </summary>
		private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("lsv_out_at_start"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_LSV_OUT_USE], (ushort)253, true, lvItems);
		}

		/// <summary>
		/// Sets the stop type at address 399. Both lists write 0, 1 or 2; only the labels change.
		/// </summary>
		private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
		{
			// Only TEMPERATURE gets the temperature labels. PRESSURE, TEMP_PRESS and any other
			// value fall to the pressure labels.
			if (model.ControlType == DV_SCCoolerBitzer1cyclessPremiumV103Model.CONTROL_TYPE.TEMPERATURE)
			{
				ListValueItems lvItems = new ListValueItems();
				lvItems.Add(0, Res2Str("time"));
				lvItems.Add(1, Res2Str("temper"));
				lvItems.Add(2, Res2Str("time_temp"));

				SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.STOP_TYPE], (ushort)399, true, lvItems);
			}
			else
			{
				ListValueItems lvItems = new ListValueItems();
				lvItems.Add(0, Res2Str("time"));
				lvItems.Add(1, Res2Str("pressure"));
				lvItems.Add(2, Res2Str("time_press"));

				SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.STOP_TYPE], (ushort)399, true, lvItems);
			}
		}

		/// <summary>
		/// The alarm handlers for addresses 289 through 307 share one pattern: a model value, a
		/// range in seconds or counts, and 0 as the unused value tested against a recent_data
		/// entry. This one takes its title from model.ETC_DI1_Name instead of a resource string.
		/// </summary>
		private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), (ushort)289, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEW_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), model.AlarmSetting_Comp, Res2Str("sec"), (ushort)290, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_COMP_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), model.AlarmSetting_LPIn, Res2Str("sec"), (ushort)291, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_LP_INPUT_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), model.AlarmSetting_HPIn, Res2Str("sec"), (ushort)292, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_HP_INPUT_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), model.AlarmSetting_INT, Res2Str("sec"), (ushort)293, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_INTERLOCK_ALRAM_TIME] == 0);
		}

		/// <summary>
		/// The oil flow alarm at address 294 has two titles. When the DI6 type entry is 0 (OFS in
		/// the DI6 list) it uses the localized oil flow label, otherwise "MPV". The address, range
		/// and unused test are the same either way.
		/// </summary>
		private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
		{
			if (controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.SET_DigitalInput6_Type] == 0)
				SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), model.AlarmSetting_OFSMPV, Res2Str("sec"), (ushort)294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_FLOW_ALRAM_TIME] == 0);
			else
				SetupControllerValue_SingleMatchedValue("MPV", model.AlarmSetting_OFSMPV, Res2Str("sec"), (ushort)294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_FLOW_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), model.AlarmSetting_OLS, Res2Str("sec"), (ushort)295, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_LEVEL_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), model.AlarmSetting_ODS, Res2Str("sec"), (ushort)296, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_DIFFERNTIAL__ALRAM_TIME] == 0);
		}

		private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), model.AlarmSetting_OilFan, Res2Str("sec"), (ushort)297, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_FAN_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), model.AlarmSetting_RP, Res2Str("sec"), (ushort)298, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_REVERSE_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), model.AlarmSetting_Defrost, Res2Str("sec"), (ushort)299, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEFROST_SESING_TIME] == 0);
		}

		private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.AlarmSetting_Remote, Res2Str("sec"), (ushort)300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_REMOTE_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), model.AlarmSetting_CF1, Res2Str("sec"), (ushort)301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_ALRAM_TIME_1] == 0);
		}

		private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), model.AlarmSetting_CF2, Res2Str("sec"), (ushort)302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_ALRAM_TIME_2] == 0);
		}

		private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), model.AlarmSetting_CF3, Res2Str("sec"), (ushort)303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_ALRAM_TIME_3] == 0);
		}

		private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), model.AlarmSetting_CF4, Res2Str("sec"), (ushort)304, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_FAN_ALRAM_TIME_4] == 0);
		}

		private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), model.AlarmSetting_WaterFlow, Res2Str("sec"), (ushort)305, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_WATER_FLOW_ALRAM_TIME] == 0);
		}

		private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), model.AlarmSetting_Overcooling, Res2Str("sec"), (ushort)306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OVERCOOLING_ALRAM_TIME] == 0);
		}

		/// <summary>
		/// Counts instead of seconds: 1~20 occurrences, still with 0 as unused.
		/// </summary>
		private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), model.AlarmSetting_LPUnstable, Res2Str("count"), (ushort)307, 1.0, Range2Str("1~20", Res2Str("count")), 1.0, 20.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_LP_UNSTABLE_ALRAM_TIME] == 0);
		}

		/// <summary>
		/// Edits the HP alarm at address 390 with one decimal, -1.1~50.0 bar, and 0 as the unused
		/// value.
		/// </summary>
		private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), model.AlarmSetting_HP, "bar", (ushort)390, 10.0, Range2Str("-1.1~50.0", "bar"), -1.1, 50.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_HP_ALARM] == 0);
		}

		private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), model.AlarmSetting_DPSet, "bar", (ushort)308, 10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DP_ALARM] == 0);
		}

		/// <summary>
		/// The DP alarm value is at 308 and this delay at 309. ParameterSetupControllerValue
		/// receives no matched value, so the delay has no unused option.
		/// </summary>
		private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("dp_alarm_time"), model.AlarmSetting_DP, Res2Str("sec"), (ushort)309, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
		}

		/// <summary>
		/// Edits the MP alarm at address 394; its delay follows at 395. The unused test reads
		/// recent_data at index 194 directly rather than through a SHORT_DATA_FRAME name.
		/// </summary>
		private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("mp"), model.AlarmSetting_MPSet, "bar", (ushort)394, 10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0f, Res2Str("unused"), controller.recent_data[194] == 0);
		}

		private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("mp_alarm"), model.AlarmSetting_MP, Res2Str("sec"), (ushort)395, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
		}

		/// <summary>
		/// The high and low temperature alarms use -451.0f as their unused value, below their
		/// -45.0~100.0 range, where the other alarms use 0. The same number serves as the matched
		/// value and in the recent_data comparison, so the two must change together.
		/// </summary>
		private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetting_HighTemp, "℃", (ushort)310, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_HIGH_TEMP_ALARM] == -451);
		}

		private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetting_LowTemp, "℃", (ushort)311, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_LOW_TEMP_ALARM] == -451);
		}

		/// <summary>
		/// Passes the clicked Button in place of a title and current value. The (Button) cast
		/// throws InvalidCastException if sender is not a Button, whereas `sender as Button` in
		/// other handlers yields null.
		/// </summary>
		private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue((Button)sender, "℃", (ushort)397, 10.0, "0~150.0℃", 0.0, 150.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_OIL_TEMP_HIGH_ALARM] == 0);
		}

		private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)398, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
		}

		/// <summary>
		/// Edits the supercooling alarm at address 400 with -501.0f as the unused value, below its
		/// -50.0~50.0 range, and the same number in the recent_data comparison.
		/// </summary>
		private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue((Button)sender, "℃", (ushort)400, 10.0, "-50.0~50.0℃", -50.0, 50.0, true, -501.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_SUPERCOOLING_ALARM] == -501);
		}

		/// <summary>
		/// Sensor enable switches: LP 312, HP 313, OP 314, discharge 315, control 316, oil 317, MP
		/// 318, supercooling 319. Each is a 0 unused / 1 used list read from its REMOTE_*_SET
		/// entry.
		/// </summary>
		private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_LP_SET], (ushort)312, true, lvItems);
		}

		private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_HP_SET], (ushort)313, true, lvItems);
		}

		private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_OP_SET], (ushort)314, true, lvItems);
		}

		private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			// Writing 1 here to address 318 is one of the two cases onPreSetup handles by writing
			// 0 to address 269.
			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_MP_SET], (ushort)318, true, lvItems);
		}

		private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_CONTROL_TEMP_SET], (ushort)316, true, lvItems);
		}

		private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_DISCHARGE_TEMP_SET], (ushort)315, true, lvItems);
		}

		private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_OIL_TEMP_SET], (ushort)317, true, lvItems);
		}

		private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_SUPERCOOLING_TEMP_SET], (ushort)319, true, lvItems);
		}

		/// <summary>
		/// The sensor calibrations share the symmetric -9.9~9.9 range: LP 320, HP 321, OP 322 and
		/// MP 326 in bar, and discharge 323, control 324, oil 325 and supercooling 327 in ℃.
		/// </summary>
		private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("lp_cal"), model.SensorCal_LP, "bar", (ushort)320, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}

		private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("hp_cal"), model.SensorCal_HP, "bar", (ushort)321, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}

		private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("op_cal"), model.SensorCal_OP, "bar", (ushort)322, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}

		private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("mp_cal"), model.SensorCal_MP, "bar", (ushort)326, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
		}

		/// <summary>
		/// The temperature calibrations pass `sender as Button`, while the pressure ones pass a
		/// resource title and a model value.
		/// </summary>
		private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)324, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)323, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)325, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)327, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		/// <summary>
		/// Edits the compressor stop temperature at address 282, 0.1~150.0 ℃.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)282, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
		}

		/// <summary>
		/// Selects the injection output mode at address 285. The next three handlers edit its
		/// temperature at 283, stop deviation at 284 and delay at 286.
		/// </summary>
		private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("time"));
			lvItems.Add(2, Res2Str("temper"));

			SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.INJECTION_OUTPUT], (ushort)285, true, lvItems);
		}

		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)283, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
		}

		private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)284, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
		}

		private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, Res2Str("sec"), (ushort)286, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0);
		}

		/// <summary>
		/// Chooses what analog output 1 follows, at address 374. AO2 at 375 offers the same three
		/// sources.
		/// </summary>
		private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("control_temper"));
			lvItems.Add(1, "LP");
			lvItems.Add(2, "HP");

			SetupControllerListValue("AO1", controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.AO_1_TYPE_SET], (ushort)374, true, lvItems);
		}

		private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("control_temper"));
			lvItems.Add(1, "LP");
			lvItems.Add(2, "HP");

			SetupControllerListValue("AO2", controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.AO_2_TYPE_SET], (ushort)375, true, lvItems);
		}

		/// <summary>
		/// The temperature upper limit is at 382 and the lower at 383, each with a fixed
		/// -50.0~100.0 range.
		/// </summary>
		private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)382, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

		private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "℃", (ushort)383, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

		/// <summary>
		/// The pressure limits reverse that address order: upper at 385, lower at 384.
		/// </summary>
		private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "bar", (ushort)385, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
		}

		private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, "bar", (ushort)384, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
		}

		/// <summary>
		/// Selects the defrost method at address 328: 0 unused, 1 heater, 2 natural, 3 hot gas.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("heater"));
			lvItems.Add(2, Res2Str("natural"));
			lvItems.Add(3, Res2Str("hotgas"));

			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_TYPE], (ushort)328, true, lvItems);
		}

		/// <summary>
		/// Selects what starts a defrost at address 329, with options 0 to 3.
		/// </summary>
		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("cycle"));
			lvItems.Add(1, Res2Str("input"));
			lvItems.Add(2, Res2Str("cycle_count"));
			lvItems.Add(3, Res2Str("comp_run_time"));

			SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.DEFROST_RUN_SETTING], (ushort)329, true, lvItems);
		}

		/// <summary>
		/// The defrost cycle is at address 330 in hours, 1~24, and the defrost time at 331 in
		/// minutes, 1~60.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, Res2Str("hours"), (ushort)330, 1.0, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, Res2Str("minute"), (ushort)331, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0);
		}

		/// <summary>
		/// Hot gas LSV control at 392 is a used/unused switch. The hot gas compressor setting at
		/// 393 lists 50%, 75% and 100% after 0 unused.
		/// </summary>
		private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, Res2Str("used"));

			SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEFROST_LSV], (ushort)392, true, lvItems);
		}

		private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("unused"));
			lvItems.Add(1, "50%");
			lvItems.Add(2, "75%");
			lvItems.Add(3, "100%");

			SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEFROST_COMP], (ushort)393, true, lvItems);
		}

		/// <summary>
		/// Sets the defrost count at address 332, 1~10, the same count as the ten steps
		/// SetDefrostTimeForDWController can address.
		/// </summary>
		private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(sender as Button, Res2Str("count"), (ushort)332, 1.0, Range2Str("1~10", Res2Str("count")), 1.0, 10.0);
		}

		/// <summary>
		/// Opens the schedule chart as a modal dialog. The field is set first so UpdateUI can feed
		/// the chart while it is open, and reset to null after ShowDialog returns so later frames
		/// no longer touch the closed window.
		/// </summary>
		private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
		{
			this.defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
			this.defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
			this.defrostScheduleWnd.scheduleChart.eqpNo = 0; // GL Eqp 인 경우 무조건 0
			this.defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
			this.defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
			this.defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
			// A new window is created on each click, so this subscription never stacks on an
			// earlier chart.
			this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
			// The owner is set before ShowDialog so the dialog stays in front of the window held
			// by XProtocolManager.
			this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
			// ShowDialog blocks here until the dialog closes, and only then is the field cleared.
			this.defrostScheduleWnd.ShowDialog();
			this.defrostScheduleWnd = null;
		}

		/// <summary>
		/// Unpacks a 7-byte buffer: bytes 0-1 a UInt16 converter ID in the machine's byte order,
		/// byte 2 the controller ID, 3 the equipment number, 4 the step count, 5 the hour and 6 the
		/// minute. A shorter buffer throws before anything is written.
		/// </summary>
		void ChangeDefrostTime(byte[] buffer)
		{
			// Changes are refused while the controller is running; the user gets an error box and
			// no register is written.
			if (controller.IsRunning)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			ushort converter_id = 0;
			byte controller_id = 0;
			byte eqpNo = 0;
			byte count = 0;
			byte hour = 0;
			byte minute = 0;

			// Example: bytes 05 00 03 00 02 06 1E on a little-endian machine give converter 5,
			// controller 3, equipment 0, step 2 and 06:30, so 6 is written to 334 and 30 to 344.
			converter_id = BitConverter.ToUInt16(buffer, 0);
			controller_id = buffer[2];
			eqpNo = buffer[3];
			count = buffer[4];
			hour = buffer[5];
			minute = buffer[6];

			this.SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
		}

		/// <summary>
		/// Writes one schedule step as two registers, hour then minute. For steps 1 to 10 the hour
		/// goes to 332 + count and the minute to 342 + count, so step 1 is 333/343 and step 10 is
		/// 342/352.
		/// </summary>
		public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			try
			{
				// Without a controller nothing is written and no log text is built.
				if (controller != null)
				{
					ushort hourAddr = 0;
					ushort minuteAddr = 0;

					switch (count)
					{
						case 1: hourAddr = 333; minuteAddr = 343; break;
						case 2: hourAddr = 334; minuteAddr = 344; break;
						case 3: hourAddr = 335; minuteAddr = 345; break;
						case 4: hourAddr = 336; minuteAddr = 346; break;
						case 5: hourAddr = 337; minuteAddr = 347; break;
						case 6: hourAddr = 338; minuteAddr = 348; break;
						case 7: hourAddr = 339; minuteAddr = 349; break;
						case 8: hourAddr = 340; minuteAddr = 350; break;
						case 9: hourAddr = 341; minuteAddr = 351; break;
						case 10: hourAddr = 342; minuteAddr = 352; break;
					}

					// The log text fills the resource format with step, hour and minute. It is
					// attached only to the minute write, giving one log entry for the pair.
					string log = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

					// The hour is written first. If that throws, the catch below skips the minute
					// write and logs the message and stack trace instead of passing the error back
					// to the chart.
					SetValueForController(hourAddr, hour);
					SetValueForController(minuteAddr, minute, log);
				}
			}
			catch (Exception ex)
			{
				Util.Logging.PrintLog("DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Edits the delay after airblow at address 353, titled with ETC_DI1_Name plus the
		/// localized delay word. The range is 1~360 minutes, or unused.
		/// </summary>
		private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("minute"), (ushort)353, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_DEW_AIRBLOW_DELAY] == 0);
		}

		/// <summary>
		/// The delays after cooling (354) and after high temperature (355) take their title and
		/// value from the clicked button, with 0 as unused.
		/// </summary>
		private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue((Button)sender, Res2Str("minute"), (ushort)354, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_ENABLE_DEWCONTROL] == 0);
		}

		private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue((Button)sender, Res2Str("minute"), (ushort)355, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_HIGH_TEMP_ALARM_OUTPUT] == 0);
		}

		/// <summary>
		/// The oil fan and OBCT settings each have a temperature (356, 358) with -45.0~100.0 and a
		/// deviation (357, 359) with 0.1~9.9.
		/// </summary>
		private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, "℃", (ushort)356, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
		}

		private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, "℃", (ushort)357, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, "℃", (ushort)358, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
		}

		private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, "℃", (ushort)359, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		/// <summary>
		/// Resets the view by re-initializing the model; no controller data is read.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		/// <summary>
		/// The LP sensor alarm at 401 (0.1~10.0 bar, 0 unused), its sensing time at 402 (1~600 s)
		/// and the LP deviation at 403 (0.1~5.0 bar) make up the LP sensor settings.
		/// </summary>
		private void btnSetuLPSensorAlram_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue((Button)sender, "bar", (ushort)401, 10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0f, Res2Str("unused"), controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.PARAM_SETTING_LP_SENSOR_ALRAM] == 0);
		}

		private void btnSetupLPSensorSensingTime_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, Res2Str("sec"), (ushort)402, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
		}

		private void btnSetupLPDev_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue((Button)sender, "bar", (ushort)403, 10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
		}

		/// <summary>
		/// Chooses MP or LP at address 404: 0 for MP and 1 for LP.
		/// </summary>
		private void btnSetupMPLP_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvItems = new ListValueItems();
			lvItems.Add(0, Res2Str("mp"));
			lvItems.Add(1, Res2Str("lp"));

			SetupControllerListValue((Button)sender, controller.recent_data[(int)DataFrameConstant.SHORT_DATA_FRAME.REMOTE_MP_LP_SELECT], (ushort)404, true, lvItems);
		}
	}
}
