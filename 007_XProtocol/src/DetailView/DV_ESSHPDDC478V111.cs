/*
 * Runs a controller detail screen with cooling, heating and defrost settings. UpdateUI passes each
 * data block to the view model, hides every tab but the first for a NORMAL owner, and picks a run
 * mode from word 241 of controller.recent_data. It then pushes formatted sensor values into the
 * model behind ani. Most handlers open a setup through base-class helpers, giving a write address
 * and, where they read the current value themselves, the recent_data entry at that address minus
 * 200 (write 302, read index 102). Values passed with a scale of 10 are kept in tenths, so 550
 * shows as 55.0. Two image handlers flip one bit of word 297 after a Yes/No prompt.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478V111.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478V111 : BaseDetailView
    {
        /// <summary>
        /// View model taken from this control's resources. UpdateUI refreshes it from each data
        /// block, and many setup handlers pass its Param_, OP_, IS_, AS_ and DC_ members as the
        /// value currently shown to the user.
        /// </summary>
        DV_ESSHPDDC478V100Model model;

        /// <summary>
        /// Becomes true only after the tab restriction has run, so later updates skip it. It stays
        /// false while the owner is not NORMAL, so the check is made again on each update until
        /// that holds.
        /// </summary>
        bool bCheckUserAuth = false;

        /// <summary>
        /// Leaves controller unassigned in this class, so Init copies no controller name into the
        /// model.
        /// </summary>
        public DV_ESSHPDDC478V111()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init runs, so Init can copy the controller's name into the
        /// model.
        /// </summary>
        public DV_ESSHPDDC478V111(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        void Init()
        {
            // The resource keyed "model" must be a DV_ESSHPDDC478V100Model. The as cast gives null
            // for any other type, and every later use of model relies on it.
            model = this.Resources["model"] as DV_ESSHPDDC478V100Model;
            // The name is copied only when a controller was supplied.
            if (controller != null) model.ControllerName = controller.Name;
        }

        /// <summary>
        /// The model is refreshed from the data block, but the run mode is read from
        /// controller.recent_data. Both sources feed the animation model, which is refreshed last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Every D_ and Output_ value read below comes from the model after this call, so it
            // has to run first.
            model.Update(data);
            // Applied at most once per view. For a NORMAL owner, every tab except the first is
            // hidden.
            if (!bCheckUserAuth && OwnerAuthority == UserAuthority.NORMAL)
            {
                // bFirst skips only the first item. With tabs A, B and C, only B and C are passed
                // to ShowControl with false.
                bool bFirst = true;
                foreach (TabItem item in tabControl.Items)
                {
                    if (bFirst) bFirst = false;
                    else ShowControl(item, false);
                }
                bCheckUserAuth = true;
            }

            // Word 241 selects the mode. 0 gives Cooling, 1 gives Heating, and any other value, 2
            // or out of range, gives Hybrid. The same word is written at address 441 by
            // btnEnvironment_Mode_Click.
            Facilities.ESSHeatpumpV600Model.eModeRunMode mode;
            if (controller.recent_data[241] == 0)
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Cooling;
            else if (controller.recent_data[241] == 1)
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Heating;
            else
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid;
            
            // The mode is handed to the animation model before its fields are assigned for this
            // update.
            ani.GetModel().SetModel(mode);
            if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Cooling)
            {
                // Cooling mapping. AI1 to AI5 feed the outdoor, coil and compressor fields, and
                // AI6 to AI8 feed the water PHE, in and out fields. {0:F1} keeps one decimal, so
                // 12.34 shows as "12.3".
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
            else if(mode== Facilities.ESSHeatpumpV600Model.eModeRunMode.Heating)
            {
                // Heating keeps the AI1 to AI5 mapping of cooling. AI6 to AI8 go to the heating
                // water fields. The cooling water fields take dedicated model values rather than
                // analog inputs.
                ani.GetModel().OATemp = string.Format("{0:F1}", model.D_AI1);                
                ani.GetModel().CoilIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().HeatWaterPHE = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().HeatWaterIN = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().HeatWaterOUT = string.Format("{0:F1}", model.D_AI8);
                ani.GetModel().CoolWaterIN = string.Format("{0:F1}", model.D_CoolingWaterInTemp);
                ani.GetModel().CoolWaterOUT = string.Format("{0:F1}", model.D_CoolingWaterOutTemp);
                ani.GetModel().CoolWaterPHE = string.Format("{0:F1}", model.D_PHE2OutTemp);
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }
            else if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid)
            {
                // Hybrid uses AI1 to AI3 for heat-source water in the order PHE, IN, OUT, and AI6
                // to AI8 for load-source water in the order IN, OUT, PHE. No outdoor or coil field
                // is written in this mode.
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

            // From here on, fields are written whatever the mode. FourWay becomes the text "ON" or
            // "OFF".
            ani.GetModel().FourWay = model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = string.Format("{0:F1}", model.D_SuperHeat);
            ani.GetModel().RunComp = model.Output_Comp;
            // RunCoil is true when either fan output is on.
            ani.GetModel().RunCoil = model.Output_Fan1 || model.Output_Fan2;
            // The model receives the same mode that was chosen for the animation above.
            model.AnalogNameChangeMode(mode);

            // Called after every field for this update has been assigned, so it sees this block's
            // values.
            ani.GetModel().ModelDataUpdate();
        }

        /// <summary>
        /// Toggles bit 4 (mask 0x10) of the word read at recent_data[97] and writes it to address
        /// 297, which follows the same offset of 200.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller there is no data to read or write, so the handler stops after
            // an error box.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort addr = 297;
            ushort currVal = (ushort)controller.recent_data[97];
            byte flagPos = 4;
            // Shift and mask test. currVal 0x0011 gives 0x0001 after >> 4, which & 1 makes true,
            // so the stop question is asked.
            bool flagVal = ((currVal >> flagPos) & 0x01) > 0;
            MessageBoxResult result;
            // The question matches the current state: the stop question when the bit is set, the
            // start question when it is clear.
            if (flagVal)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only a No answer aborts. Otherwise the request goes ahead.
            if (result == MessageBoxResult.No) return;

            // From here flagVal holds the requested state, not the current one.
            flagVal = !flagVal;
            byte setMask = 0x10;
            // ~setMask promotes the byte to int 0xFFFFFFEF, so the combined mask clears only bit 4
            // and keeps every other bit. Example: 0x0011 becomes 0x0001 when stopping, and
            // starting from 0x0001 the next line gives 0x0011.
            ushort setVal = (ushort)((currVal & (0xFF00 | ~setMask)));
            if (flagVal) setVal |= setMask;
            System.Console.WriteLine(currVal);
            // The log text names the new state: run when starting, stop when stopping.
            string strLog = string.Format("{0} : {1}", Res2Str("defrost"), flagVal ? Res2Str("run") : Res2Str("stop"));
            // A true result shows the applied notice. A false result shows XProtocolManager's
            // DisplayErrMsg. The last argument is 1 when starting and 0 when stopping.
            if (SetValueForController(addr, setVal, strLog, 2, flagVal ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }            
        }
        /// <summary>
        /// Same pattern as the defrost toggle, but on bit 0 of the same word. Either handler keeps
        /// the other's bit, so a power change leaves the defrost bit as it was.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort addr = 297;
            ushort currVal = (ushort)controller.recent_data[97];
            // With flagPos 0 the shift changes nothing, so the test is simply currVal & 1.
            byte flagPos = 0;
            bool flagVal = ((currVal >> flagPos) & 0x01) > 0;
            MessageBoxResult result;
            if (flagVal)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;

            flagVal = !flagVal;
            byte setMask = 0x1;
            // Bit 0 is cleared first, then set again only when starting run. Other bits are kept.
            ushort setVal = (ushort)(currVal & ~setMask);
            // Example: 0x0010 (defrost bit set, stopped), confirmed as a start, gives 0x0011.
            if (flagVal) setVal |= setMask;
            string strLog = string.Format("{0} : {1}", Res2Str("operation"), flagVal ? Res2Str("run") : Res2Str("stop"));
            // Passes 1 in the fourth argument where the defrost handler passes 2, plus the new
            // state as 1 or 0.
            if (SetValueForController(addr, setVal, strLog, 1, flagVal ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }            
        }

        /// <summary>
        /// Operating mode list for address 302, with the current value from recent_data[102]. 0 and
        /// 1 are always offered. 2 is added only while word 241 equals 1, the value UpdateUI maps
        /// to Heating.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems addItems = new ListValueItems();
            addItems.Add(0, Res2Str("cold_water"));
            addItems.Add(1, Res2Str("hot_water"));

            if(controller.recent_data[241]==1)
            addItems.Add(2, Res2Str("hybrid"));

            SetupControllerListValue(sender, controller.recent_data[102], 302, true, addItems);

        }

        /// <summary>
        /// Heating setpoint at 303. Its upper limit is the current heating maximum at
        /// recent_data[110], which btnSetupHeatingMax_Click writes at 310.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The word is in tenths. 550 gives the limit text "1.0~55.0" and a maximum of 55.0.
            int currVal = controller.recent_data[110];
            string strLimit = Range2Str(string.Format("1.0~{0:F1}", currVal * 0.1), "℃");

            SetupControllerValue(sender, "℃", 303, 10, strLimit, 1, currVal * 0.1);
        }

        /// <summary>
        /// Cooling setpoint at 304. Its lower limit is the cooling minimum at recent_data[112],
        /// written at 312. For example, 70 gives "7.0~150.0".
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int currVal = controller.recent_data[112];
            string strLimit = Range2Str(string.Format("{0:F1}~150.0", currVal * 0.1), "℃");

            SetupControllerValue(sender, "℃", 304, 10, strLimit, currVal * 0.1, 150);
        }
        
        /// <summary>
        /// The SingleMatchedValue handlers pass a match value (0 here) labelled "unused". Their
        /// last argument is true when the stored word already equals that value, here
        /// recent_data[106] == 0. The range is 1 to 250 seconds, and the scale is 1, so values are
        /// whole seconds.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                model.Param_OutageRecovery, Res2Str("sec"), 306, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Passes sender in place of a name and current value. The other arguments follow the same
        /// pattern, with address 307 and recent_data[107].
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Restart delay at 308, with the unused test on recent_data[108].
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"),
                model.Param_RestartDelay, Res2Str("sec"), 308, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Four-way valve switching delay at 309, with the unused test on recent_data[109].
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"),
                model.Param_FourWaysSwitchingDelay, Res2Str("sec"), 309, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Heating maximum at 310, in tenths from 1.0 to 150.0. The stored word becomes the upper
        /// limit offered by btnSetupHeatingTemper_Click.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 310, 10, strLimit, 1, 150);
        }

        /// <summary>
        /// Heating deviation at 311, 1.0 to 30.0. It has no unused option, so the plain parameter
        /// helper is used.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 311, 10, strLimit, 1, 30);
        }

        /// <summary>
        /// Cooling minimum at 312. The stored word becomes the lower limit offered by
        /// btnSetupCoolingTemper_Click.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 312, 10, strLimit, 1, 150);
        }

        /// <summary>
        /// Cooling deviation at 313, 1.0 to 30.0 in tenths.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 313, 10, strLimit, 1, 30);
        }

        /// <summary>
        /// Pump run mode list for 314, offering 0, 1 and 2, with the current value from
        /// recent_data[114].
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems addItems = new ListValueItems();
            addItems.Add(0, Res2Str("unused"));
            addItems.Add(1, Res2Str("always2"));
            addItems.Add(2, Res2Str("run"));

            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, addItems);
        }

        /// <summary>
        /// INJ temperature at 315, in tenths. The unused value 0 means 0.0, below the 0.1 minimum,
        /// so it falls outside the settable range.
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"),
                model.Param_INJTemp, "℃", 315, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// INJ deviation at 316, shown with model.Param_INJDev. It has no unused option.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃", 316, 10, strLimit, 1, 30);
        }

        /// <summary>
        /// DRH temperature at 317, with the same tenths range and 0-as-unused rule as INJ.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃", 317, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// DRH deviation at 318, 1.0 to 30.0.
        /// </summary>
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", 318, 10, strLimit, 1, 30);
        }

        /// <summary>
        /// Operation delays and pressures take blocks of 11 addresses with one layout: output, fan
        /// and compressor start delays; output, fan and compressor stop delays; HPS, HPC and LPS;
        /// then the HPC and LPS deviations. The cooling block spans 402 to 412.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));

            // Start delays can be set to unused (0). The stop delays at 405 to 407 cannot.
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Output, Res2Str("sec"), 402, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            // The current value shown is the raw word at recent_data[205] followed by the seconds
            // label, so 30 shows as "30" plus that label.
            ParameterSetupControllerValue(strName, controller.recent_data[205] + Res2Str("sec"), Res2Str("sec"), 405, 1, strLimit, 1, 250);
        }

        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Comp, Res2Str("sec"), 404, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_Comp_Stop, Res2Str("sec"), 407, 1, strLimit, 1, 250);
        }

        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Fan, Res2Str("sec"), 403, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_Fan_Stop, Res2Str("sec"), 406, 1, strLimit, 1, 250);
        }

        /// <summary>
        /// Pressures are in tenths of a bar. The unused value -11 is -1.1 bar, just below the -1.0
        /// minimum, so it lies outside the settable range.
        /// </summary>
        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPS", Res2Str("cooling_run"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_HPS, "bar", 408, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPC", Res2Str("cooling_run"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_HPC, "bar", 409, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        /// <summary>
        /// HPC deviation at 411 ranges from 1.0 to 30.0 bar, with no unused option.
        /// </summary>
        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_HPC_Dev, "bar", 411, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} LPS", Res2Str("cooling_run"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_LPS, "bar", 410, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        /// <summary>
        /// LPS deviation at 412, with no unused option.
        /// </summary>
        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            // The current value is formatted from recent_data[212] in tenths, so 25 shows as
            // "2.5bar".
            ParameterSetupControllerValue(strName, string.Format("{0:F1}bar", controller.recent_data[212] * 0.1), "bar", 412, 10, "1.0~30.0bar", 1, 30);
        }

        /// <summary>
        /// Heating block, 391 to 401, with the same layout as the cooling block. Each handler
        /// passes sender, and the unused tests read recent_data[191] to [199].
        /// </summary>
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 391, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 394, 1, strLimit, 1, 250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 393, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 396, 1, strLimit, 1, 250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 392, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 395, 1, strLimit, 1, 250);
        }

        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 397, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPC", Res2Str("heating_run"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Heating_HPC, "bar", 398, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        /// <summary>
        /// Heating HPC deviation at 400 accepts values from 0.1, while the cooling, CH and defrost
        /// HPC deviations start at 1.0.
        /// </summary>
        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 400, 10, "0.1~30.0bar", 0.1, 30);
        }

        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 399, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        /// <summary>
        /// Heating LPS deviation at 401 also starts at 0.1 bar.
        /// </summary>
        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 401, 10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// CH block, 413 to 423, with the cooling layout shifted by 11 addresses. The unused tests
        /// read recent_data[213] to [221].
        /// </summary>
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 413, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 416, 1, strLimit, 1, 250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 415, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 418, 1, strLimit, 1, 250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 414, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 417, 1, strLimit, 1, 250);
        }

        /// <summary>
        /// HPS at 419 treats -11 (-1.1 bar) as unused.
        /// </summary>
        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 419, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 420, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        /// <summary>
        /// CH HPC deviation at 422, 1.0 to 30.0 bar.
        /// </summary>
        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 422, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 421, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[221] == -11);
        }

        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 423, 10, "1.0~30.0bar", 1, 30);
        }

        /// <summary>
        /// Defrost block, 424 to 434, with the same layout. Start delays use 0 as unused, and
        /// pressures use -11.
        /// </summary>
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Output, Res2Str("sec"), 424, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            // The current value is the raw word at recent_data[227] followed by the seconds label.
            ParameterSetupControllerValue(strName, controller.recent_data[227] + Res2Str("sec"), Res2Str("sec"), 427, 1, strLimit, 1, 250);
        }

        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Comp, Res2Str("sec"), 426, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Defrost_Comp_Stop, Res2Str("sec"), 429, 1, strLimit, 1, 250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Fan, Res2Str("sec"), 425, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Defrost_Fan_Stop, Res2Str("sec"), 428, 1, strLimit, 1, 250);
        }

        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPS", Res2Str("defrosting"));

            // Defrost HPS at 430. The unused test compares recent_data[230] with -11.
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_HPS, "bar", 430, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPC", Res2Str("defrosting"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_HPC, "bar", 431, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            // HPC deviation at 433, 1.0 to 30.0 bar.
            ParameterSetupControllerValue(strName, model.OP_Defrost_HPC_Dev, "bar", 433, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} LPS", Res2Str("defrosting"));

            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_LPS, "bar", 432, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }

        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            // LPS deviation at 434. The current value comes from recent_data[234] in tenths, so 15
            // shows as "1.5bar".
            ParameterSetupControllerValue(strName, string.Format("{0:F1}bar", controller.recent_data[234] * 0.1), "bar", 434, 10, "1.0~30.0bar", 1, 30);
        }

        /// <summary>
        /// Contact type settings share word 351, one bit each, read at recent_data[151]. The
        /// inverted current bit is passed with the labels "N.C" and "N.O". For example, pump bit
        /// 0x01 set passes false.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x01;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("pump"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// Fan 1 uses bit 0x02 of word 351.
        /// </summary>
        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x02;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("fan1"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x04;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("fan2"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// The compressor uses bit 0x08.
        /// </summary>
        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x08;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("comp"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// WFS1 is 0x10 and WFS2 is 0x20.
        /// </summary>
        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x10;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl("WFS1", addr, flag, !flagVal, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x20;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl("WFS2", addr, flag, !flagVal, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x40;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl("NPR", addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// Defrost input is 0x80 and OCS is 0x100.
        /// </summary>
        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x80;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("defrost"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x100;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl("OCS", addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// Remote uses 0x800. No handler here touches 0x200 or 0x400.
        /// </summary>
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int flag = 0x800;
            bool flagVal = (controller.recent_data[addr - 200] & flag) > 0;
            SetupBitControl(Res2Str("remote"), addr, flag, !flagVal, "N.C", "N.O", true);
        }

        /// <summary>
        /// Input times at 353 to 361 and 364, in the same order as the contact bits, with remote
        /// skipping 362 and 363. Each is 1 to 250 seconds, with 0 as unused.
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump, Res2Str("sec"), 353, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1, Res2Str("sec"), 354, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2, Res2Str("sec"), 355, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), model.IS_Comp, Res2Str("sec"), 356, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        /// <summary>
        /// WFS1 at 357, with the unused test on recent_data[157].
        /// </summary>
        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("WFS1", model.IS_WFS1, Res2Str("sec"), 357, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("WFS2", model.IS_WFS2, Res2Str("sec"), 358, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("NPR", model.IS_NPR, Res2Str("sec"), 359, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        /// <summary>
        /// Defrost input time at 360, shown with model.IS_Def.
        /// </summary>
        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), model.IS_Def, Res2Str("sec"), 360, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("OCS", model.IS_OCS, Res2Str("sec"), 361, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        /// <summary>
        /// Remote input time at 364, checked at recent_data[164].
        /// </summary>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote, Res2Str("sec"), 364, 1, strLimit, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        /// <summary>
        /// Alarm temperatures at 371 to 374, in tenths from 0.1 to 150.0, with 0 meaning unused.
        /// Heating water out high is 372, though it is listed first.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"),
                model.AS_HeatingWaterOutHighTemp, "℃", 372, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        /// <summary>
        /// Cooling water outlet low takes address 371.
        /// </summary>
        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"),
                model.AS_CoolingWaterOutLowTemp, "℃", 371, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"),
                model.AS_HeatingWaterOutLowTemp, "℃", 373, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"),
                model.AS_CoolingWaterOutHighTemp, "℃", 374, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        /// <summary>
        /// Defrost unstable count at 375, whole counts from 1 to 30, with 0 as unused.
        /// </summary>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~30", Res2Str("count"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 375, 1, strLimit, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// LP unstable count at 376, with the same 1 to 30 range.
        /// </summary>
        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~30", Res2Str("count"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 376, 1, strLimit, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// Outdoor inhale temperature difference at 377, 0.1 to 30.0 in tenths.
        /// </summary>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"),
                model.AS_OAInhaleTempDiff, "℃", 377, 10, strLimit, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        /// <summary>
        /// Discharge temperature at 378, 0.1 to 150.0, with 0 as unused.
        /// </summary>
        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃", 378, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// Freeze protection at 438 ranges from -50.0 to 10.0, so 0 is valid and cannot mark
        /// unused. The value -501 is used instead, which is -50.1, just below the minimum.
        /// </summary>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("-50.0~10.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"),
                model.AS_Freeze, "℃", 438, 10, strLimit, -50, 10, true, -501, Res2Str("unused"), controller.recent_data[238] == -501);
        }

        /// <summary>
        /// Defrost conditions use 321, 322, 324 and 325, plus 439 and 440. Outdoor temperature at
        /// 322 is in tenths from 0.1 to 30.0.
        /// </summary>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃", 322, 10, strLimit, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        /// <summary>
        /// Outdoor-to-compressor-in setting at 439, which reads recent_data[239].
        /// </summary>
        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 439, 10, strLimit, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[239] == 0);
        }

        /// <summary>
        /// Defrost standby time at 321, in whole minutes from 1 to 30.
        /// </summary>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~30", Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"), 321, 1, strLimit, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        /// <summary>
        /// Defrost maximum at 324, in minutes from 1 to 30.
        /// </summary>
        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1~30", Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax, Res2Str("minute"), 324, 1, strLimit, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// Coil-in finish temperature at 325 ranges from -40.0 to 80.0. Its unused value -401 is
        /// -40.1, just below the minimum.
        /// </summary>
        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("-40.0~80.0", "℃");

            SetupControllerValue_SingleMatchedValue("Coil In",
                model.DC_CoilInFinish, "℃", 325, 10, strLimit, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[125] == -401);
        }

        /// <summary>
        /// End high pressure at 440, where -11 (-1.1 bar) marks unused.
        /// </summary>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"),
                model.DC_HPFinish, "bar", 440, 10, strLimit, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[240] == -11);
        }

        /// <summary>
        /// Reads the bit selected by mask from recent_data[address - 200] and passes its inverse
        /// with the labels used and unused. For example, address 334 with mask 4 tests bit 2 of
        /// recent_data[134].
        /// </summary>
        void SetSensorValue(string name, ushort address, int mask)
        {
            bool flagVal = (controller.recent_data[address - 200] & mask) > 0;
            SetupBitControl(name, address, mask, !flagVal, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Sensor enable bits for AI1 to AI8 are bits 1 to 128 of word 334. The same mask is passed
        /// twice.
        /// </summary>
        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 1, 1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 2, 2, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 4, 4, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 8, 8, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 16, 16, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 32, 32, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 64, 64, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 128, 128, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Three MC8NT enable bits use masks 1, 2 and 4 of word 435.
        /// </summary>
        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, 1, 1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, 2, 2, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, 4, 4, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Calibration offsets for AI1 to AI8 at 335 to 342 and for MC8NT1 to 3 at 343 to 345. They
        /// are in tenths from -30.0 to 30.0, so a word of -15 means -1.5.
        /// </summary>
        private void btnCal_AI1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 335, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 337, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 339, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 340, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI7_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 341, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI8_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 342, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 343, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 344, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 345, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        /// <summary>
        /// Resets the view model first and then the animation model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani.GetModel().Init();
        }

       

        /// <summary>
        /// CCH temperature at 319, in tenths with 0 as unused, followed by its deviation at 320.
        /// </summary>
        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender, "℃", 319, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 320, 10, strLimit, 1, 30);
        }

        /// <summary>
        /// Hot-water proportional output settings use 326 to 329: the target temperature with 0 as
        /// unused, the deviation, and minimum and maximum percentages from 0 to 100 in whole units.
        /// </summary>
        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender,
                "℃", 326, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 327, 10, strLimit, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 328, 1, strLimit, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 329, 1, strLimit, 0, 100);
        }

        /// <summary>
        /// The cold-water counterpart uses 330 to 333, laid out like 326 to 329.
        /// </summary>
        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 330, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 331, 10, strLimit, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 332, 1, strLimit, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 333, 1, strLimit, 0, 100);
        }

        /// <summary>
        /// Writes 441 from recent_data[241], the word UpdateUI reads for the mode. 0 (A-HC) gives
        /// Cooling, 1 (A-HB) gives Heating, and 2 (W-HC) gives Hybrid.
        /// </summary>
        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems addItems = new ListValueItems();
            addItems.Add(0, "A-HC");
            addItems.Add(1, "A-HB");
            addItems.Add(2, "W-HC");
   
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, addItems);
        }

        /// <summary>
        /// Remote mode at 442 is a two-item list, with 0 for unused and 1 for used.
        /// </summary>
        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems addItems = new ListValueItems();
            addItems.Add(0, Res2Str("unused"));
            addItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[242], 442, true, addItems);

        }

        /// <summary>
        /// Hot-water fan control pressure at 443, with -11 as unused. The related deviation,
        /// minimum and maximum use 444 to 446.
        /// </summary>
        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {            
            string strLimit = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", 443, 10, strLimit, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[243] == -11);
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "℃", 444, 10, strLimit, 1, 30);
        }

        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 445, 1, strLimit, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 446, 1, strLimit, 0, 100);
        }

        /// <summary>
        /// Cold-water fan control uses 447 to 450 with the same layout as 443 to 446.
        /// </summary>
        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", 447, 10, strLimit, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[247] == -11);
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "℃", 448, 10, strLimit, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 449, 1, strLimit, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 450, 1, strLimit, 0, 100);
        }

        /// <summary>
        /// EEV settings use 451 to 455. The target superheat is in tenths with the unit "k".
        /// </summary>
        private void btnEEV_Control_Hope_Overheating_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("1.0~30.0", "k");
            ParameterSetupControllerValue(sender, "k", 451, 10, strLimit, 1, 30);
        }

        private void btnEEV_Start_Open_Ratio_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 452, 1, strLimit, 0, 100);
        }

        /// <summary>
        /// Hold time at 453, in whole seconds from 0 to 999.
        /// </summary>
        private void btnEEV_Start_Open_Ratio_Hold_Time_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0~999", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 453, 1, strLimit, 0, 999);
        }

        /// <summary>
        /// Cycle time at 454 is passed with a scale of 10, so it is kept in tenths.
        /// </summary>
        private void btnEEV_PID_Control_Cycle_Time_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~99.9", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 454, 10, strLimit, 0.1, 99);
        }

        /// <summary>
        /// Refrigerant type list for 455, offering 0 to 6, with the current value from
        /// recent_data[255].
        /// </summary>
        private void btnEEV_Refrigerant_Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems addItems = new ListValueItems();
            addItems.Add(0, "R22");
            addItems.Add(1, "R134a");
            addItems.Add(2, "R404a");
            addItems.Add(3, "R407a");
            addItems.Add(4, "R410");
            addItems.Add(5, "R507");
            addItems.Add(6, "R744");
            


            SetupControllerListValue(sender, controller.recent_data[255], 455, true, addItems);


        }

        /// <summary>
        /// Heat-source water targets use 456 and 458, with 0 as unused. Their deviations at 457 and
        /// 459 go through SetupControllerValue, like the heating and cooling setpoint handlers.
        /// </summary>
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 456, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[256] == 0);
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 457, 10, strLimit, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 458, 10, strLimit, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[258] == 0);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strLimit = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 459, 10, strLimit, 0.1, 30);
        }
    }
}
