/*
 * Runs a WPF detail panel for a single-cycle chiller controller. Setup takes the model from the
 * view's resources, binds a run command, two setting commands and eleven parameter commands to it,
 * and starts a one-second timer that blinks a message panel. Each data buffer passed to UpdateUI
 * is parsed by the model, and the model's system flags then switch named animations on or off. The
 * command handlers read current values from controller.recent_data and open setup dialogs with a
 * hex code, a factor of 10 or 1, and an allowed range. InitializeUI resets the model and stops the
 * animations.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller1CycleV26.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller1CycleV26 : BaseDetailView
    {
        /// <summary>
        /// Comes from the XAML resource named "model", so the bindings and this code share one
        /// instance.
        /// </summary>
        DV_Chiller1CycleV26Model model;
        DispatcherTimer flickerTimer = null;

        public DV_Chiller1CycleV26()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Assigning controller before Init lets Init copy the controller's name into the model.
        /// </summary>
        public DV_Chiller1CycleV26(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }
        private void Init()
        {
            // If the resource is missing or of another type, the cast gives null and the next
            // calls throw.
            model = this.Resources["model"] as DV_Chiller1CycleV26Model;
            if (controller != null) model.ControllerName = controller.Name;
            model.SetCommand_Run(Run, CanExecutedCommand);
            // Setting slots 0 and 1 and parameter slots 0 to 10 tie each handler to a fixed
            // position in the model.
            model.SetSettingCommand(0, Setting_Temp, CanExecutedCommand);
            model.SetSettingCommand(1, Setting_CoolingDev, CanExecutedCommand);
            model.SetParamCommand(0, Param_LowTempAlarm, CanExecutedCommand);
            model.SetParamCommand(1, Param_CompDelay, CanExecutedCommand);
            model.SetParamCommand(2, Param_PumpDown, CanExecutedCommand);
            model.SetParamCommand(3, Param_SensorDev, CanExecutedCommand);
            model.SetParamCommand(4, Param_OutageRecovery, CanExecutedCommand);
            model.SetParamCommand(5, Param_StopDelay, CanExecutedCommand);
            model.SetParamCommand(6, Param_CoolingDelay, CanExecutedCommand);
            model.SetParamCommand(7, Param_CompAlarm, CanExecutedCommand);
            model.SetParamCommand(8, Param_LPAlarm, CanExecutedCommand);
            model.SetParamCommand(9, Param_WarmUpRun, CanExecutedCommand);
            model.SetParamCommand(10, Param_WarmUpTemp, CanExecutedCommand);

            flickerTimer = new DispatcherTimer();
            flickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            flickerTimer.Interval = new TimeSpan(0, 0, 1);
            flickerTimer.Start();
            // The timer restarts whenever the view is loaded and stops when it is unloaded, so the
            // blink halts while the view is off screen.
            Loaded += (s, e) => flickerTimer.Start();
            Unloaded += (s, e) => flickerTimer.Stop();
        }

        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Hidden keeps the panel's layout space, so nearby elements do not shift while it
            // blinks; a Collapsed panel becomes Visible on the next tick.
            if (stkFlickerMessage.Visibility == Visibility.Visible)
                stkFlickerMessage.Visibility = Visibility.Hidden;
            else
                stkFlickerMessage.Visibility = Visibility.Visible;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model must parse the data first, because every flag read below comes from it.
            model.Update(data);
            UpdateAnimation(ani, "CirculatingPump", model.System_Pump);
            UpdateAnimation(ani, "Compressor", model.System_Comp);
            UpdateAnimation(ani, "SolenoidValve", model.System_SV);
            // The cooling water pipe animates when either the compressor or the solenoid valve is
            // on, but water flows only when the valve and the water supply are both on.
            UpdateAnimation(ani, "CoolingWaterPipe", model.System_Comp || model.System_SV);
            UpdateAnimation(ani, "RefrigerantPipe", model.System_Pump);
            UpdateAnimation(ani, "Water", model.System_SV && model.System_WaterSupply);
            UpdateAnimation(ani, "Heater", model.System_Heater);
        }
        private void Run(object obj)
        {
            // Passes byte 29 of the latest data as the current power value.
            SetupChangePowerValue((ushort)0xe5, (ushort)controller.recent_data[29], 1);
        }
        private void Setting_Temp(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 0xc9, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }
        private void Setting_CoolingDev(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 0xca, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void Param_LowTempAlarm(object obj)
        {
            Button b = obj as Button;
            // The last argument is true when byte 9 of the latest data equals 19, which is the
            // value paired with the "unused" label.
            SetupControllerValue_SingleMatchedValue(b, "℃", 0xd1, 10, Range2Str("2.0~80.0", "℃"), 2, 80, true, 19, Res2Str("unused"), controller.recent_data[9]==19);
        }
        private void Param_CompDelay(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue_SingleMatchedValue(b, Res2Str("sec"), 0xcb, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }
        private void Param_PumpDown(object obj)
        {
            Button b = obj as Button;
            // Here the matched value 0 shows as "LP" rather than "unused".
            SetupControllerValue_SingleMatchedValue(b, Res2Str("sec"), 0xcc, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[4] == 0);
        }
        private void Param_SensorDev(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 0xcd, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void Param_OutageRecovery(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, Res2Str("sec"), 0xce, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void Param_StopDelay(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, Res2Str("sec"), 0xcf, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void Param_CoolingDelay(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, Res2Str("sec"), 0xd0, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void Param_CompAlarm(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue_SingleMatchedValue(b, Res2Str("sec"), 0xd4, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }
        private void Param_LPAlarm(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue_SingleMatchedValue(b, Res2Str("minute"), 0xd5, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }
        private void Param_WarmUpRun(object obj)
        {
            Button b = obj as Button;
            // Offers two choices, 0 for warm-up and 1 for freeze protection, and starts from byte
            // 11 of the latest data.
            SetupWindows.ListValueItems l = new SetupWindows.ListValueItems();
            l.Add(0, Res2Str("warmingup"));
            l.Add(1, Res2Str("freeze_protection"));
            SetupControllerListValue(b, controller.recent_data[11], 0xd3, true, l);
        }
        private void Param_WarmUpTemp(object obj)
        {
            Button b = obj as Button;
            // Allows down to -46.0 ℃, one degree below the temperature setting's lower limit.
            SetupControllerValue(b, "℃", 0xd2, 10, Range2Str("-46.0~80.0", "℃"), -46, 80);
        }

        public override void InitializeUI()
        {
            model.Init();
            // Passing false leaves every animation stopped until the next data arrives.
            RunAnimation(ani, false);
        }
    }
}
