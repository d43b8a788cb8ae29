/*
 * Shows the live state of one heat-pump controller in a detail view and turns the view's buttons
 * into writes to that controller's setting addresses. UpdateUI is the inbound path: it hands each
 * received byte block to the bound model, picks a run mode from controller.recent_data[241], fills
 * the ani model with one-decimal readings, prints countdown timers, and refreshes the shared
 * schedule model that the schedule window displays. Every click handler is outbound: it reads the
 * current value from controller.recent_data at the setting's address minus 200 (for example,
 * address 306 reads slot 106), builds a range text and calls a base-class setup helper. The
 * schedule window is opened modally, and its button callbacks are routed back into the same
 * helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;
using Facilities;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478HEATTANKV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478HEATTANKV110 : BaseDetailView
    {
        /// <summary>
        /// Bound model taken from the XAML resource named "model" in Init. UpdateUI and
        /// InitializeUI use it directly, and many handlers pass its properties as the current value
        /// shown in the setup dialog.
        /// </summary>
        private XProtocol.DetailView.Models.DV_ESSHPDDC478HEATTANKV104Model model;
        /// <summary>
        /// Holds the schedule window only while it is open. btnSetupScheduleESSV100_Click sets it,
        /// shows the window modally and clears it again, so a non-null value means a dialog is
        /// currently open.
        /// </summary>
        public SetupWndForScheduleESSV100 WndScheduleESSV100 = null;
        /// <summary>
        /// Created once per view and never replaced. UpdateUI writes the schedule fields into it on
        /// every update, and each new schedule window is built around this same instance, so a
        /// window opened later starts with the latest decoded schedule.
        /// </summary>
        public SetupWndForScheduleESSV100Model WndScheduleESSV100model = new SetupWndForScheduleESSV100Model();
        /// <summary>
        /// Set after the tab-hiding pass in UpdateUI so that pass runs at most once per view. It
        /// stays false while the owner authority is anything other than NORMAL, so the check is
        /// repeated on every update until that authority is seen.
        /// </summary>
        private bool bCheckUserAuth = false;

        /// <summary>
        /// Leaves the base controller field as it is, so Init does not set ControllerName. UpdateUI
        /// and the click handlers still dereference controller, so one must be assigned before they
        /// run.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV110()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The controller must be stored before Init runs, because Init copies controller.Name into
        /// the model only when controller is non-null.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV110(Common.Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Shared by both constructors and run after InitializeComponent, because the "model"
        /// resource exists only once the XAML has been loaded.
        /// </summary>
        private void Init()
        {
            // The as cast yields null if the resource is missing or is of another type. Every
            // later model access would then throw, so the resource type in the XAML must match
            // this class.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_ESSHPDDC478HEATTANKV104Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Runs once per received data block. The model decodes the block first, and everything
        /// after that reads either the model, the same block at fixed word offsets via CalAddress,
        /// or controller.recent_data. After the animation and timer text, it rebuilds the schedule
        /// model and ends with UIUpdate, so a schedule window that is open reflects each new block.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must come first: the ani assignments and AnalogNameChangeMode below read values that
            // this call has just refreshed from the block.
            model.Update(data);

            // Only users with NORMAL authority have the tabs trimmed. Other authorities leave
            // every tab visible, and the flag stays false for them.
            if (bCheckUserAuth == false
                && base.OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                // bUse starts true so the loop keeps the first tab and then passes every later tab
                // to ShowControl with false. With four tabs, for example, the first stays and the
                // other three are hidden.
                bool bUse = true;
                foreach (TabItem tabItem in tabControl.Items)
                {
                    if (bUse == true)
                        bUse = false;
                    else
                        ShowControl(tabItem, false);
                }
                // Marks the trimming as done, so later updates skip the loop even though model and
                // tab contents keep changing.
                bCheckUserAuth = true;
            }

            // recent_data[241] is the same slot the two mode list handlers read for address 441. A
            // value of 0 maps to Cooling, 1 maps to Heating, and any other value, including 2 or
            // out-of-list values, falls through to Hybrid.
            Facilities.ESSHeatpumpV600Model.eModeRunMode eModeRunMode;
            if (controller.recent_data[241] == 0)
                eModeRunMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Cooling;
            else if (controller.recent_data[241] == 1)
                eModeRunMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Heating;
            else
                eModeRunMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid;

            // The run mode is handed to the ani model before any reading is assigned, and the
            // branch below chooses which ani properties are written for that mode.
            ani.GetModel().SetModel(eModeRunMode);

            // In Cooling, AI1–AI8 feed outdoor, coil, compressor and water temperatures, and LP/HP
            // feed the compressor pressures. Each value is formatted with {0:F1}, so 23.46 becomes
            // "23.5", using the current culture's decimal separator.
            if (eModeRunMode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Cooling)
            {
                ani.GetModel().OATemp = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().CoilIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().WaterPHE = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().WaterIN = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().WaterOUT = string.Format("{0:F1}", model.D_AI8);
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }
            else if (eModeRunMode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Heating)
            {
                // Heating reuses AI1–AI5 exactly as Cooling does, but routes AI6–AI8 to the
                // HeatWater properties instead of the Water ones.
                ani.GetModel().OATemp = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().CoilIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().HeatWaterPHE = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().HeatWaterIN = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().HeatWaterOUT = string.Format("{0:F1}", model.D_AI8);
                // The cooling-water side in Heating does not come from the AI channels. It comes
                // from separate model values, including the second plate heat exchanger outlet, so
                // Heating fills three more properties than the other modes.
                ani.GetModel().CoolWaterIN = string.Format("{0:F1}", model.D_CoolingWaterInTemp);
                ani.GetModel().CoolWaterOUT = string.Format("{0:F1}", model.D_CoolingWaterOutTemp);
                ani.GetModel().CoolWaterPHE = string.Format("{0:F1}", model.D_PHE2OutTemp);
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }
            else if (eModeRunMode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid)
            {
                // Hybrid remaps the channels: AI1–AI3 feed the heat-source water side and AI6–AI8
                // feed the load-source water side, with AI7 and AI8 in a different order from
                // AI6–AI8 in the Heating branch. AI4 and AI5 remain the compressor in and out
                // temperatures.
                ani.GetModel().HeatSourceWaterPHE = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().HeatSourceWaterIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().HeatSourceWaterOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().LoadSourceWaterIN = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().LoadSourceWaterOUT = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().LoadSourceWaterPHE = string.Format("{0:F1}", model.D_AI8);
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }

            // These properties are set in every mode. The four-way output becomes the literal text
            // "ON" or "OFF", and superheat uses the same one-decimal format as the readings.
            ani.GetModel().FourWay = model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = string.Format("{0:F1}", model.D_SuperHeat);
            ani.GetModel().RunComp = model.Output_Comp;
            // The coil is shown as running when either fan output is on, so Fan1 off with Fan2 on
            // still gives true.
            ani.GetModel().RunCoil = model.Output_Fan1 || model.Output_Fan2;
            // Called with the mode chosen above, so the model's analog labels follow the same mode
            // that decided the ani mapping.
            model.AnalogNameChangeMode(eModeRunMode);
            // Called last, after every ani property for this update has been assigned.
            ani.GetModel().ModelDataUpdate();

            // OUTAGE RECOVERY Remain Time
            ushort time = CalAddress.mGetConverterAddrToUInt16(data, 250);
            // Each countdown is a 16-bit word read from the block at a fixed offset and printed as
            // the number followed by the Res2Str text for "sec", with no space in between; a word
            // of 45 prints as "45" plus that text. The same three steps repeat for offsets 250–252
            // and 256–269, and 271.
            string work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtOutageRecoveryRemainTime, work);

            // Restarting Delay Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 251);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtRestartingDelayRemainTime, work);

            // STOP Delay Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 252);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, work);

            // 4 WAYS CHANGE Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 256);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txt4WayChangeRemainTime, work);

            // DELAY BEFORE DEFROST Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 257);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtDelayBeforeDefrostRemainTime, work);

            // DELAY AFTER DEFROST Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 258);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtDelayAfterDefrostRemainTime, work);

            // HEAT ON Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 259);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtHeatOnRemainTime, work);

            // COOL ON Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 260);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtCoolOnRemainTime, work);

            // COOL/HEAT ON Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 261);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtCoolHeatOnRemainTime, work);

            // DEFROST ON Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 262);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtDefrostOnRemainTime, work);

            // FAN1 Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 263);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtFan1OnRemainTime, work);

            // FAN2 Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 264);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtFan2OnRemainTime, work);

            // Comp1 Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 265);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtComp1OnRemainTime, work);

            // Comp2 Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 266);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtComp2OnRemainTime, work);

            // Heat Tank Control Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 267);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankControlOnRemainTime, work);

            // Heat Tank STOP Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 268);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankStopOnRemainTime, work);

            // CYCLE TO DEFROST
            time = CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Offset 269 is the only countdown labelled with the "minute" text instead of "sec".
            // Offset 270 is not read here, and the next read is the purge timer at 271.
            work = string.Format("{0}{1}", time, Res2Str("minute"));
            UpdateTextBlock(txtremaintimecycletodefrost, work);

            // Purge Remain Time
            time = CalAddress.mGetConverterAddrToUInt16(data, 271);
            work = string.Format("{0}{1}", time, Res2Str("sec"));
            UpdateTextBlock(txtpurgeremaintime, work);

            //
            // Setup :: Use Schedule
            //
            ushort address = CalAddress.mGetConverterAddrToUInt16(data, 451);
            // Word 451 has inverted sense: bit 0 set shows "unused" and bit 0 clear shows "used".
            // Only bit 0 is tested, so 0x0003 and 0x0001 both read as unused. The same text goes
            // to the schedule model and to the view's text block.
            work = string.Empty;
            if ((address & 0x01) > 0) work = Res2Str("unused");
            else work = Res2Str("used");
            WndScheduleESSV100model.UseSchedule = work;
            UpdateTextBlock(txtSetupScheduleUse, work);

            // Word 460 is the number of schedule steps. It is shown with the "count" text, so 3
            // displays as "3" plus that text.
            address = CalAddress.mGetConverterAddrToUInt16(data, 460);
            WndScheduleESSV100model.SetStep = string.Format("{0}{1}", address, Res2Str("count"));

            // A step is marked in use when the count reaches its number. A count of 3 enables
            // steps 1–3 and disables 4 and 5; 0 disables all five, and any value above 5 enables
            // all five.
            WndScheduleESSV100model.Step1Use = address >= 1;
            WndScheduleESSV100model.Step2Use = address >= 2;
            WndScheduleESSV100model.Step3Use = address >= 3;
            WndScheduleESSV100model.Step4Use = address >= 4;
            WndScheduleESSV100model.Step5Use = address >= 5;

            // Step1 SetRunTime
            WndScheduleESSV100model.SetRunTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 461), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 461), Res2Str("minute"));
            // Step2 SetRunTime
            WndScheduleESSV100model.SetRunTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 463), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 463), Res2Str("minute"));
            // Step3 SetRunTime
            WndScheduleESSV100model.SetRunTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 465), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 465), Res2Str("minute"));
            // Step4 SetRunTime
            WndScheduleESSV100model.SetRunTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 467), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 467), Res2Str("minute"));
            // Step5 SetRunTime
            WndScheduleESSV100model.SetRunTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 469), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 469), Res2Str("minute"));

            // Step1 SetEndTime
            WndScheduleESSV100model.SetEndTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 462), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 462), Res2Str("minute"));
            // Step2 SetEndTime
            WndScheduleESSV100model.SetEndTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 464), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 464), Res2Str("minute"));
            // Step3 SetEndTime
            WndScheduleESSV100model.SetEndTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 466), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 466), Res2Str("minute"));
            // Step4 SetEndTime
            WndScheduleESSV100model.SetEndTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 468), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 468), Res2Str("minute"));
            // Step5 SetEndTime
            WndScheduleESSV100model.SetEndTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 470), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 470), Res2Str("minute"));

            // Just before this line, each start time (words 461, 463, … 469) and end time (462,
            // 464, … 470) is split into a high byte shown as hours and a low byte shown as
            // minutes, so a word of 0x0A1E reads as 10 hours 30 minutes. UIUpdate runs once, after
            // all schedule fields have been set.
            WndScheduleESSV100model.UIUpdate();
        }

        /// <summary>
        /// Toggles one bit of word 297 after the user confirms. The current word is taken from
        /// controller.recent_data[97], the slot for address 297 under the address-minus-200 rule.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached word to read and nothing to write to, so an
            // error box is shown and nothing else happens.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Bit 4 (mask 0x10) of word 297 is the forced-defrost flag. The power handler below
            // toggles bit 0 of the same word.
            ushort address = 297;
            ushort bitValue = (ushort)controller.recent_data[97];
            byte bitmask = 0b0001_0000;
            bool bOn = (bitValue & bitmask) > 0;
            MessageBoxResult res;
            // The question depends on the current state: stop when the bit is set, start when it
            // is clear. Answering No returns before anything is written.
            if (bOn)
                res = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (res == MessageBoxResult.No)
                return;

            // From here on, bOn is the requested state, not the current one.
            bOn = !bOn;
            // The byte mask promotes to int, so ~bitmask is 0xFFFFFFEF and the OR with 0xFF00
            // leaves it unchanged. The result clears only bit 4 and keeps every other bit, so
            // 0x0013 becomes 0x0003, and 0x0013 again when defrost is being switched on.
            ushort uValue = (ushort)((int)bitValue & ((0xFF << 8) | ~bitmask));
            if (bOn)
                uValue = (ushort)((int)uValue | bitmask);

            // Writes the word as it was before the change to the console output.
            System.Console.WriteLine(bitValue);

            // The description pairs the "defrost" text with "run" or "stop" for the new state. It
            // is passed along with the address and word.
            string desName = string.Format("{0} : {1}", Res2Str("defrost"), bOn ? Res2Str("run") : Res2Str("stop"));
            // A true result from SetValueForController shows the "applied" notice. Any other
            // result shows the text held in XProtocolManager's DisplayErrMsg as an error.
            if (SetValueForController(address, uValue, desName, 2, bOn ? 1 : 0) == true)
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Same confirm-toggle-write sequence as forced defrost, but on bit 0 of word 297, with the
        /// "operation" texts and 1 instead of 2 as the fourth argument to SetValueForController.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort address = 297;
            ushort bitValue = (ushort)controller.recent_data[97];
            // Bit 0 (mask 0x01) holds the run/stop state.
            byte bitmask = 0b0000_0001;
            bool bOn = (bitValue & bitmask) > 0;
            MessageBoxResult res;
            if (bOn)
                res = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (res == MessageBoxResult.No)
                return;

            bOn = !bOn;
            // Clearing with ~bitmask keeps all other bits of the word; 0x0013 becomes 0x0012, and
            // returns to 0x0013 when switching on.
            ushort uValue = (ushort)((int)bitValue & ~bitmask);
            if (bOn)
                uValue = (ushort)((int)uValue | bitmask);

            string desName = string.Format("{0} : {1}", Res2Str("operation"), bOn ? Res2Str("run") : Res2Str("stop"));
            if (SetValueForController(address, uValue, desName, 1, bOn ? 1 : 0) == true)
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Writes address 302 from a fixed list, with the current choice taken from
        /// recent_data[102].
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cold_water"));
            items.Add(1, Res2Str("hot_water"));
            // The third choice, value 2, is offered only while recent_data[241] is 1, the value
            // UpdateUI maps to Heating. In every other mode the list holds only values 0 and 1.
            if (controller.recent_data[241] == 1)
                items.Add(2, Res2Str("hybrid"));

            SetupControllerListValue(sender, controller.recent_data[102], (ushort)302, true, items);
        }

        /// <summary>
        /// Offers seven numbered purge states, 0–6, for address 270, with the current choice read
        /// from recent_data[70].
        /// </summary>
        private void btnSetupPurgeState_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("ready"));
            items.Add(1, Res2Str("wait"));
            items.Add(2, Res2Str("delay_before_execution"));
            items.Add(3, Res2Str("under_equal_pressure"));
            items.Add(4, Res2Str("rest"));
            items.Add(5, Res2Str("purging"));
            items.Add(6, Res2Str("delay_after_close"));

            SetupControllerListValue(sender, controller.recent_data[70], (ushort)270, true, items);
        }

        /// <summary>
        /// The upper bound is not fixed: it comes from recent_data[110], the slot written by
        /// btnSetupHeatingMax at address 310. A raw 500 there gives the range text "1.0~50.0" and a
        /// maximum of 50.0, with a multiplier of 10 between shown and raw values.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            int refValue = controller.recent_data[110];
            string range = Range2Str(string.Format("1.0~{0:F1}", refValue * 0.1), "℃");
            SetupControllerValue(sender,
                "℃", (ushort)303,
                10, range, 1, refValue * 0.1);
        }

        /// <summary>
        /// Mirror of the heating setpoint: the lower bound is recent_data[112], the slot written by
        /// btnSetupCoolingMin at address 312, and the upper bound is fixed at 150. A raw 55 there
        /// gives the range "5.5~150.0".
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int refValue = controller.recent_data[112];
            string range = Range2Str(string.Format("{0:F1}~150.0", refValue * 0.1), "℃");
            SetupControllerValue(sender,
                "℃", (ushort)304,
                10, range, refValue * 0.1, 150);
        }

        /// <summary>
        /// Seconds setting at address 306 with multiplier 1 and range 1–250. Raw 0 is matched to
        /// the "unused" label, and the last argument tells the dialog whether recent_data[106]
        /// currently holds that 0.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("outage_recovery"), model.Param_OutageRecovery,
                            Res2Str("sec"), (ushort)306,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Same shape as the outage recovery setting, but for address 307. This overload receives
        /// the clicked button instead of a title and model value.
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("sec"),
                            (ushort)307,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Restart delay at address 308, matched against recent_data[108] for the 0 "unused" case.
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("restarting_delay"), model.Param_RestartDelay,
                            Res2Str("sec"), (ushort)308,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Four-way switching delay at address 309, with the same 1–250 second range and 0
        /// sentinel.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay,
                            Res2Str("sec"), (ushort)309,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Address 310 sets the heating maximum. Its cached slot, recent_data[110], becomes the
        /// upper bound of the heating setpoint dialog above, so a change here narrows or widens
        /// that dialog.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)310,
                            10, range, 1, 150);
        }

        /// <summary>
        /// Heating deviation at address 311, 1.0–30.0 ℃ with multiplier 10 (raw 10–300). It has no
        /// "unused" option.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)311,
                            10, range, 1, 30);
        }

        /// <summary>
        /// Address 312 sets the cooling minimum. Its cached slot, recent_data[112], becomes the
        /// lower bound of the cooling setpoint dialog.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)312,
                            10, range, 1, 150);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)313,
                            10, range, 1, 30);
        }

        /// <summary>
        /// Pump run mode at address 314, chosen from three values. Unlike the sender-based list
        /// handlers, this one passes the "pump_run" text as the dialog title.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("always2"));
            items.Add(2, Res2Str("run"));

            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], (ushort)314, true, items);
        }

        /// <summary>
        /// With multiplier 10 the 0.1 minimum is raw 1, so the raw 0 sentinel lies just below the
        /// valid range and shows as "unused".
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("inj_temp"), model.Param_INJTemp,
                            "℃", (ushort)315,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Deviation pair of the injection temperature above; written at address 316 with no
        /// sentinel.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(
                            Res2Str("inj_dev"), model.Param_INJDev,
                            "℃", (ushort)316,
                            10, range, 1, 30);
        }

        /// <summary>
        /// DRH temperature at address 317, using the same 0.1–150.0 ℃ range and 0 sentinel as the
        /// injection temperature.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("drh_temp"), model.Param_DRHTemp,
                            "℃", (ushort)317,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// Deviation partner of the DRH temperature at address 318, 1.0–30.0 ℃.
        /// </summary>
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(
                            Res2Str("drh_dev"), model.Param_DRHDev,
                            "℃", (ushort)318,
                            10, range, 1, 30);
        }

        /// <summary>
        /// The bound passed to the dialog here is 110–150, the range the text shows.
        /// </summary>
        private void btnSetupINJ2Temp_Click(object sender, RoutedEventArgs e)
        {
            // Second injection temperature lives at address 471, so its current value is read from
            // recent_data[271] under the address-minus-200 rule.
            string range = Range2Str("110.0~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("inj2_temp"), model.Param_INJ2Temp,
                            "℃", (ushort)471,
                            10, range, 110, 150, true, 0, Res2Str("unused"), controller.recent_data[271] == 0);
        }

        /// <summary>
        /// Deviation partner of the second injection temperature at address 472, 1.0–30.0 ℃.
        /// </summary>
        private void btnSetupINJ2Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(
                            Res2Str("inj2_dev"), model.Param_INJ2Dev,
                            "℃", (ushort)472,
                            10, range, 1, 30);
        }

        /// <summary>
        /// Title is two texts joined by a space, the "cooling_run" group name and the setting name.
        /// Start delays at addresses 402–404 allow 0 as "unused"; the stop delays at 405–407 do
        /// not.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_Output,
                            Res2Str("sec"), (ushort)402,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        /// <summary>
        /// Stop delays go through ParameterSetupControllerValue, which takes no sentinel, so any
        /// value written here must lie in 1–250.
        /// </summary>
        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Cooling_Output_Stop,
                            Res2Str("sec"), (ushort)405,
                            1, range, 1, 250);
        }

        /// <summary>
        /// Compressor start delay for cooling is address 404; the fan delay below is 403, so the
        /// address order differs from the button order.
        /// </summary>
        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_Comp,
                            Res2Str("sec"), (ushort)404,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Cooling_Comp_Stop,
                            Res2Str("sec"), (ushort)407,
                            1, range, 1, 250);
        }

        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_Fan,
                            Res2Str("sec"), (ushort)403,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Cooling_Fan_Stop,
                            Res2Str("sec"), (ushort)406,
                            1, range, 1, 250);
        }

        /// <summary>
        /// Pressure settings use bar with multiplier 10. The range -1.0~50.0 is raw -10 to 500, and
        /// the sentinel -11 lies one raw step below that minimum, shown as "unused" when
        /// recent_data[208] equals it.
        /// </summary>
        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_HPS,
                            "bar", (ushort)408,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_HPC,
                            "bar", (ushort)409,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        /// <summary>
        /// HPC deviation at address 411 takes 1.0–30.0 bar, while the LPS deviation at 412 starts
        /// at 0.1 bar.
        /// </summary>
        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(
                            title, model.OP_Cooling_HPC_Dev,
                            "bar", (ushort)411,
                            10, "1.0~30.0bar", 1, 30);
        }

        /// <summary>
        /// Cooling LPS at address 410 uses the same -11 sentinel as HPS and HPC.
        /// </summary>
        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Cooling_LPS,
                            "bar", (ushort)410,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(
                            title, model.OP_Cooling_LPS_Dev,
                            "bar", (ushort)412,
                            10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// The heating run group occupies addresses 391–401. Most of its handlers pass the clicked
        /// button instead of a composed title.
        /// </summary>
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("sec"),
                            (ushort)391,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)394,
                            1, range, 1, 250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("sec"),
                            (ushort)393,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)396,
                            1, range, 1, 250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender,Res2Str("sec"),
                            (ushort)392,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)395,
                            1, range, 1, 250);
        }

        /// <summary>
        /// Heating HPS at address 397; same -1.0~50.0 bar range and -11 sentinel as the cooling
        /// group.
        /// </summary>
        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                            sender, "bar",
                            (ushort)397,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        /// <summary>
        /// Heating HPC is the only heating pressure handler that builds its own title and passes
        /// the model value.
        /// </summary>
        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Heating_HPC,
                            "bar", (ushort)398,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        /// <summary>
        /// Heating HPC deviation starts at 0.1 bar, unlike the cooling HPC deviation, which starts
        /// at 1.0.
        /// </summary>
        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "bar",
                            (ushort)400,
                            10, "0.1~30.0bar", 0.1, 30);
        }

        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                            sender, "bar",
                            (ushort)399,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "bar",
                            (ushort)401,
                            10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// The "CH" group occupies addresses 413–423 with the same layout as cooling: start delays,
        /// stop delays, pressures, then deviations.
        /// </summary>
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender,Res2Str("sec"),
                            (ushort)413,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)416,
                            1, range, 1, 250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("sec"),
                            (ushort)415,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)418,
                            1, range, 1, 250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("sec"),
                            (ushort)414,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(
                            sender, Res2Str("sec"),
                            (ushort)417,
                            1, range, 1, 250);
        }

        /// <summary>
        /// CH HPS at address 419, matched against recent_data[219] for the -11 sentinel.
        /// </summary>
        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                            sender, "bar",
                            (ushort)419,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                            sender, "bar",
                            (ushort)420,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "bar",
                            (ushort)422,
                            10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                            sender, "bar",
                            (ushort)421,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[221] == -11);
        }

        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "bar",
                            (ushort)423,
                            10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// The defrosting group occupies addresses 424–434. Its titles join the "defrosting" text
        /// with each setting name.
        /// </summary>
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_Output,
                            Res2Str("sec"), (ushort)424,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Defrost_OutputStop,
                            Res2Str("sec"), (ushort)427,
                            1, range, 1, 250);
        }

        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_Comp,
                            Res2Str("sec"), (ushort)426,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Defrost_Comp_Stop,
                            Res2Str("sec"), (ushort)429,
                            1, range, 1, 250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_Fan,
                            Res2Str("sec"), (ushort)425,
                            1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(
                            title, model.OP_Defrost_Fan_Stop,
                            Res2Str("sec"), (ushort)428,
                            1, range, 1, 250);
        }

        /// <summary>
        /// Defrost HPS at address 430 with the -11 "unused" sentinel.
        /// </summary>
        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_HPS,
                            "bar", (ushort)430,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_HPC,
                            "bar", (ushort)431,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(
                            title, model.OP_Defrost_HPC_Dev,
                            "bar", (ushort)433,
                            10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(
                            title, model.OP_Defrost_LPS,
                            "bar", (ushort)432,
                            10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }

        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(
                            title, model.OP_Defrost_LPS_Dev,
                            "bar", (ushort)434,
                            10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// Chooses among three defrost triggers, numbered 0–2, at address 454, with the current
        /// choice in recent_data[254].
        /// </summary>
        private void btnSetupDefrost_Run_Condition2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("temper"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(sender, controller.recent_data[254], (ushort)454, true, items);
        }

        /// <summary>
        /// Plain value 1–24 with multiplier 1 at address 455. It has no "unused" choice.
        /// </summary>
        private void btnDefrostruncycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                Res2Str("time"), (ushort)455,
                1, Range2Str("1~24", Res2Str("time")), 1, 24);
        }

        /// <summary>
        /// Each contact handler tests one bit of word 351 in recent_data[151] and passes the
        /// inverted current bit to SetupBitControl, with "N.C" and "N.O" as the two labels.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0001;
            // The address minus 200 gives the cache slot; for 351 that is 151.
            bool bValue = ((controller.recent_data[address  - 200] & mask) > 0);

            SetupBitControl(Res2Str("pump"), address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0002;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl(Res2Str("fan1"), address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0004;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl(Res2Str("fan2"), address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0008;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl(Res2Str("comp"), address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0010;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl("WFS1", address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0020;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl("WFS2", address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0040;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl("NPR", address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0080;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl(Res2Str("defrost"), address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0100;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl("OCS", address, mask, !bValue, "N.C", "N.O", true);
        }

        /// <summary>
        /// COMP2 uses bit 9 (0x0200). The remote handler below uses bit 11 (0x0800), so bit 10 of
        /// word 351 has no button here.
        /// </summary>
        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0200;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl("COMP2", address, mask, !bValue, "N.C", "N.O", true);
        }

        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 0x0800;
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);

            SetupBitControl(Res2Str("remote"), address, mask, !bValue, "N.C", "N.O", true);
        }

        /// <summary>
        /// Each input handler writes one seconds value in 353–364 with the 0 "unused" sentinel.
        /// Address 363 has no handler, so the remote input jumps to 364.
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump"), model.IS_Pump,
                Res2Str("sec"), (ushort)353,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("fan1"), model.IS_Fan1,
                Res2Str("sec"), (ushort)354,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("fan2"), model.IS_Fan2,
                Res2Str("sec"), (ushort)355,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp"), model.IS_Comp,
                Res2Str("sec"), (ushort)356,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "WFS1", model.IS_WFS1,
                Res2Str("sec"), (ushort)357,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "WFS2", model.IS_WFS2,
                Res2Str("sec"), (ushort)358,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "NPR", model.IS_NPR,
                Res2Str("sec"), (ushort)359,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("defrost"), model.IS_Def,
                Res2Str("sec"), (ushort)360,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                "OCS", model.IS_OCS,
                Res2Str("sec"), (ushort)361,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp2"), model.IS_Comp2,
                Res2Str("sec"), (ushort)362,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
        }

        /// <summary>
        /// Remote input at address 364, matched against recent_data[164].
        /// </summary>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("remote"), model.IS_Remote,
                Res2Str("sec"), (ushort)364,
                1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        /// <summary>
        /// Equipment number at address 305, 1–99 with the "times" unit; 0 in recent_data[105] shows
        /// as "unused".
        /// </summary>
        private void btnSetupEquipmentnumber_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("equipment_number"), model.IS_Equipmentnumber,
                Res2Str("times"), (ushort)305,
                1, Range2Str("1~99", Res2Str("times")), 1, 99, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// Alarm thresholds occupy 371–378 and 438. Heating high is 372 and cooling low is 371, so
        /// the address order does not follow the button order.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp,
                            "℃", (ushort)372,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp,
                            "℃", (ushort)371,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp,
                            "℃", (ushort)373,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp,
                            "℃", (ushort)374,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        /// <summary>
        /// Counts use multiplier 1, range 1–30, and 0 as "unused".
        /// </summary>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("count"),
                            (ushort)375,
                            1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(
                            sender, Res2Str("count"),
                            (ushort)376,
                            1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// Temperature-difference alarm with a 0.1–30.0 ℃ range and the 0 sentinel.
        /// </summary>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff,
                            "℃", (ushort)377,
                            10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("discharge_temper"), model.AS_DischargeTemp,
                            "℃", (ushort)378,
                            10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// The freeze range -50.0~10.0 is raw -500 to 100, and the sentinel -501 lies one raw step
        /// below -50.0.
        /// </summary>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-50.0~10.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("freeze_protection"), model.AS_Freeze,
                            "℃", (ushort)438,
                            10, range, -50, 10, true, -501, Res2Str("unused"), controller.recent_data[238] == -501);
        }

        /// <summary>
        /// Defrost start temperature at address 322, 0.1–30.0 ℃, with the 0 sentinel.
        /// </summary>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("oa_temper"), model.DC_OATemp,
                            "℃", (ushort)322,
                            10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            sender, "℃",
                            (ushort)439,
                            10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[239] == 0);
        }

        /// <summary>
        /// Minutes with multiplier 1 at address 321, range 1–30.
        /// </summary>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("suspend_time2"), model.DC_DefrostStandby,
                            Res2Str("minute"), (ushort)321,
                            1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax,
                Res2Str("minute"), (ushort)324,
                1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// The coil-in finish range -40.0~80.0 is raw -400 to 800, and its sentinel -401 sits one
        /// raw step below -40.0.
        /// </summary>
        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                            "Coil In", model.DC_CoilInFinish,
                            "℃", (ushort)325,
                            10, range, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[125] == -401);
        }

        /// <summary>
        /// Finish high pressure at address 440, with the bar range and -11 sentinel shared by the
        /// other pressure settings.
        /// </summary>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(
                            Res2Str("end_hp"), model.DC_HPFinish,
                            "bar", (ushort)440,
                            10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[240] == -11);
        }

        /// <summary>
        /// Same bit-toggle pattern as the contact handlers, but labelled with the "used" and
        /// "unused" texts. The cache slot is again the address minus 200.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool bValue = ((controller.recent_data[address - 200] & mask) > 0);
            SetupBitControl(name, address, mask, !bValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// AI1–AI8 each own one bit of word 334, from 0x01 up to 0x80. The same value is passed as
        /// both mask and pattern.
        /// </summary>
        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x01, 0x01, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x02, 0x02, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x04, 0x04, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x08, 0x08, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x10, 0x10, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x20, 0x20, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x40, 0x40, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)334, 0x80, 0x80, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// The three extra sensors use bits 0–2 of word 435 in the same way.
        /// </summary>
        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)435, 0x01, 0x01, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)435, 0x02, 0x02, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)435, 0x04, 0x04, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Calibration offsets at addresses 335–342, one per AI channel. The ±30.0 ℃ range is raw
        /// -300 to 300 with multiplier 10, and there is no sentinel.
        /// </summary>
        private void btnCal_AI1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)335,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)336,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)337,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)338,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)339,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)340,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI7_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)341,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI8_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                            sender, "℃",
                            (ushort)342,
                            10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Offsets for the three extra sensors at addresses 343–345, using the same ±30.0 ℃ range.
        /// </summary>
        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
                (ushort)343,
                10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
                (ushort)344,
                10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
                (ushort)345,
                10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Resets both the bound model and the ani model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani.GetModel().Init();
        }
      
        /// <summary>
        /// Temperature at address 319, 0.1–150.0 ℃, with 0 shown as "unused".
        /// </summary>
        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                (ushort)319,
                10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// The analog-output hot-water block is 326–329 (setpoint, deviation, minimum %, maximum
        /// %). The cold-water block is 330–333.
        /// </summary>
        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                (ushort)326,
                10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃",
                (ushort)327,
                10, range, 1, 30);
        }

        /// <summary>
        /// Percentages use multiplier 1, so 0–100 is stored as typed. Zero is a real value here,
        /// not a sentinel.
        /// </summary>
        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)328,
                1, range, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)329,
                1, range, 0, 100);
        }

        /// <summary>
        /// Cold-water proportional setpoint at address 330, with the 0 sentinel in
        /// recent_data[130].
        /// </summary>
        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                sender, "℃",
                (ushort)330,
                10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃",
                (ushort)331,
                10, range, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)332,
                1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)333,
                1, range, 0, 100);
        }

        /// <summary>
        /// Writes address 441, the same slot UpdateUI reads as recent_data[241] to pick the run
        /// mode. Values 0, 1 and 2 therefore drive the Cooling, Heating and Hybrid mapping.
        /// </summary>
        private void btndefrost_Mode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");

            SetupControllerListValue(sender, controller.recent_data[241], (ushort)441, true, items);
        }

        /// <summary>
        /// Same list, address and cache slot as btndefrost_Mode_Click, so both buttons edit the one
        /// mode word.
        /// </summary>
        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");

            SetupControllerListValue(sender, controller.recent_data[241], (ushort)441, true, items);
        }

        /// <summary>
        /// Two-value choice at address 442, with the current value in recent_data[242].
        /// </summary>
        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[242], (ushort)442, true, items);
        }

        /// <summary>
        /// The hot-water fan block is 443–446 (pressure, deviation, minimum %, maximum %). The
        /// pressure uses the -11 sentinel.
        /// </summary>
        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(
                sender, "bar",
                (ushort)443,
                10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[243] == -11);
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "bar",
                (ushort)444,
                10, range, 1, 30);
        }

        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)445,
                1, range, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)446,
                1, range, 0, 100);
        }

        /// <summary>
        /// The cold-water fan block mirrors the hot-water one at addresses 447–450.
        /// </summary>
        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(
                sender, "bar",
                (ushort)447,
                10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[247] == -11);
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "bar",
                (ushort)448,
                10, range, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)449,
                1, range, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
                (ushort)450,
                1, range, 0, 100);
        }

        /// <summary>
        /// The heat-source block is 456–459: hot-water setpoint, its deviation, cold-water
        /// setpoint, its deviation. Only the setpoints allow 0 as "unused".
        /// </summary>
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                  sender, "℃",
                (ushort)456,
                10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[256] == 0);
        }

        /// <summary>
        /// Goes through SetupControllerValue rather than ParameterSetupControllerValue, with a
        /// 0.1–30.0 ℃ range (raw 1–300).
        /// </summary>
        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃",
                (ushort)457,
                10, range, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(
                  sender, "℃",
                (ushort)458,
                10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[258] == 0);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃",
                (ushort)459,
                10, range, 0.1, 30);
        }

        #region SetRun Schedule

        /// <summary>
        /// A click while the window field is non-null does nothing, so at most one schedule window
        /// exists at a time.
        /// </summary>
        private void btnSetupScheduleESSV100_Click(object sender, RoutedEventArgs e)
        {
            if (WndScheduleESSV100 == null)
            {
                // The window is built around the shared schedule model that UpdateUI keeps
                // filling, so it opens showing the most recently decoded schedule.
                WndScheduleESSV100 = new SetupWndForScheduleESSV100(WndScheduleESSV100model);

                WndScheduleESSV100.Owner = XProtocolManager.Instance().Owner;

                // The window's buttons do not write anything themselves. They call back into
                // btnInSchedule and btnInScheduleArray, which reuse the view's setup helpers.
                WndScheduleESSV100.SetBtnHandler += new SetupWndForScheduleESSV100.SetBtnClickDelegate(btnInSchedule);
                WndScheduleESSV100.SetBtnArrayHandler += new SetupWndForScheduleESSV100.SetBtnClickArrayDelegate(btnInScheduleArray);
                // ShowDialog returns only when the window closes. Clearing the field afterwards
                // lets the next click create a fresh window with fresh handler subscriptions.
                WndScheduleESSV100.ShowDialog();
                WndScheduleESSV100 = null;
            }
        }

        /// <summary>
        /// Routes window buttons that have no step index. Finish needs no write; Use and Step go to
        /// their setup helpers.
        /// </summary>
        private void btnInSchedule(object sender, SetupWndForScheduleESSV100.eBtnType type)
        {
            switch (type)
            {
                case SetupWndForScheduleESSV100.eBtnType.Finish: break;
                case SetupWndForScheduleESSV100.eBtnType.Use: btnSetupScheduleUse_Click(sender); break;
                case SetupWndForScheduleESSV100.eBtnType.Step: btnSetupScheduleStep_Click(sender); break;
            }
        }

        /// <summary>
        /// Routes per-step buttons, where arrayindex is the step number 1–5. Temp and Humi have no
        /// write here, and any other type falls through.
        /// </summary>
        private void btnInScheduleArray(object sender, SetupWndForScheduleESSV100.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case SetupWndForScheduleESSV100.eBtnType.StartTime: btnSetupScheduleStartTime_Click(sender, arrayindex); break;
                case SetupWndForScheduleESSV100.eBtnType.EndTime: btnSetupScheduleEndTime_Click(sender, arrayindex); break;
                case SetupWndForScheduleESSV100.eBtnType.Temp: break;
                case SetupWndForScheduleESSV100.eBtnType.Humi: break;
            }
        }

        // Use Schedule
        private void btnSetupScheduleUse_Click(object sender)
        {
            // Bit 0 of word 451 is the same bit UpdateUI reads, where set means "unused".
            ushort address = 451;
            ushort bitPattern = 0x0001;

            SettingBitValueESS(sender, address, bitPattern, bitPattern, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step n's start word is 461 + 2 × (n − 1), so step 3 writes 465, the word UpdateUI shows
        /// as SetRunTime03. Steps outside 1–5 write nothing.
        /// </summary>
        private void btnSetupScheduleStartTime_Click(object sender, int step)
        {
            int iStartAddr = 461;

            if (step == 1)
            {
                // Passes the model's stored hour and minute as the current value, and the title
                // joins the start-time text with the step text.
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")), model.step1_StartHours, model.step1_StartMin, (ushort)iStartAddr);
            }

            else if (step == 2)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")), model.step2_StartHours, model.step2_StartMin, (ushort)(iStartAddr + 2));
            }

            else if (step == 3)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")), model.step3_StartHours, model.step3_StartMin, (ushort)(iStartAddr + 4));
            }

            else if (step == 4)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")), model.step4_StartHours, model.step4_StartMin, (ushort)(iStartAddr + 6));
            }

            else if (step == 5)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), model.step5_StartHours, model.step5_StartMin, (ushort)(iStartAddr + 8));
            }

        }
        /// <summary>
        /// End words interleave with the start words: step n ends at 462 + 2 × (n − 1), so step 5
        /// writes 470. Unknown steps do nothing.
        /// </summary>
        private void btnSetupScheduleEndTime_Click(object sender, int step)
        {
            int iStartAddr = 462;

            if (step == 1)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step1_2")), model.step1_EndHours, model.step1_EndMin, (ushort)iStartAddr);
            }

            else if (step == 2)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step2_2")), model.step2_EndHours, model.step2_EndMin, (ushort)(iStartAddr + 2));
            }

            else if (step == 3)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step3_2")), model.step3_EndHours, model.step3_EndMin, (ushort)(iStartAddr + 4));
            }

            else if (step == 4)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step4_2")), model.step4_EndHours, model.step4_EndMin, (ushort)(iStartAddr + 6));
            }

            else if (step == 5)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step5_2")), model.step5_EndHours, model.step5_EndMin, (ushort)(iStartAddr + 8));
            }
        }
        /// <summary>
        /// Step count at address 460, limited to 1–5 and matching the five step flags UpdateUI
        /// derives from the same word.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort address = 460;
            string name = Res2Str("step_2");
            // The range text is built by GetRange with the step name as its unit, for example the
            // "range" text followed by ": 1 ~ 5" and the name.
            string range = GetRange(1, 5, 1, name);
            ParameterSetupControllerValue(sender, name,
                address,
                1, range, 1, 5);
        }

        /// <summary>
        /// Builds "range text : min ~ max" followed by the unit. With mul equal to 1 the bounds
        /// print as integers; otherwise each bound is divided by mul and printed with one decimal,
        /// so 10 and 300 with mul 10 give "1.0 ~ 30.0".
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string range = string.Empty;
            if (mul == 1)
                range = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit); // 범위 : 
            else
                range = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, unit); // 범위 : 

            return range;
        }

        #endregion

        /// <summary>
        /// Delay at address 452 with a wider 1–600 second range than the other delays, and 0 in
        /// recent_data[252] as "unused".
        /// </summary>
        private void btnSetupHeatControlDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~600", Res2Str("sec"));
            string name_heat_control_delay = Res2Str("heat_control_delay");
            SetupControllerValue_SingleMatchedValue(
                            name_heat_control_delay, model.Delay_HeatPumpControl,
                            Res2Str("sec"), (ushort)452,
                            1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[252] == 0);

        }

        /// <summary>
        /// Stop-delay pair of the control delay, at address 453 with the same 1–600 second range
        /// and 0 sentinel.
        /// </summary>
        private void btnSetupHeatStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~600", Res2Str("sec"));
            string name_heat_stop_delay = Res2Str("heat_stop_delay");
            SetupControllerValue_SingleMatchedValue(
                            name_heat_stop_delay, model.Delay_HeatPumpStop,
                            Res2Str("sec"), (ushort)453,
                            1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[253] == 0);
        }
    }
}
