/*
 * Shows one temperature controller's live state and lets the user change its settings. Incoming
 * bytes go through UpdateUI into the model taken from the control's resources. The model's system
 * flags then switch named parts of the ani animation on or off. Each setup handler builds a
 * localized range text or a list of choices and passes it, with a numeric setting UID, to a
 * base-class setup helper; list settings also pass the current value read from
 * controller.recent_data. All handlers share the controller and model fields, and InitializeUI
 * stops the animation and resets the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XLanguage;
using Common;

namespace XProtocol.DetailView
{
    public partial class DV_TCSS3301L_V321Temp : BaseDetailView
    {
        /// <summary>
        /// Assigned by Init from the control's resources and null until then, so UpdateUI and
        /// InitializeUI rely on a constructor having run Init first.
        /// </summary>
        DV_TCSS3301L_V321TempModel model = null;

        /// <summary>
        /// No controller is assigned here; without one, Init leaves ControllerName unset and
        /// UpdateUI returns before the model is touched.
        /// </summary>
        public DV_TCSS3301L_V321Temp()
        {
            InitializeComponent();
            Init();
        }

        public DV_TCSS3301L_V321Temp(Controller ctrl)
        {
            InitializeComponent();
            // The controller must be set before Init runs, because Init copies its name into the
            // model.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The model is the object declared under the key "model" in this control's resources,
            // so it can only be fetched after InitializeComponent has loaded them; the as cast
            // gives null if that resource has another type.
            model = this.Resources["model"] as DV_TCSS3301L_V321TempModel;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer, or no controller, leaves the model and the animation exactly
            // as they were.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;

            model.Update(data);

            // Either heater being on runs the Defrost element; only when both are off does it
            // stop.
            if (model.System_Heater1 || model.System_Heater2)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Compressor 1 drives its whole circuit as one unit: compressor, condenser, solenoid
            // valve and pipe all start or stop together.
            if (model.System_Comp1)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "Pipe1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "Pipe1", false);
            }

            // Compressor 2 switches its own set of four elements in the same way, independent of
            // compressor 1.
            if (model.System_Comp2)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            // The evaporator element follows the air blower flag alone.
            if (model.System_Airblower)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
        }

        #region SetupWindows
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1.0~75.0℃", Res2Str("range"));
            // UID 201 selects the setting. The fourth argument is 10 where the range text shows
            // one decimal place (the °C settings) and 1 for whole-second settings, and the last
            // two arguments repeat the bounds shown in the text, here 1 and 75.
            SetupControllerValue(sender, "℃", 201, 10, f_range, 1, 75);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            // Cooling and heating tolerance share the same 0.1 to 5.0 °C bounds but have separate
            // UIDs, 202 and 203.
            SetupControllerValue(sender, "℃", 202, 10, f_range, 0.1, 5);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 203, 10, f_range, 0.1, 5);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // The seconds unit comes from the language resources, so the unit and the range text
            // both appear in the user's language.
            SetupControllerValue(sender, Res2Str("sec"), 205, 1, f_range, 1, 240);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 206, 1, f_range, 1, 240);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 207, 1, f_range, 1, 240);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1.0~70.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 208, 10, f_range, 1, 70);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            // List settings pass the current value from recent_data at index UID minus 200, so UID
            // 210 reads index 10; the choices here are the values 1 and 2, shown as step labels.
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            // This is the only range that reaches below zero: a calibration offset from -10.0 to
            // 10.0 °C, with bounds -10 and 10.
            SetupControllerValue(sender, "℃", 212, 10, f_range, -10, 10);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 213, 1, f_range, 1, 240);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 214, 1, f_range, 1, 240);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(sender, Res2Str("sec"), 215, 1, f_range, 1, 240);
        }

        private void btnSetupCompRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("prohibit"));
            items.Add(1, Res2Str("run"));

            // The value 0 is shown as prohibit and 1 as run; UID 216 reads recent_data[16] by the
            // same offset.
            SetupControllerListValue(sender, controller.recent_data[16], 216, true, items);
        }

        private void btnSetupCompContactPoint_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));

            SetupControllerListValue(sender, controller.recent_data[17], 217, true, items);
        }

        private void btnSetupAlarmClear_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto_recovery"));
            items.Add(1, Res2Str("manual_recovery"));

            SetupControllerListValue(sender, controller.recent_data[18], 218, true, items);
        }

        private void btnSetupFanControlRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[19], 219, true, items);
        }

        private void btnSetupFanControlStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string f_range = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // This delay allows up to 600 seconds, while the other second-based delays stop at
            // 240.
            SetupControllerValue(sender, Res2Str("sec"), 220, 1, f_range, 1, 600);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("switching"));

            // UIDs 226 and 227 keep the UID minus 200 indexing, reading recent_data[26] and
            // recent_data[27].
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("switching"));

            SetupControllerListValue(sender, controller.recent_data[27], 227, true, items);
        }
        #endregion SetupWindows
        #region DetailView Specific Functions

        // Display Power
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The power toggle checks for a missing controller and shows a localized error before
            // it reads any data. With a controller present, it sends UID 231 with the current
            // value from recent_data[31], the same offset that the list settings use.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // ushort UID, ushort v_data, ushort size
            SetupChangePowerValue(231, (ushort)controller.recent_data[31], 1);
        }

        #endregion DetailView Specific Functions

        public override void InitializeUI()
        {
            // The ani animation is stopped first, and then the model is reset through its own
            // Init.
            RunAnimation(ani, false);

            model.Init();
        }
    }
}
