/*
 * Drives a WPF detail panel for one HVAC controller. Each data frame goes through UpdateUI: the
 * XAML-declared model decodes the bytes, and the animation control `ani` is then filled with area,
 * run state, temperature, humidity, damper and output values. The per-zone A–G settings are also
 * copied into the step-setup window's model once that window has been opened. The click handlers
 * write settings back through base-class helpers. Each handler names a word address, and the
 * current value is read from controller.recent_data at that address minus 200. The schedule dialog
 * and the step-setup window are modal. Their edits are written back in StepSetup_Click and
 * btnSchedule_Click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using Util;
using Common;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    public partial class DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 : BaseDetailView
    {
        /// <summary>
        /// Decoded state of the controller. It is taken from the XAML resource "model" in Init and
        /// refreshed by every UpdateUI call. UpdateSetupModel and the schedule dialog read from it.
        /// </summary>
        DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100Model model = null;
        /// <summary>
        /// The step-setup window. OnSelectStepClick builds a new one each time. The field keeps
        /// pointing at the last window after it closes, so later frames still feed its model.
        /// </summary>
        SetupWndForBralatecSavingEnergyV100 setupStep = null;
        /// <summary>
        /// Stays null until the step-setup window is first opened. UpdateSetupModel uses that null
        /// as the sign that there is nothing to push into yet.
        /// </summary>
        SetupWndForBralatecSavingEnergyV100Model setupStepModel = null;

        /// <summary>
        /// Assigns no controller here. Init then leaves ControllerName alone, and imgPower_MouseUp
        /// shows its error dialog instead of writing.
        /// </summary>
        public DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100()
        {
            InitializeComponent();
            Init();
        }

        public DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100(Controller ctrl)
        {
            InitializeComponent();
            // Must be set before Init, because Init copies controller.Name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The `as` cast gives null if the resource is missing or of another type. The lines
            // after it and every later handler use model without checking.
            model = this.Resources["model"] as DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            // Clicking the step area in the animation opens the step-setup window through
            // OnSelectStepClick.
            ani.OnSelectStepClick += new EventHandler(OnSelectStepClick);
        }

        /// <summary>
        /// Creates the window and keeps its model, so UpdateSetupModel can fill it. Edits in the
        /// window go to StepSetup_Click. The window is not shown here; OnSelectStepClick does that
        /// after filling it.
        /// </summary>
        private void CreateSetuupStepWnd()
        {
            setupStep = new SetupWndForBralatecSavingEnergyV100();
            setupStepModel = setupStep.Getmodel();
            setupStep.OnCurStepClick += StepSetup_Click;
        }

        /// <summary>
        /// Copies eleven per-zone settings for the seven zones A–G, 77 values in all, from the
        /// decoded model into the step-setup model. Before the window has ever been opened,
        /// setupStepModel is null and the method does nothing.
        /// </summary>
        private void UpdateSetupModel()
        {
            if (model == null || setupStepModel == null)
                return;

            // Naming pattern: the model's AZONE_X maps to the setup model's XA, and so on through
            // G.
            setupStepModel.EAFanA = model.AZONE_EAFan;
            setupStepModel.EAFanB = model.BZONE_EAFan;
            setupStepModel.EAFanC = model.CZONE_EAFan;
            setupStepModel.EAFanD = model.DZONE_EAFan;
            setupStepModel.EAFanE = model.EZONE_EAFan;
            setupStepModel.EAFanF = model.FZONE_EAFan;
            setupStepModel.EAFanG = model.GZONE_EAFan;
            // Supply-fan settings follow the same zone-letter pattern as the exhaust fans above.
            setupStepModel.SAFanA = model.AZONE_SAFan;
            setupStepModel.SAFanB = model.BZONE_SAFan;
            setupStepModel.SAFanC = model.CZONE_SAFan;
            setupStepModel.SAFanD = model.DZONE_SAFan;
            setupStepModel.SAFanE = model.EZONE_SAFan;
            setupStepModel.SAFanF = model.FZONE_SAFan;
            setupStepModel.SAFanG = model.GZONE_SAFan;
            // The model's WaterSpray values feed the setup model's WaterValve properties.
            setupStepModel.WaterValveA = model.AZONE_WaterSpray;
            setupStepModel.WaterValveB = model.BZONE_WaterSpray;
            setupStepModel.WaterValveC = model.CZONE_WaterSpray;
            setupStepModel.WaterValveD = model.DZONE_WaterSpray;
            setupStepModel.WaterValveE = model.EZONE_WaterSpray;
            setupStepModel.WaterValveF = model.FZONE_WaterSpray;
            setupStepModel.WaterValveG = model.GZONE_WaterSpray;
            // Coil values per zone A–G.
            setupStepModel.CoilA = model.AZONE_Coil;
            setupStepModel.CoilB = model.BZONE_Coil;
            setupStepModel.CoilC = model.CZONE_Coil;
            setupStepModel.CoilD = model.DZONE_Coil;
            setupStepModel.CoilE = model.EZONE_Coil;
            setupStepModel.CoilF = model.FZONE_Coil;
            setupStepModel.CoilG = model.GZONE_Coil;
            // The model's Humidify values feed the setup model's Humi properties.
            setupStepModel.HumiA = model.AZONE_Humidify;
            setupStepModel.HumiB = model.BZONE_Humidify;
            setupStepModel.HumiC = model.CZONE_Humidify;
            setupStepModel.HumiD = model.DZONE_Humidify;
            setupStepModel.HumiE = model.EZONE_Humidify;
            setupStepModel.HumiF = model.FZONE_Humidify;
            setupStepModel.HumiG = model.GZONE_Humidify;
            // Damper1 through Damper5 use the same pattern: digit first, then the zone letter.
            setupStepModel.Damper1A = model.AZONE_Damper1;
            setupStepModel.Damper1B = model.BZONE_Damper1;
            setupStepModel.Damper1C = model.CZONE_Damper1;
            setupStepModel.Damper1D = model.DZONE_Damper1;
            setupStepModel.Damper1E = model.EZONE_Damper1;
            setupStepModel.Damper1F = model.FZONE_Damper1;
            setupStepModel.Damper1G = model.GZONE_Damper1;
            setupStepModel.Damper2A = model.AZONE_Damper2;
            setupStepModel.Damper2B = model.BZONE_Damper2;
            setupStepModel.Damper2C = model.CZONE_Damper2;
            setupStepModel.Damper2D = model.DZONE_Damper2;
            setupStepModel.Damper2E = model.EZONE_Damper2;
            setupStepModel.Damper2F = model.FZONE_Damper2;
            setupStepModel.Damper2G = model.GZONE_Damper2;
            setupStepModel.Damper3A = model.AZONE_Damper3;
            setupStepModel.Damper3B = model.BZONE_Damper3;
            setupStepModel.Damper3C = model.CZONE_Damper3;
            setupStepModel.Damper3D = model.DZONE_Damper3;
            setupStepModel.Damper3E = model.EZONE_Damper3;
            setupStepModel.Damper3F = model.FZONE_Damper3;
            setupStepModel.Damper3G = model.GZONE_Damper3;
            setupStepModel.Damper4A = model.AZONE_Damper4;
            setupStepModel.Damper4B = model.BZONE_Damper4;
            setupStepModel.Damper4C = model.CZONE_Damper4;
            setupStepModel.Damper4D = model.DZONE_Damper4;
            setupStepModel.Damper4E = model.EZONE_Damper4;
            setupStepModel.Damper4F = model.FZONE_Damper4;
            setupStepModel.Damper4G = model.GZONE_Damper4;
            setupStepModel.Damper5A = model.AZONE_Damper5;
            setupStepModel.Damper5B = model.BZONE_Damper5;
            setupStepModel.Damper5C = model.CZONE_Damper5;
            setupStepModel.Damper5D = model.DZONE_Damper5;
            setupStepModel.Damper5E = model.EZONE_Damper5;
            setupStepModel.Damper5F = model.FZONE_Damper5;
            setupStepModel.Damper5G = model.GZONE_Damper5;

            // Called once, after all 77 assignments, so the window refreshes from a complete set
            // rather than after each property.
            setupStepModel.UIUpdate();
        }

        /// <summary>
        /// Entry point for each received frame. It decodes the frame, fills the animation model
        /// and, when a step-setup model exists, brings it up to date.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, so the display keeps the last decoded values.
            if (data == null) return;
            if (data.Length == 0) return;

            // Decoding must run first, because every line below reads values from this frame.
            model.Update(data);

            // State_Area picks the area letter: 0 gives "A" and 6 gives "G". With 3 the chain
            // gives "D". Any value outside 0–6, such as 7, clears the label to "".
            ani.GetModel().CurStep = model.State_Area == 0 ? "A" : model.State_Area == 1 ? "B" : model.State_Area == 2 ? "C" :
                                        model.State_Area == 3 ? "D" : model.State_Area == 4 ? "E" : model.State_Area == 5 ? "F" :
                                        model.State_Area == 6 ? "G" : "";

            // Localised "run" text when System_Run is true, otherwise "stop2".
            ani.GetModel().CurState = model.System_Run == true ? Res2Str("run") : Res2Str("stop2");

            // Each reading is shown as the value's default text followed by its unit, ℃ for
            // temperature and % for humidity. The same applies to OA, SA, RA, EA and the mixed-air
            // pair below.
            ani.GetModel().OATemp = $"{model.State_OA_Temp}℃";
            ani.GetModel().OAHumi = $"{model.State_OA_Humi}%";

            ani.GetModel().SATemp = $"{model.State_SA_Temp}℃";
            ani.GetModel().SAHumi = $"{model.State_SA_Humi}%";

            ani.GetModel().RATemp = $"{model.State_RA_Temp}℃";
            ani.GetModel().RAHumi = $"{model.State_RA_Humi}%";

            ani.GetModel().EATemp = $"{model.State_EA_Temp}℃";
            ani.GetModel().EAHumi = $"{model.State_EA_Humi}%";

            ani.GetModel().MATemp = $"{model.State_MIX_Temp}℃";
            ani.GetModel().MAHumi = $"{model.State_MIX_Humi}%";

            // Damper openings are passed through unchanged from the model's State_DamperN_INT
            // values.
            ani.GetModel().Damper1Open = model.State_Damper1_INT;
            ani.GetModel().Damper2Open = model.State_Damper2_INT;
            ani.GetModel().Damper3Open = model.State_Damper3_INT;
            ani.GetModel().Damper4Open = model.State_Damper4_INT;
            ani.GetModel().Damper5Open = model.State_Damper5_INT;

            // The right-hand fan picture follows the supply-fan output and the left-hand one the
            // exhaust-fan output.
            ani.GetModel().RigthFan = model.Output_SAFan;
            ani.GetModel().LeftFan = model.Output_EAFan;
            // As written, the animation's Humidifier follows Output_WaterSpray and its WaterValve
            // follows Output_Humidify. Changing either line changes which picture moves with which
            // output.
            ani.GetModel().Humidifier = model.Output_WaterSpray;
            ani.GetModel().WaterValve = model.Output_Humidify;
            ani.GetModel().Coil = model.Output_Coil;

            // Runs after every property is set, so the animation refreshes once per frame with
            // consistent values.
            ani.GetModel().ModelDataUpdate();

            // Keeps an opened (or previously opened) step-setup window in step with the live
            // per-zone settings.
            UpdateSetupModel();
        }

        /// <summary>
        /// Resets the decoded model through its own Init.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Opens the step-setup window modally. Any earlier window reference is discarded first, so
        /// each opening starts from a freshly created window.
        /// </summary>
        public void OnSelectStepClick(object sender, EventArgs e)
        {
            if (setupStep != null)
                setupStep = null;

            // The order matters. The window and its model must exist before UpdateSetupModel can
            // fill them, and they must be filled before ShowDialog displays them.
            CreateSetuupStepWnd();
            UpdateSetupModel();
            // Blocks until the window closes. Edits made inside it reach the controller through
            // StepSetup_Click while it is open.
            setupStep.ShowDialog();
        }

        /// <summary>
        /// Power toggle on the power image. Unlike most handlers here, it checks for a missing
        /// controller and shows an error dialog instead of writing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 0x100 is address 256. Its current value sits at recent_data[56], which is the same
            // address-minus-200 offset used by all the other handlers.
            SetupChangePowerValue(0x100, (ushort)controller.recent_data[56], 1);
        }

        #region 제어 판넬

        /// <summary>
        /// Parameter at address 314, whose current value is recent_data[114]. The range is 1–250
        /// seconds with a step of 1. The `false` flag here differs from the `true` passed by the
        /// sensing handlers.
        /// </summary>
        private void btnPram_PowerReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 314;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            // The last argument is true when the cached word is zero. It goes together with the
            // matched value 0 and the localised "unused" label.
            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, false, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        /// <summary>
        /// Same form as the power-return setting, one word higher at address 315 (cache index 115).
        /// </summary>
        private void btnPram_StopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 315;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, false, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        /// <summary>
        /// Fills the schedule dialog from the decoded model. If the dialog is accepted, the changed
        /// schedule words are written back to the controller.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Only options that are on are ticked. A day whose use flag is false keeps whatever
            // state the new dialog starts with.
            ScheduleWndForHVAC scheduleWnd = new ScheduleWndForHVAC();

            if (model.Schedule_Use) scheduleWnd.chkUseSchedule.IsChecked = true;

            // Day index 0 is Sunday and 6 is Saturday. The stored hour is used directly as the
            // combo box's SelectedIndex, so hour 8 selects the ninth entry.
            if (model.Schedule_DayUse[0]) scheduleWnd.chkSundayUse.IsChecked = true;
            scheduleWnd.cmbSundayStartTime.SelectedIndex = model.Schedule_StartHour[0];
            scheduleWnd.cmbSundayEndTime.SelectedIndex = model.Schedule_StopHour[0];

            if (model.Schedule_DayUse[1]) scheduleWnd.chkMondayUse.IsChecked = true;
            scheduleWnd.cmbMondayStartTime.SelectedIndex = model.Schedule_StartHour[1];
            scheduleWnd.cmbMondayEndTime.SelectedIndex = model.Schedule_StopHour[1];

            if (model.Schedule_DayUse[2]) scheduleWnd.chkTuesdayUse.IsChecked = true;
            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_StartHour[2];
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_StopHour[2];

            if (model.Schedule_DayUse[3]) scheduleWnd.chkWednsdayUse.IsChecked = true;
            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_StartHour[3];
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_StopHour[3];

            if (model.Schedule_DayUse[4]) scheduleWnd.chkThursdayUse.IsChecked = true;
            scheduleWnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_StartHour[4];
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_StopHour[4];

            if (model.Schedule_DayUse[5]) scheduleWnd.chkFridayUse.IsChecked = true;
            scheduleWnd.cmbFridayStartTime.SelectedIndex = model.Schedule_StartHour[5];
            scheduleWnd.cmbFridayEndTime.SelectedIndex = model.Schedule_StopHour[5];

            if (model.Schedule_DayUse[6]) scheduleWnd.chkSaturdayUse.IsChecked = true;
            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_StartHour[6];
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_StopHour[6];

            // ShowDialog returns true only when the dialog is accepted. Cancelling skips every
            // write.
            if (scheduleWnd.ShowDialog().Value)
            {
                // While the controller is running, nothing is written, including the use flag and
                // the day mask.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // Walks the schedule words in order. Start hours for Sunday–Saturday are at
                // 356–362, and end hours for Sunday–Saturday are at 363–369.
                ushort wAddr;
                ushort value = 0;

                // Use Schedule
                SetValueForController(354, scheduleWnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                // Writing starts at Sunday's start hour. Each later line moves the address forward
                // by exactly one.
                wAddr = 356;
                value = (ushort)scheduleWnd.cmbSundayStartTime.SelectedIndex;
                // A word is written only if its hour differs from the high byte of the cached word
                // at that address. The hour goes into the high byte, so hour 9 is written as
                // 0x0900 = 2304.
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbMondayStartTime.SelectedIndex;
                // `++wAddr` runs inside the comparison, before the write uses wAddr. It advances
                // even when no write happens. Moving or dropping one increment shifts every later
                // day onto the wrong address.
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbThursdayStartTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbFridayStartTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                // Sunday's end hour follows Saturday's start hour, at address 363.
                value = (ushort)scheduleWnd.cmbSundayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbMondayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbThursdayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                value = (ushort)scheduleWnd.cmbFridayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);

                // Saturday's end hour is the last word, at address 369.
                value = (ushort)scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                if (value != CalAddress.mGetConverterAddrToHighByte(controller.byte_recent_data, ++wAddr))
                    SetValueForController(wAddr, (byte)value << 8);


                // Bit mask of enabled days, written to address 355. Sunday is 0x01, Monday 0x02,
                // and so on up to Saturday at 0x40. Bit 7 stays clear.
                byte ScheduleUser = 0;

                // Example: Monday and Friday ticked gives 0x02 | 0x20 = 0x22 = 34. All five
                // weekdays give 0x3E = 62.
                if (scheduleWnd.chkSundayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x01);
                if (scheduleWnd.chkMondayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x02);
                if (scheduleWnd.chkTuesdayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x04);
                if (scheduleWnd.chkWednsdayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x08);
                if (scheduleWnd.chkThursdayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x10);
                if (scheduleWnd.chkFridayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x20);
                if (scheduleWnd.chkSaturdayUse.IsChecked.Value) ScheduleUser = (byte)(ScheduleUser | 0x40);

                // The day mask is written last, together with the "changed_schedule" message key.
                // It is written even when it has not changed.
                SetValueForController(355, ScheduleUser, Res2Str("changed_schedule"));
            }
        }

        #endregion

        #region 컨트롤 판넬 상세설정

        /// <summary>
        /// Address 316 holds one contact-type bit per input. Each button toggles its own bit
        /// between the labels "N.C" and "N.O". The exhaust fan uses bit 0 (value 1).
        /// </summary>
        private void btnCP_EAFan_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 1;

            // The same bit value is passed for both bit arguments. Only that bit of word 316 is
            // addressed.
            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// The supply fan uses bit 1 (value 2) of word 316.
        /// </summary>
        private void btnCP_SAFan_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 2;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// DI3 to DI10 take bits 2 through 9 of word 316, with values 4 through 512 in the handlers
        /// below.
        /// </summary>
        private void btnCP_DI3_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 4;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI4_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 8;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI5_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 16;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI6_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 32;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI7_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 64;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }
        private void btnCP_DI8_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 128;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI9_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 256;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        private void btnCP_DI10_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 512;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Halon uses bit 10 (value 1024).
        /// </summary>
        private void btnCP_Halon_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 1024;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Remote uses bit 11 (value 2048), the highest of the twelve bits used in word 316.
        /// </summary>
        private void btnCP_Remote_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 316;
            ushort bit = 2048;

            SettingBitValue(sender, dAddr, bit, bit, "N.C", "N.O");
        }

        #endregion

        #region 센싱 상세설정

        /// <summary>
        /// Exhaust-fan sensing time at address 317 (cache index 117), 1–250 seconds. A cached zero
        /// goes with the "unused" label.
        /// </summary>
        private void btnSensing_EAFan_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 317;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        /// <summary>
        /// Supply-fan sensing time at address 318 (cache index 118), with the same range and the
        /// same zero-as-unused pairing.
        /// </summary>
        private void btnSensing_SAFan_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 318;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        private void btnSensing_DI3_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI4_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI5_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI6_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI7_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI8_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI9_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSensing_DI10_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Halon setting at address 327 (cache index 127). It has the same 1–250 range as the
        /// sensing times but is shown in ℃.
        /// </summary>
        private void btnSensing_Halon_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 327;
            double min = 1;
            double max = 250;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        /// <summary>
        /// Remote setting at address 328 (cache index 128), 1–250 ℃.
        /// </summary>
        private void btnSensing_Remote_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 328;
            double min = 1;
            double max = 250;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            SetupControllerValue_SingleMatchedValue(sender, unit, dAddr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[dAddr - 200] == 0);
        }

        #region 센서 상세설정

        /// <summary>
        /// Word 379 holds sensor enable bits: SA is bit 0 (1), RA bit 1 (2), EA bit 2 (4) and MIX
        /// bit 3 (8). Each is toggled between the localised used and unused labels.
        /// </summary>
        private void btnSensor_Use_SA_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 379;
            ushort bit = 1;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// RA sensor enable, bit value 2 of word 379.
        /// </summary>
        private void btnSensor_Use_RA_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 379;
            ushort bit = 2;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// EA sensor enable, bit value 4 of word 379.
        /// </summary>
        private void btnSensor_Use_EA_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 379;
            ushort bit = 4;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// MIX sensor enable, bit value 8 of word 379.
        /// </summary>
        private void btnSensor_Use_MIX_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 379;
            ushort bit = 8;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// OA temperature calibration at address 380. It passes 10 where whole-number settings pass
        /// 1, matching the one-decimal range of -9.9 to 9.9. F1 formatting makes the range text
        /// read "-9.9~9.9℃".
        /// </summary>
        private void btnSensor_Cal_OA_Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 380;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// OA humidity calibration sits right after the temperature word, at address 381.
        /// </summary>
        private void btnSensor_Cal_OA_Humi_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 381;
            double min = -9.9;
            double max = 9.9;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// The other calibrations start at 396 and come in pairs, with temperature on the even word
        /// and humidity on the odd one: SA 396/397, RA 398/399, EA 400/401 and MIX 402/403.
        /// </summary>
        private void btnSensor_Cal_SA_Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 396;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// SA humidity offset, the odd word of the SA pair.
        /// </summary>
        private void btnSensor_Cal_SA_Humi_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 397;
            double min = -9.9;
            double max = 9.9;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// RA temperature offset at 398.
        /// </summary>
        private void btnSensor_Cal_RA_Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 398;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// RA humidity offset at 399.
        /// </summary>
        private void btnSensor_Cal_RA_Humi_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 399;
            double min = -9.9;
            double max = 9.9;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// EA temperature offset at 400.
        /// </summary>
        private void btnSensor_Cal_EA_Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 400;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// EA humidity offset at 401.
        /// </summary>
        private void btnSensor_Cal_EA_Humi_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 401;
            double min = -9.9;
            double max = 9.9;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// MIX temperature offset at 402.
        /// </summary>
        private void btnSensor_Cal_MIX_Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 402;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// MIX humidity offset at 403, the last calibration word.
        /// </summary>
        private void btnSensor_Cal_MIX_Humi_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 403;
            double min = -9.9;
            double max = 9.9;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }
        #endregion
        #endregion

        #region 아날로그 상세설정

        /// <summary>
        /// Selects what analogue output AO1 drives. AO1–AO8 use addresses 329–336. Codes 0–7 map to
        /// unused, exhaust fan, supply fan and dampers 1–5. The current code for AO1 is read from
        /// recent_data[129].
        /// </summary>
        private void btnAnalog_TYPE_AO1_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 329;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            // Passes the cached current code along with the address and the code-to-label list.
            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO2 uses word 330, with the same code list as AO1.
        /// </summary>
        private void btnAnalog_TYPE_AO2_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 330;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO3 uses word 331.
        /// </summary>
        private void btnAnalog_TYPE_AO3_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 331;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO4 uses word 332.
        /// </summary>
        private void btnAnalog_TYPE_AO4_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 332;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO5 uses word 333.
        /// </summary>
        private void btnAnalog_TYPE_AO5_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 333;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO6 uses word 334.
        /// </summary>
        private void btnAnalog_TYPE_AO6_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 334;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO7 uses word 335.
        /// </summary>
        private void btnAnalog_TYPE_AO7_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 335;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// AO8 uses word 336, the last type word before the calibration block.
        /// </summary>
        private void btnAnalog_TYPE_AO8_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 336;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("sa_fan"));
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, Res2Str("damper3"));
            items.Add(6, Res2Str("damper4"));
            items.Add(7, Res2Str("damper5"));

            SetupControllerListValue(sender, controller.recent_data[dAddr - 200], dAddr, true, items);
        }

        /// <summary>
        /// Analogue output calibration. AO1–AO8 use addresses 337–344, in whole percent from -10 to
        /// 10 with a step of 1.
        /// </summary>
        private void btnAnalog_Cal_AO1_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 337;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO2_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 338;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO3_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 339;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO4_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 340;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO5_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 341;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO6_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 342;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        private void btnAnalog_Cal_AO7_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 343;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        /// <summary>
        /// AO8 calibration at 344 ends the calibration block. Direction bits follow at 345.
        /// </summary>
        private void btnAnalog_Cal_AO8_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 344;
            double min = -10;
            double max = 10;
            string unit = "%";
            string range = $"{Res2Str("range")}:{min}~{max}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 1, range, min, max);
        }

        /// <summary>
        /// Word 345 holds one direction bit per analogue output. AO1 is bit 0 (1) and AO8 is bit 7
        /// (128). Each is toggled between the localised "reverse" and "direct" labels.
        /// </summary>
        private void btnAnalog_Direction_AO1_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 1;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO2_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 2;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO3_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 4;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO4_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 8;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO5_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 16;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO6_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 32;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnAnalog_Direction_AO7_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 64;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        /// <summary>
        /// AO8 direction uses bit value 128, the top bit of the low byte of word 345.
        /// </summary>
        private void btnAnalog_Direction_AO8_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 345;
            ushort bit = 128;

            SettingBitValue(sender, dAddr, bit, bit, Res2Str("reverse"), Res2Str("direct"));
        }

        /// <summary>
        /// Ramp time for each analogue output. AO1–AO8 use addresses 346–353 and pass 10 for
        /// one-decimal values. The range text reads "-0.1~20.0" followed by the localised seconds
        /// unit.
        /// </summary>
        private void btnAnalog_ACC_AO1_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 346;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO2_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 347;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO3_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 348;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO4_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 349;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO5_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 350;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO6_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 351;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        private void btnAnalog_ACC_AO7_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 352;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }

        /// <summary>
        /// AO8 ramp time at 353. The schedule words start right after it, at 354.
        /// </summary>
        private void btnAnalog_ACC_AO8_Click(object sender, RoutedEventArgs e)
        {
            ushort dAddr = 353;
            double min = -0.1;
            double max = 20;
            string unit = Res2Str("sec");
            string range = $"{Res2Str("range")}:{min:F1}~{max:F1}{unit}";

            ParameterSetupControllerValue(sender, unit, dAddr, 10, range, min, max);
        }
        #endregion

        /// <summary>
        /// Receives an edit from the step-setup window. It works out the word, and for on/off items
        /// the bit, for the chosen step and item, then opens the matching editor with a title built
        /// by GetStepSetupTitle.
        /// </summary>
        private void StepSetup_Click(object sender, SetupWndForBralatecSavingEnergyV100.eStep step, SetupWndForBralatecSavingEnergyV100.eData data, string curValue)
        {
            // Each step owns a block of 8 words starting at 257. Word +0 is the exhaust fan, +1
            // the supply fan, +2 the on/off flags, and +3 to +7 are dampers 1–5.
            ushort baseAddr = 257;
            ushort wordOffset = 8;
            ushort settingAddr = 0;
            ushort bit = 0;
            bool isBit = false;

            // Example: a step whose enum value is 2 starts at 257 + 2 × 8 = 273. Its Damper3 item
            // is then at 273 + 5 = 278, and the current value is read from recent_data[78].
            settingAddr = (ushort)(baseAddr + ((int)step * wordOffset));

            switch (data)
            {
                case SetupWndForBralatecSavingEnergyV100.eData.EAFan:
                    // The exhaust fan uses the step's first word as computed above.
                    settingAddr = settingAddr;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.SAFan:
                    settingAddr++;
                    break;
                // Water valve, coil and humidify share word +2 as bits 0x01, 0x02 and 0x04. Only
                // these three cases set isBit.
                case SetupWndForBralatecSavingEnergyV100.eData.WaterValve:
                    settingAddr += 2;
                    bit = 0x01;
                    isBit = true;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Coil:
                    settingAddr += 2;
                    bit = 0x02;
                    isBit = true;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Humidify:
                    settingAddr += 2;
                    bit = 0x04;
                    isBit = true;
                    break;
                // Dampers 1–5 take the remaining five words of the step's block, +3 through +7.
                case SetupWndForBralatecSavingEnergyV100.eData.Damper1:
                    settingAddr += 3;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper2:
                    settingAddr += 4;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper3:
                    settingAddr += 5;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper4:
                    settingAddr += 6;
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper5:
                    settingAddr += 7;
                    break;
            }

            // On/off items toggle their single bit between "ON" and "OFF". Every other item is
            // edited as a 1–100% value.
            if (isBit)
            {
                SettingBitValue(GetStepSetupTitle(step, data), settingAddr, bit, bit, "ON", "OFF");
            }
            else
            {
                // The value shown in the window is passed as the current value. A cached zero at
                // settingAddr − 200 goes with the matched value 0 and the label "OFF". For
                // example, a step's exhaust fan at 257 reads recent_data[57].
                SetupControllerValue_SingleMatchedValue(GetStepSetupTitle(step, data), curValue, "%", settingAddr, 1, "1~100%", 1, 100, true, 0, "OFF", controller.recent_data[settingAddr - 200] == 0);
            }
        }

        /// <summary>
        /// Builds the editor title from the step letter, then a space and the localised name of the
        /// item.
        /// </summary>
        private string GetStepSetupTitle(SetupWndForBralatecSavingEnergyV100.eStep step, SetupWndForBralatecSavingEnergyV100.eData data)
        {
            string result = "";

            // A step value outside A–G adds no letter.
            switch (step)
            {
                case SetupWndForBralatecSavingEnergyV100.eStep.A:
                    result += $"A";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.B:
                    result += $"B";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.C:
                    result += $"C";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.D:
                    result += $"D";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.E:
                    result += $"E";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.F:
                    result += $"F";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eStep.G:
                    result += $"G";
                    break;
            }

            // An item value not listed adds nothing, so the title is then just the letter.
            switch (data)
            {
                case SetupWndForBralatecSavingEnergyV100.eData.EAFan:
                    result += $" {Res2Str("ea_fan")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.SAFan:
                    result += $" {Res2Str("sa_fan")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.WaterValve:
                    result += $" {Res2Str("water_valve")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Humidify:
                    result += $" {Res2Str("humidifier")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Coil:
                    result += $" {Res2Str("coil")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper1:
                    result += $" {Res2Str("damper1")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper2:
                    result += $" {Res2Str("damper2")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper3:
                    result += $" {Res2Str("damper3")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper4:
                    result += $" {Res2Str("damper4")}";
                    break;
                case SetupWndForBralatecSavingEnergyV100.eData.Damper5:
                    result += $" {Res2Str("damper5")}";
                    break;
            }

            // Example: step B with the supply-fan item gives "B " followed by the localised
            // "sa_fan" text.
            return result;
        }
    }
}
