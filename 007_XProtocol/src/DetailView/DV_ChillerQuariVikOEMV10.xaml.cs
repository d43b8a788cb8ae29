/*
 * Shows one chiller controller's live state and lets the user change its settings and parameters.
 * Each constructor builds the XAML, then Init takes the model declared in the view's resources and
 * wires every setting and parameter button command to a handler in this class. UpdateUI hands each
 * received byte block to the model, then drives named parts of the animation from the model's
 * output flags. InitializeUI resets the model and stops the animation. The handlers read the
 * controller's recent_data, so they need a view that was built with a controller.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// Interaction logic for DV_ChillerQuariVikOEMV10.xaml
	/// </summary>
	public partial class DV_ChillerQuariVikOEMV10 : BaseDetailView
	{
		/// <summary>
		/// Not created here: Init fetches the instance declared under the "model" key of this
		/// view's resources, and the field stays null until Init runs.
		/// </summary>
		private DV_ChillerQuariVikOEMV10Model model = null;

		public DV_ChillerQuariVikOEMV10() : base()
        {
			InitializeComponent();
			Init();
        }

		public DV_ChillerQuariVikOEMV10(Controller ctrl) : base()
		{
			InitializeComponent();
			// The controller has to be assigned before Init, which copies its name into the model;
			// the parameterless constructor leaves it null, so no name is set.
			this.controller = ctrl;
			Init();
		}

		private void Init()
        {
			model = this.Resources["model"] as DV_ChillerQuariVikOEMV10Model;
			if (controller != null) model.ControllerName = controller.Name;

			#region Command Connect
			// Each command's enabled state comes from CanExecutedCommand. The number given to
			// SetSettingCommand and SetParamCommand is the model's slot for the command, not the
			// number the handler writes; for example, slot 7 is the high temperature alarm, which
			// writes 229.
			model.SetCommand_Run(Run, CanExecutedCommand);
			model.SetSettingCommand(0, Setting_Temp, CanExecutedCommand);
			model.SetSettingCommand(1, Setting_CoolingDev, CanExecutedCommand);
			model.SetParamCommand(0, Param_CompDelay, CanExecutedCommand);
			model.SetParamCommand(1, Param_PumpDown, CanExecutedCommand);
			model.SetParamCommand(2, Param_SensorDev, CanExecutedCommand);
			model.SetParamCommand(3, Param_OutageRecovery, CanExecutedCommand);
			model.SetParamCommand(4, Param_StopDelay, CanExecutedCommand);
			model.SetParamCommand(5, Param_CoolingDelay, CanExecutedCommand);
			model.SetParamCommand(6, Param_LowTempAlarm, CanExecutedCommand);
			model.SetParamCommand(7, Param_HighTempAlarm, CanExecutedCommand);
			model.SetParamCommand(8, Param_WarmUpTemp, CanExecutedCommand);
			model.SetParamCommand(9, Param_WarmUpRun, CanExecutedCommand);
			model.SetParamCommand(10, Param_PumpAlarm, CanExecutedCommand);
			model.SetParamCommand(11, Param_LevelAlarm, CanExecutedCommand);
			model.SetParamCommand(12, Param_InverterAlarm, CanExecutedCommand);
			model.SetParamCommand(13, Param_PumpAOMin, CanExecutedCommand);
			model.SetParamCommand(14, Param_PumpAOMax, CanExecutedCommand);

			#endregion
		}

		/// <summary>
		/// The model is updated first because the output flags read below come from the state it
		/// has just taken from data.
		/// </summary>
		public override void UpdateUI(byte[] data)
        {
			model.Update(data);

			UpdateAnimation(ani, "CirculatingPump", model.Output_Pump);
			UpdateAnimation(ani, "RefrigerantPipe", model.Output_Pump);
			UpdateAnimation(ani, "Compressor", model.Output_Comp);
			UpdateAnimation(ani, "SolenoidValve", model.Output_SV);
			// The cooling water pipe runs when either the compressor or the solenoid valve output
			// is on, while the refrigerant pipe above follows the pump output.
			UpdateAnimation(ani, "CoolingWaterPipe", model.Output_Comp || model.Output_SV);
			UpdateAnimation(ani, "Heater", model.Output_Heater);
		}

		#region Setting

		private void Run(object obj)
        {
			// Power uses number 230 with the current value from recent_data[30]. Throughout this
			// view, the number written is 200 plus the recent_data index read for the same item,
			// as with 203 and index 3 or 229 and index 29.
			SetupChangePowerValue(230, (ushort)controller.recent_data[30], 1);
		}

		private void Setting_Temp(object obj)
        {
			Button btn = obj as Button;
			// A scale of 10 goes with ranges written to one decimal place. The bounds appear both
			// as display text and as numeric limits, so changing a range means editing both.
			SetupControllerValue(btn, "℃", 201, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
		}

		private void Setting_CoolingDev(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 202, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}
		#endregion

		#region Param
		private void Param_CompDelay(object obj)
        {
			Button btn = obj as Button;
			// A raw 0 is shown as the unused label instead of a number of seconds. The last
			// argument tells the dialog whether the controller currently holds that marker, read
			// from recent_data[3].
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 203, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
		}

		private void Param_PumpDown(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 204, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void Param_SensorDev(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 205, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
		}

		private void Param_OutageRecovery(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 206, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
		}

		private void Param_StopDelay(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 207, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
		}

		private void Param_CoolingDelay(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 208, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
		}

		private void Param_LowTempAlarm(object obj)
        {
			Button btn = obj as Button;
			// The marker here is 19, compared with the raw recent_data[9] value. The high
			// temperature alarm at 229 uses the same marker.
			SetupControllerValue_SingleMatchedValue(btn, "℃", 209, 10, Range2Str("2.0~80.0", "℃"), 2, 80, true, 19, Res2Str("unused"), controller.recent_data[9] == 19);
		}

		private void Param_WarmUpTemp(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "℃", 210, 10, Range2Str("-46.0~80.0", "℃"), -46, 80);
		}

		private void Param_WarmUpRun(object obj)
        {
			Button btn = obj as Button;

			var items = new ListValueItems();
			items.Add(0, Res2Str("warmingup"));
			items.Add(1, Res2Str("freeze_protection"));

			// Offers only the choices 0 and 1, with the current raw value from recent_data[11]
			// passed in.
			SetupControllerListValue(btn, controller.recent_data[11], 211, true, items);
		}

		private void Param_PumpAlarm(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 212, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
		}

		private void Param_LevelAlarm(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 213, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
		}

		private void Param_InverterAlarm(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 225, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
		}

		private void Param_PumpAOMin(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 226, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void Param_PumpAOMax(object obj)
        {
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 227, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void Param_HighTempAlarm(object obj)
        {
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, "℃", 229, 10, Range2Str("2.0~80.0", "℃"), 2, 80, true, 19, Res2Str("unused"), controller.recent_data[29] == 19);
		}
		#endregion
		/// <summary>
		/// Resets the model and stops the whole animation, so no part keeps showing the state from
		/// earlier data.
		/// </summary>
		public override void InitializeUI()
        {
			model.Init();

			RunAnimation(ani, false);
		}
	}
}
