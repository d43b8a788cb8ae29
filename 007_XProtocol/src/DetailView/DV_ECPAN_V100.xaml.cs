/*
 * The code-behind for a controller detail view: it passes raw data frames to a model held in the
 * view's resources and turns clicks into setup calls on the base class. UpdateUI sends each byte
 * array to model.Update, and InitializeUI calls model.Init. The click and mouse-up handlers read a
 * current byte from controller.recent_data at a fixed index and pass it, with a hex code, to
 * SetupChangePowerValue, ParameterSetupControllerValue or SetupControllerListValue. UpdateUI and
 * InitializeUI need the model that Init sets, and only the Controller constructor calls Init.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Win32;
using Common;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ECPAN_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ECPAN_V100 : BaseDetailView
    {
        /// <summary>
        /// Stays null until Init runs, so after the parameterless constructor it is never assigned.
        /// </summary>
        DV_ECPAN_V100Model model;

        /// <summary>
        /// Builds only the controls; no controller is set and model is left unassigned.
        /// </summary>
        public DV_ECPAN_V100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller must be set before Init, because Init copies its Name into the model.
        /// </summary>
        public DV_ECPAN_V100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The model is the instance declared under the key "model" in the XAML resources, so
            // it exists only after InitializeComponent; the as cast gives null if that resource
            // has another type.
            model = this.Resources["model"] as DV_ECPAN_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// The model does the parsing of the frame; this view keeps no copy of the bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Main power toggle: it passes code 0x0104 and byte 60 with the extra arguments 2 and 1,
        /// while the unit toggles below pass only 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0x0104, (ushort)(controller.recent_data[60]), 2, 1);
        }
        
        #region Temperature_Button
        /// <summary>
        /// Here the fourth argument is 10, while the wind-step buttons pass 1; the last two
        /// arguments give bounds of 0 and 10.
        /// </summary>
        private void btnTemperdev_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : 1.0~10.0.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 0x112, 10, desc, 0, 10);
        }

        /// <summary>
        /// Same call as the deviation button but with code 0x111 and bounds of -20 and 80.
        /// </summary>
        private void btnTempsetting_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : -20.0.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 0x111, 10, desc, -20, 80);
        }
        #endregion

        #region D_Unit_Button
        /// <summary>
        /// Each unit section repeats this pair of handlers; only the codes and the recent_data
        /// index change, and for D those are 0x110, 0x10F and index 71.
        /// </summary>
        private void btnManualwindD_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : 1~5" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 0x110, 1, desc, 0, 5);
        }

        private void btnOpmodeD_Click(object sender, RoutedEventArgs e)
        {
            // Value 0 maps to manual and 1 to auto; the byte at index 71 is passed with the list.
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[71], 0x10F, true, lists);
        }
        #endregion
        #region C_Unit_Button
        private void btnManualwindC_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : 1~5" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 0x10D, 1, desc, 0, 5);
        }

        private void btnOpmodeC_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[68], 0x10C, true, lists);
        }
        #endregion
        #region B_Unit_Button
        private void btnManualwindB_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : 1~5" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 0x10A, 1, desc, 0, 5);
        }

        private void btnOpmodeB_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[65], 0x109, true, lists);
        }
        #endregion
        #region A_Unit_Button
        private void btnManualwindA_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0} : 1~5" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 0x107, 1, desc, 0, 5);
        }

        private void btnOpmodeA_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lists = new ListValueItems();
            lists.Add(0, Res2Str("manual"));
            lists.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[62], 0x106, true, lists);
        }
        #endregion
 
        #region 운전 유무
        /// <summary>
        /// The unit toggles read bytes 61, 64, 67 and 70, three apart, each just before that unit's
        /// mode byte at 62, 65, 68 or 71; their codes 0x105, 0x108, 0x10B and 0x10E also step by
        /// three.
        /// </summary>
        private void imgPowerA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0x105, (ushort)(controller.recent_data[61]), 1);
        }
        private void imgPowerB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0x108, (ushort)(controller.recent_data[64]), 1);
        }

        private void imgPowerC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0x10B, (ushort)(controller.recent_data[67]), 1);
        }

        private void imgPowerD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0x10E, (ushort)(controller.recent_data[70]), 1);
        }
        #endregion

        private delegate void UpdateRealtimGraphDelegate();
    }
}
