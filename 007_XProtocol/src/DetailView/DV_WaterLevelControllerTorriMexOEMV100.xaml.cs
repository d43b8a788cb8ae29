/*
 * Shows the detail view for one water-level controller. The view takes its model from the XAML
 * resources, binds the model's run command and six parameter commands to handler methods, and
 * hands incoming byte frames to the model. Each handler opens a setup dialog with a parameter
 * address and its limits, and some read current values from the controller's latest data.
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
    /// DV_WaterLevelControllerTorriMexOEMV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_WaterLevelControllerTorriMexOEMV100 : BaseDetailView
    {
        private DV_WaterLevelControllerTorriMexOEMV100Model model;

        public DV_WaterLevelControllerTorriMexOEMV100() : base()
        {
            this.InitializeComponent();
            this.Init();
        }

        public DV_WaterLevelControllerTorriMexOEMV100(Controller ctrl) : base()
        {
            this.InitializeComponent();
            // The controller is assigned before Init so that Init can copy its name into the
            // model.
            controller = ctrl;
            this.Init();
        }

        private void Init()
        {
            // The model comes from the resource dictionary rather than being created here, so the
            // markup and this code share one instance.
            model = this.Resources["model"] as DV_WaterLevelControllerTorriMexOEMV100Model;

            if (controller != null)
            {
                model.ControllerName = controller.Name;
            }

            // Every command uses CanExecutedCommand as its enable check, and indices 0 to 5 pick
            // the parameter slot each handler fills.
            model.SetCommand_Run(this.Run, CanExecutedCommand);
            model.SetParamCommand(0, this.Param_OutageRecovery, CanExecutedCommand);
            model.SetParamCommand(1, this.Param_AIPort, CanExecutedCommand);
            model.SetParamCommand(2, this.Param_AI1Cal, CanExecutedCommand);
            model.SetParamCommand(3, this.Param_AI2Cal, CanExecutedCommand);
            model.SetParamCommand(4, this.Param_AI3Cal, CanExecutedCommand);
            model.SetParamCommand(5, this.Param_AI4Cal, CanExecutedCommand);
        }

        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        private void Run(object obj)
        {
            // The current value is read from element 17 of the controller's most recent data.
            this.SetupChangePowerValue(0x00d9, (ushort)controller.recent_data[17], 1);
        }

        private void Param_OutageRecovery(object obj)
        {
            Button b = obj as Button;
            // The bounds 1 and 240 appear both in the range text and as the numeric limits, so the
            // two must change together.
            this.ParameterSetupControllerValue(b, Res2Str("sec"), 0x00c9, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void Param_AIPort(object obj)
        {
            Button b = obj as Button;
            // Values 0 to 3 map to AI1 to AI4, and the current choice is read from element 2 of
            // the latest data.
            ListValueItems values = new ListValueItems();
            values.Add(0, "AI1");
            values.Add(1, "AI2");
            values.Add(2, "AI3");
            values.Add(3, "AI4");
            this.SetupControllerListValue(b, controller.recent_data[2], 0x00ca, true, values);
        }

        private void Param_AI1Cal(object obj)
        {
            Button b = obj as Button;
            // The four calibration handlers differ only in address, from 0x00cb to 0x00ce, and all
            // allow -20 to 20 percent.
            this.ParameterSetupControllerValue(b, "%", 0x00cb, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Param_AI2Cal(object obj)
        {
            Button b = obj as Button;
            this.ParameterSetupControllerValue(b, "%", 0x00cc, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Param_AI3Cal(object obj)
        {
            Button b = obj as Button;
            this.ParameterSetupControllerValue(b, "%", 0x00cd, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Param_AI4Cal(object obj)
        {
            Button b = obj as Button;
            this.ParameterSetupControllerValue(b, "%", 0x00ce, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        public override void InitializeUI()
        {
            // This resets the model through its own Init, which is separate from the view's
            // private Init that wires the commands.
            model.Init();
        }
    }
}
