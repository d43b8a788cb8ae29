/*
 * Shows a heat-pump controller's live state and writes its settings back. UpdateUI loads each
 * received frame into the XAML view model and, on the first update for a NORMAL-authority user,
 * hides every tab except the first. It then picks an animation mode from the controller's cached
 * word at index 0xF1 and copies one-decimal readings into the animation model. Every button
 * handler reads the setting's current raw value from controller.recent_data and passes it to a
 * base-class setup helper, along with the write address, a scale, a range text and limits. The
 * word for write address N is cached at recent_data[N - 200], so 306 is read from 0x6A (106) and
 * 0x192 (402) from 0xCA (202).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using XLanguage;
using XControls;
using Util;
using System.Windows.Threading;
using Common;
using XProtocol.SetupWindows;
using Facilities;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478V100 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resources in Init. UpdateUI loads each frame into it,
        /// reads its converted readings back for the animation, and calls it again to rename the
        /// expansion inputs.
        /// </summary>
        XProtocol.DetailView.Models.DV_ESSHPDDC478V100Model model = null;

        /// <summary>
        /// Becomes true once the tabs have been hidden for a NORMAL-authority user, so later frames
        /// skip the loop. It is only set inside that branch, so for any other authority the test is
        /// repeated on every update and nothing is hidden.
        /// </summary>
        bool bCheckUserAuth = false;    // 사용자 권한 컨트롤 제어 여부

        /// <summary>
        /// This constructor leaves controller unset, so Init skips filling ControllerName.
        /// </summary>
        public DV_ESSHPDDC478V100():base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init because Init copies its Name into the model only when
        /// controller is non-null.
        /// </summary>
        public DV_ESSHPDDC478V100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// The model is looked up under the resource key "model". This must come after
        /// InitializeComponent, because loading the XAML is what fills the Resources dictionary.
        /// The 'as' cast yields null if the resource has another type.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_ESSHPDDC478V100Model;

            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Steps, in order: load the frame into the model, apply the one-time tab lock, choose the
        /// run mode, fill the fields for that mode, fill the fields shared by all modes, rename the
        /// analog inputs, then ask the animation to publish.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // The readings used below are only current once this update has run.
            model.Update(data); //모델에 현재 데이터 update

            //1=사용자, 사용자모드이면 설정 컨트롤들 비활성화
            if (bCheckUserAuth == false && this.OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                // Tabs are walked in the order they appear in tabControl.Items. The flag skips
                // exactly one tab, the first; every other tab is passed to ShowControl(tab,
                // false).
                bool bFirstControl = true;

                //- 1번이 Run/Stop이다. 1번은 제외하고 비활성화함.
                foreach (TabItem tab in this.tabControl.Items)
                {
                    // A normal user keeps only the first tab enabled, so only its controls stay
                    // available.
                    if (bFirstControl)
                        bFirstControl = false;
                    else
                        base.ShowControl(tab, false);
                }

                // Because the flag is set here, tabs hidden for a normal user are not touched
                // again by later frames of this view.
                bCheckUserAuth = true;
            }

            // The animation's run mode is derived from the raw word, not from the view model.
            Facilities.ESSHeatpumpV600Model.eModeRunMode iRunValue;
            // Index 0xF1 (241) holds write address 0x1B9 (441), the same word the environment-mode
            // button writes. So changing that setting switches the animation layout once the next
            // frame arrives.
            int controllerRunMode = controller.recent_data[0xF1];
            
            //- 0:냉 토출
            //- 1:온 토출
            //- 2:열원 유닛
            
            if (controllerRunMode == 0)
            {
                // Raw 0 selects cooling water.
                iRunValue = ESSHeatpumpV600Model.eModeRunMode.eCoolingWater;
            }
            else if (controllerRunMode == 1)
            {
                // Raw 1 selects heating water. This is also the value for which the operation-mode
                // list offers its third choice.
                iRunValue = ESSHeatpumpV600Model.eModeRunMode.eHeatingWater;
            }
            else
            {
                // Any value other than 0 or 1 falls here, including values outside the list the
                // environment-mode button offers. For example, raw 2 or raw 7 both give heat
                // source.
                iRunValue = ESSHeatpumpV600Model.eModeRunMode.eHeatsource;
            }
            // The mode is handed to the animation model before the readings. Each branch below
            // assigns only its own mode's fields, and this method never clears the fields of the
            // other modes.
            this.ani.GetModel().SetModel(iRunValue);

            if (iRunValue == ESSHeatpumpV600Model.eModeRunMode.eCoolingWater)
            {
                // Every reading is formatted with one decimal place ("F1"), using the current
                // culture's separator. For example, 23.46 becomes "23.5" and -0.04 becomes "-0.0".
                this.ani.GetModel().OATemp = String.Format("{0:F1}", model.D_AI1);
                this.ani.GetModel().CoilIN = String.Format("{0:F1}", model.D_AI2);
                this.ani.GetModel().CoilOUT = String.Format("{0:F1}", model.D_AI3);

                // AI4 and AI5 go to the compressor in/out fields in all three modes.
                this.ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                this.ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);

                // In cooling mode, AI6 to AI8 fill the water PHE, inlet and outlet fields.
                this.ani.GetModel().WaterPHE = String.Format("{0:F1}", model.D_AI6);
                this.ani.GetModel().WaterIN = String.Format("{0:F1}", model.D_AI7);
                this.ani.GetModel().WaterOUT = String.Format("{0:F1}", model.D_AI8);

                // The LP and HP readings go to the same compressor fields in all three modes.
                this.ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                this.ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }
            else if(iRunValue == ESSHeatpumpV600Model.eModeRunMode.eHeatingWater)
            {
                // Heating mode uses the same AI1 to AI5 assignment as cooling mode.
                this.ani.GetModel().OATemp = String.Format("{0:F1}", model.D_AI1);
                this.ani.GetModel().CoilIN = String.Format("{0:F1}", model.D_AI2);
                this.ani.GetModel().CoilOUT = String.Format("{0:F1}", model.D_AI3);

                this.ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                this.ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);

                // In heating mode, AI6 to AI8 go to the heat-water fields instead of the plain
                // water fields.
                this.ani.GetModel().HeatWaterPHE = String.Format("{0:F1}", model.D_AI6);
                this.ani.GetModel().HeatWaterIN = String.Format("{0:F1}", model.D_AI7);
                this.ani.GetModel().HeatWaterOUT = String.Format("{0:F1}", model.D_AI8);

                // The cooling-water side has no AI channel in this mode. It comes from three
                // separate model readings, the PHE one from the PHE2 outlet temperature.
                this.ani.GetModel().CoolWaterIN = String.Format("{0:F1}", model.D_CoolingWaterInTemp);
                this.ani.GetModel().CoolWaterOUT = String.Format("{0:F1}", model.D_CoolingWaterOutTemp);
                this.ani.GetModel().CoolWaterPHE = String.Format("{0:F1}", model.D_PHE2OutTemp);

                // These two lines repeat the compressor pressure assignment of the other branches.
                this.ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                this.ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }
            else if(iRunValue == ESSHeatpumpV600Model.eModeRunMode.eHeatsource)
            {
                // In heat-source mode, AI1 to AI3 fill the heat-source water fields, and the
                // outdoor-air and coil fields are not assigned at all.
                this.ani.GetModel().HeatSourceWaterPHE = String.Format("{0:F1}", model.D_AI1);
                this.ani.GetModel().HeatSourceWaterIN = String.Format("{0:F1}", model.D_AI2);
                this.ani.GetModel().HeatSourceWaterOUT = String.Format("{0:F1}", model.D_AI3);

                // The compressor temperatures keep the same channels as in the other two modes.
                this.ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                this.ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);

                // AI7 and AI8 go to the load-side inlet and outlet. AI6 stays the PHE channel here
                // as well, but it is assigned after them.
                this.ani.GetModel().LoadSourceWaterIN = String.Format("{0:F1}", model.D_AI7);
                this.ani.GetModel().LoadSourceWaterOUT = String.Format("{0:F1}", model.D_AI8);
                this.ani.GetModel().LoadSourceWaterPHE = String.Format("{0:F1}", model.D_AI6);

                // The compressor pressures again come from D_LP and D_HP.
                this.ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                this.ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }

            //4WAY
            this.ani.GetModel().FourWay = (model.Output_4ways ? "ON" : "OFF");
            //Superheat
            this.ani.GetModel().Superheat = String.Format("{0:F1}", model.D_SuperHeat);

            // comp and coil
            this.ani.GetModel().RunComp = model.Output_Comp;
            // The 4-way, superheat and compressor/coil fields are set in every mode. RunCoil is
            // true when either fan output is on, so fan1 on with fan2 off still shows the coil
            // running.
            this.ani.GetModel().RunCoil = (model.Output_Fan1 || model.Output_Fan2);

            //확장 I/O 이름 변화를 위해서는 updateAll이후에 호출해야 값이 반영됨.
            // 모드 확인 및 확장 이름 세팅
            model.AnalogNameChangeMode(iRunValue);

            // Called last, after every animation field has been assigned in this pass.
            this.ani.GetModel().ModelDataUpdate();
        }

        #region UI EventHandler

        /// <summary>
        /// Toggles the forced-defrost bit (mask 0x0010) in the word at write address 0x129 (297).
        /// The current word comes from index 97, which is 297 minus 200. Nothing is sent unless the
        /// user answers Yes.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached word to read and nothing to write to, so the
            // handler only reports an error.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The power handler writes this same word, so both read index 97 and keep each other's
            // bit.
            ushort address = 0x129; // 297 / 30101 / HH IP_0, IC_0;     1연 강제제상 ON/OFF  

            // The cached word is taken as it stood at the last frame. A change made elsewhere
            // since that frame is not seen here.
            ushort currValue = (ushort)controller.recent_data[97];
            ushort mask = 0x0010;

            // Bit 4 set means forced defrost is on now, so the question shown is the stop
            // question.
            bool bos = (currValue & mask) > 0;

            MessageBoxResult result;

            if (bos)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // A Yes/No box returns only Yes or No, so returning on No leaves Yes as the only path
            // to the write.
            if (result == MessageBoxResult.No)
                return;

            // From here bos is the requested state, not the current one.
            bos = !bos;
            // The word is cleared of bit 4 and keeps all other bits. Because ~mask already has
            // every high bit set, OR-ing in 0xFF00 leaves that mask unchanged. Example: current
            // 0x0011 with defrost on gives 0x0001 when stopping. Current 0x0001 gives 0x0011 when
            // starting.
            ushort value = (ushort)(currValue & (0xFF00 | ~mask));

            if (bos)
                value |= mask;

            // Writes the word as it was before the change to the console.
            Console.WriteLine((int)currValue);
            // The change description reuses the same localized run/stop words as the power
            // handler.
            string description = string.Format("{0} : {1}", Res2Str("defrost"), (bos ? Res2Str("run") : Res2Str("stop")));

            // Success is decided by the boolean from SetValueForController. On failure the dialog
            // shows XProtocolManager's DisplayErrMsg as its text. This handler passes 2 where the
            // power handler passes 1, together with the new bit state as 1 or 0.
            if (SetValueForController(address, value, description, 2, bos ? 1 : 0))
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Same flow as the defrost handler, but for bit 0 of the word at 0x129 (297), again read
        /// from index 97.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Returns before any data is read if no controller is bound.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // This is the same address as forced defrost, so one write carries both bits.
            ushort address = 0x129; // 297 / 30101 / H IP_0, IC_0;     Run/Stop

            ushort currValue = (ushort)controller.recent_data[97];
            // Bit 0 is the run bit.
            ushort mask = 0x0001;

            // A set bit means the unit is running, so the stop question is asked.
            bool bos = (currValue & mask) > 0;

            MessageBoxResult result;

            if (bos)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only Yes continues to the write.
            if (result == MessageBoxResult.No)
                return;

            // bos now holds the requested run state.
            bos = !bos;

            // Only the run bit changes; like the defrost handler, the other bits of currValue are
            // kept.
            ushort value = (ushort)(currValue & ~mask);

            // Example: with defrost on and the unit stopped, current 0x0010 becomes 0x0011 when
            // starting, and the defrost bit survives.
            if (bos)
                value |= mask;

            // The description records the operation and the requested state, for example
            // "operation : run".
            string description = string.Format("{0} : {1}", Res2Str("operation"), (bos ? Res2Str("run") : Res2Str("stop")));

            // The same success and failure dialogs as the defrost handler follow the boolean
            // result.
            if (SetValueForController(address, value, description, 1, bos ? 1 : 0))
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #region TAB1 - operation set-up
        /// <summary>
        /// Operation mode at address 302. Values 0 and 1 are always offered. Value 2 is added only
        /// while index 0xF1 holds 1, the same value UpdateUI maps to heating water.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Keys are the raw values written to the controller; the texts are only labels.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cold_water"));
            items.Add(1, Res2Str("hot_water"));

            //hybrid
            if (controller.recent_data[0xF1] == 1)
                items.Add(2, Res2Str("hybrid"));

            // The current value is taken from index 102, which is 302 minus 200.
            SetupControllerListValue(sender, controller.recent_data[102], 302, true, items);
        }

        /// <summary>
        /// The heating setpoint (address 303) has its upper limit taken from the heating maximum,
        /// whose raw word at index 110 belongs to address 310. The raw word is in tenths. For
        /// example, raw 450 gives the range "1.0~45.0" and limits 1 to 45.0.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // This reads the stored maximum, not the setpoint's own current value.
            int currValue = controller.recent_data[110];
            string range = Range2Str(string.Format("1.0~{0:F1}", (currValue * 0.1)), "℃");

            // Scale 10 here, matching the tenths read above.
            SetupControllerValue(sender, "℃", 303, 10, range, 1, currValue * 0.1);
        }

        /// <summary>
        /// The cooling setpoint (address 304) has its lower limit taken from the cooling minimum,
        /// address 312, read at index 112. For example, raw 70 gives the range "7.0~150.0".
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int currValue = controller.recent_data[112];
            string range = Range2Str(string.Format("{0:F1}~150.0", (currValue * 0.1)), "℃");

            // The upper limit of 150 is fixed, as in the range text.
            SetupControllerValue(sender, "℃", 304, 10, range, (currValue * 0.1), 150);
        }

        /// <summary>
        /// Delays from 1 to 250 s at scale 1 also offer raw 0, labelled "unused". The last argument
        /// reports whether the setting holds 0 now. Index 0x6A (106) is address 306.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));

            //0으로 설정하면 해제값이 never
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.model.Param_OutageRecovery, Res2Str("sec"), 306, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x6A] == 0));
        }

        /// <summary>
        /// Same pattern for address 307, but the name and current value come from the sender. The
        /// unused flag reads index 0x6B.
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, valueRange, 1, 250, true, 
                0, Res2Str("unused"), (controller.recent_data[0x6B] == 0));
        }

        /// <summary>
        /// Restart delay at 308, flagged unused when index 0x6C is 0.
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), this.model.Param_RestartDelay, Res2Str("sec"), 308, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x6C] == 0));
        }

        /// <summary>
        /// 4-way switching delay at 309, flagged unused when index 0x6D is 0.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), this.model.Param_FourWaysSwitchingDelay, Res2Str("sec"), 309, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x6D] == 0));
        }

        /// <summary>
        /// The heating maximum at 310 is stored in tenths (scale 10), so 150.0 corresponds to raw
        /// 1500. Changing it moves the upper limit offered for the heating setpoint.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~150.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 310, 10, valueRange, 1, 150);
        }

        /// <summary>
        /// Deviations from 1.0 to 30.0 have no "unused" option, so a value must always be entered.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 311, 10, valueRange, 1, 30);
        }

        /// <summary>
        /// The cooling minimum at 312 sets the lower limit offered for the cooling setpoint.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~150.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 312, 10, valueRange, 1, 150);
        }

        /// <summary>
        /// Cooling deviation at 313, 1.0 to 30.0 in tenths.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 313, 10, valueRange, 1, 30);
        }

        /// <summary>
        /// Pump run mode at 314, with raw values 0 to 2. The current value is read from index 0x72
        /// (114).
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("always2"));
            items.Add(2, Res2Str("run"));

            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[0x72], 314, true, items);
        }

        /// <summary>
        /// Temperatures from 0.1 to 150.0 in tenths use raw 0 (0.0) as "unused", one step below the
        /// 0.1 minimum. Address 315 is read from index 0x73.
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), this.model.Param_INJTemp, "℃", 315, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0x73] == 0));
        }

        /// <summary>
        /// This deviation is passed its name and the model's text directly rather than the sender.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), this.model.Param_INJDev, "℃", 316, 10, valueRange, 1, 30);
        }

        /// <summary>
        /// DRH temperature at 317 with the same 0 = unused rule. Index 0x75 is 317 minus 200.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), this.model.Param_DRHTemp, "℃", 317, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0x75] == 0));
        }

        /// <summary>
        /// DRH deviation at 318, with no unused option.
        /// </summary>
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), this.model.Param_DRHDev, "℃", 318, 10, valueRange, 1, 30);
        }
        #endregion


        #region TAB2 - operation setup
        // 2. 냉방 운전 설정
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling-run timings sit at write addresses 0x192 to 0x197. Each start delay's unused
            // flag reads the index 200 below its address: 0x192 (402) is read at 0xCA (202).
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));

            // The label joins two localized words, for example "<cooling run> <output delay>".
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_Output, Res2Str("sec"), 0x0192, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xCA] == 0));
        }

        /// <summary>
        /// The current-value text is built straight from the raw word plus the unit. For example,
        /// raw 30 at index 0xCD (0x195 minus 200) shows as "30" followed by the localized seconds
        /// text.
        /// </summary>
        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));

            ParameterSetupControllerValue(name, controller.recent_data[0xCD] + Res2Str("sec"), Res2Str("sec"), 0x0195, 1, valueRange, 1, 250);
        }

        /// <summary>
        /// Compressor start delay at 0x194, flagged unused when index 0xCC is 0.
        /// </summary>
        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));

            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_Comp, Res2Str("sec"), 0x0194, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xCC] == 0));
        }

        /// <summary>
        /// Stop delays offer no unused option; a value from 1 to 250 s is always required.
        /// </summary>
        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));

            ParameterSetupControllerValue(name, this.model.OP_Cooling_Comp_Stop, Res2Str("sec"), 0x197, 1, valueRange, 1, 250);
        }

        /// <summary>
        /// Fan start delay at 0x193, flagged unused at index 0xCB.
        /// </summary>
        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));

            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_Fan, Res2Str("sec"), 0x0193, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xCB] == 0));
        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));

            ParameterSetupControllerValue(name, this.model.OP_Cooling_Fan_Stop, Res2Str("sec"), 0x196, 1, valueRange, 1, 250);
        }

        /// <summary>
        /// Pressures are in tenths of a bar. Raw -11 (-1.1 bar) lies just below the -1.0 minimum
        /// and serves as "unused". Address 0x198 (408) is read at index 0xD0 (208).
        /// </summary>
        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} HPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_HPS, "bar", 0x198, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xD0] == -11));
        }

        /// <summary>
        /// HPC at 0x199 uses the same -11 marker, read at index 0xD1.
        /// </summary>
        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} HPC", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_HPC, "bar", 0x199, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xD1] == -11));
        }

        /// <summary>
        /// The HPC deviation at 0x19B has no unused marker; it ranges from 1.0 to 30.0 bar.
        /// </summary>
        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(name, this.model.OP_Cooling_HPC_Dev, "bar", 0x19B, 10, "1.0~30.0bar", 1, 30);
        }

        /// <summary>
        /// LPS at 0x19A, with -11 as unused at index 0xD2.
        /// </summary>
        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} LPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Cooling_LPS, "bar", 0x19A, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xD2] == -11));
        }

        /// <summary>
        /// The current value is index 0xD4 (0x19C minus 200) in tenths. For example, raw 35 shows
        /// as "3.5bar".
        /// </summary>
        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(name, string.Format("{0:F1}bar", controller.recent_data[0xD4] * 0.1), "bar", 0x19C, 10, "1.0~30.0bar", 1, 30);
        }

        // 3. 난방 운전 설정
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // The heating-run group uses addresses 0x187 to 0x191 and takes its name and current
            // value from the sender. 0x187 (391) is checked at index 0xBF (191).
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x187, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xBF] == 0));
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Heating output stop delay at 0x18A, with no unused option.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x18A, 1, valueRange, 1, 250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Heating compressor delay at 0x189, with 0 as unused at index 0xC1.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x189, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xC1] == 0));
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Heating compressor stop delay at 0x18C.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x18C, 1, valueRange, 1, 250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Heating fan delay at 0x188, with 0 as unused at index 0xC0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x188, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xC0] == 0));
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Heating fan stop delay at 0x18B.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x18B, 1, valueRange, 1, 250);
        }

        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            // HPS at 0x18D with -11 (-1.1 bar) as unused, read at index 0xC5.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x18D, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xC5] == -11));
        }

        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            // This button names itself and passes the model's text, while its neighbours take both
            // from the sender.
            string name = string.Format("{0} HPC", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Heating_HPC, "bar", 0x18E, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xC6] == -11));
        }

        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The heating HPC deviation at 0x190 accepts 0.1 to 30.0 bar.
            ParameterSetupControllerValue(sender, "bar", 0x190, 10, "0.1~30.0bar", 0.1, 30);
        }

        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            // LPS at 0x18F, checked at index 0xC7 for -11.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x18F, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xC7] == -11));
        }

        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            // The heating LPS deviation at 0x191 also accepts 0.1 to 30.0 bar.
            ParameterSetupControllerValue(sender, "bar", 0x191, 10, "0.1~30.0bar", 0.1, 30);
        }

        // 4. 냉난방 운전 설정
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // The combined cooling/heating group uses addresses 0x19D to 0x1A7. 0x19D (413) is
            // checked at index 0xD5 (213).
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x19D, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xD5] == 0));
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Output stop delay at 0x1A0, with no unused option.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x1A0, 1, valueRange, 1, 250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Compressor delay at 0x19F, checked at index 0xD7.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x19F, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xD7] == 0));
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Compressor stop delay at 0x1A2.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x1A2, 1, valueRange, 1, 250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Fan delay at 0x19E, checked at index 0xD6.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x19E, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xD6] == 0));
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            // Fan stop delay at 0x1A1.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x1A1, 1, valueRange, 1, 250);
        }

        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            // HPS at 0x1A3, with -11 at index 0xDB meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x1A3, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xDB] == -11));
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            // HPC at 0x1A4, checked at index 0xDC.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x1A4, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xDC] == -11));
        }

        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // HPC deviation at 0x1A6, 1.0 to 30.0 bar.
            ParameterSetupControllerValue(sender, "bar", 0x1A6, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            // LPS at 0x1A5, checked at index 0xDD.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x1A5, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xDD] == -11));
        }

        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            // LPS deviation at 0x1A7.
            ParameterSetupControllerValue(sender, "bar", 0x1A7, 10, "1.0~30.0bar", 1, 30);
        }

        // 5. 제상 운전 설정
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // The defrost-run group uses addresses 0x1A8 to 0x1B2. 0x1A8 (424) is checked at index
            // 0xE0 (224).
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_Output, Res2Str("sec"), 0x1A8, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xE0] == 0));
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));

            // Like the cooling stop delay, the current value is the raw seconds at index 0xE3 plus
            // the unit text.
            ParameterSetupControllerValue(name, controller.recent_data[0xE3] + Res2Str("sec"), Res2Str("sec"), 0x1AB, 1, valueRange, 1, 250);
        }

        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            // Defrost compressor delay at 0x1AA, with 0 as unused at index 0xE2.
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_Comp, Res2Str("sec"), 0x1AA, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xE2] == 0));
        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));

            // Defrost compressor stop delay at 0x1AD, required from 1 to 250 s.
            ParameterSetupControllerValue(name, this.model.OP_Defrost_Comp_Stop, Res2Str("sec"), 0x1AD, 1, valueRange, 1, 250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            // Defrost fan delay at 0x1A9, checked at index 0xE1.
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_Fan, Res2Str("sec"), 0x1A9, 1, valueRange, 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xE1] == 0));
        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));

            // Defrost fan stop delay at 0x1AC.
            ParameterSetupControllerValue(name, this.model.OP_Defrost_Fan_Stop, Res2Str("sec"), 0x1AC, 1, valueRange, 1, 250);
        }

        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} HPS", Res2Str("defrosting"));
            // Defrost HPS at 0x1AE, with -11 at index 0xE6 meaning unused.
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_HPS, "bar", 0x1AE, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xE6] == -11));
        }

        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} HPC", Res2Str("defrosting"));
            // Defrost HPC at 0x1AF, checked at index 0xE7.
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_HPC, "bar", 0x1AF, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xE7] == -11));
        }

        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            // Defrost HPC deviation at 0x1B1.
            ParameterSetupControllerValue(name, this.model.OP_Defrost_HPC_Dev, "bar", 0x1B1, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} LPS", Res2Str("defrosting"));
            // Defrost LPS at 0x1B0, checked at index 0xE8.
            SetupControllerValue_SingleMatchedValue(name, this.model.OP_Defrost_LPS, "bar", 0x1B0, 10, "-1.0~50.0bar", -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xE8] == -11));
        }

        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            // Shows index 0xEA (0x1B2 minus 200) in tenths of a bar, for example raw 20 as
            // "2.0bar".
            ParameterSetupControllerValue(name, string.Format("{0:F1}bar", controller.recent_data[0xEA] * 0.1), "bar", 0x1B2, 10, "1.0~30.0bar", 1, 30);
        }
        #endregion


        #region TAB3 - Defrost Control Set-up
        // 1. 제상 제어 
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor-air defrost temperature at 322, 0.1 to 30.0 ℃ in tenths, with raw 0 as
            // unused, read at index 0x7A.
            string valueRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), this.model.DC_OATemp, "℃", 322, 10, valueRange, 0.1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0x7A] == 0));
        }

        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            // Address 439 is checked at index 0xEF (239), again 200 below.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 439, 10, valueRange, 0.1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0xEF] == 0));
        }

        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~30", Res2Str("minute"));
            // Durations in minutes from 1 to 30, at scale 1. 0x141 (321) is checked at index 0x79
            // (121).
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), this.model.DC_DefrostStandby, Res2Str("minute"), 0x141, 1, valueRange, 1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0x79] == 0));
        }

        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~30", Res2Str("minute"));
            // Maximum defrost time at 0x144, with 0 as unused at index 0x7C.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), this.model.DC_DefrostMax, Res2Str("minute"), 0x144, 1, valueRange, 1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0x7C] == 0));
        }

        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-40.0~80.0", "℃");
            // Coil-in finish temperature from -40.0 to 80.0 ℃ in tenths. Raw -401 (-40.1) sits one
            // step below the minimum and marks unused. 0x145 is read at index 0x7D.
            SetupControllerValue_SingleMatchedValue("Coil In", this.model.DC_CoilInFinish, "℃", 0x145, 10, valueRange, -40, 80, true,
                -401, Res2Str("unused"), (controller.recent_data[0x7D] == -401));
        }

        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-1.0~50.0", "bar");
            // End HP at 0x1B8 (440), with -11 at index 0xF0 (240) as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), this.model.DC_HPFinish, "bar", 0x1B8, 10, valueRange, -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[0xF0] == -11));
        }
        #endregion


        #region TAB 4 - Corresponding Protect Set-up
        // 1.조치사항 설정
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Each action setting is one bit of the word at 0x15F (351), read at index 151. The
            // handler passes the negation of the current bit along with the "N.C"/"N.O" labels.
            ushort address = 0x15F;
            int bit = 0x0001;

            // For example, if the word at index 151 is 0x0009, then bit 0x0001 is set and
            // SetupBitControl receives false.
            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("pump"), address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            // Fan1 uses bit 1 of the same word.
            ushort address = 0x15F;
            int bit = 0x0002;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("fan1"), address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            // Fan2 uses bit 2.
            ushort address = 0x15F;
            int bit = 0x0004;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("fan2"), address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            // The compressor uses bit 3.
            ushort address = 0x15F;
            int bit = 0x0008;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("comp"), address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            // WFS1 uses bit 4.
            ushort address = 0x15F;
            int bit = 0x0010;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl("WFS1", address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            // WFS2 uses bit 5.
            ushort address = 0x15F;
            int bit = 0x0020;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl("WFS2", address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            // NPR uses bit 6.
            ushort address = 0x15F;
            int bit = 0x0040;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl("NPR", address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Defrost uses bit 7.
            ushort address = 0x15F;
            int bit = 0x0080;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("defrost"), address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            // OCS uses bit 8.
            ushort address = 0x15F;
            int bit = 0x0100;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl("OCS", address, bit, !bos, "N.C", "N.O", true);
        }

        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote uses bit 11; bits 9 and 10 of this word have no button in this view.
            ushort address = 0x15F;
            int bit = 0x0800;

            bool bos = (controller.recent_data[address - 200] & bit) > 0;
            SetupBitControl(Res2Str("remote"), address, bit, !bos, "N.C", "N.O", true);
        }

        // 2.조치속도 설정
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Action speeds are 1 to 250 s with 0 as unused. Pump through OCS sit at 0x161 to
            // 0x169, read at 0x99 to 0xA1.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), this.model.IS_Pump, Res2Str("sec"), 0x161, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x99] == 0));
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            // Fan1 at 0x162, index 0x9A.
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), this.model.IS_Fan1, Res2Str("sec"), 0x162, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9A] == 0));
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            // Fan2 at 0x163, index 0x9B.
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), this.model.IS_Fan2, Res2Str("sec"), 0x163, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9B] == 0));
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            // Compressor at 0x164, index 0x9C.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), this.model.IS_Comp, Res2Str("sec"), 0x164, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9C] == 0));
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            // WFS1 at 0x165, index 0x9D.
            SetupControllerValue_SingleMatchedValue("WFS1", this.model.IS_WFS1, Res2Str("sec"), 0x165, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9D] == 0));
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            // WFS2 at 0x166, index 0x9E.
            SetupControllerValue_SingleMatchedValue("WFS2", this.model.IS_WFS2, Res2Str("sec"), 0x166, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9E] == 0));
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            // NPR at 0x167, index 0x9F.
            SetupControllerValue_SingleMatchedValue("NPR", this.model.IS_NPR, Res2Str("sec"), 0x167, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0x9F] == 0));
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Defrost at 0x168, index 0xA0.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), this.model.IS_Def, Res2Str("sec"), 0x168, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xA0] == 0));
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            // OCS at 0x169, index 0xA1.
            SetupControllerValue_SingleMatchedValue("OCS", this.model.IS_OCS, Res2Str("sec"), 0x169, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xA1] == 0));
        }

        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote skips to 0x16C (364), checked at index 0xA4 (164).
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), this.model.IS_Remote, Res2Str("sec"), 0x16C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[0xA4] == 0));
        }

        // 3.경보발생조건설정
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Alarm temperatures from 0.1 to 150.0 ℃ in tenths, with raw 0 as unused. 0x174 is
            // read at index 0xAC.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), this.model.AS_HeatingWaterOutHighTemp, "℃", 0x174, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0xAC] == 0));
        }

        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // The cooling low alarm sits at 0x173, one address below the heating high alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), this.model.AS_CoolingWaterOutLowTemp, "℃", 0x173, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0xAB] == 0));
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Heating low alarm at 0x175, checked at index 0xAD.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), this.model.AS_HeatingWaterOutLowTemp, "℃", 0x175, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0xAD] == 0));
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Cooling high alarm at 0x176, checked at index 0xAE.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), this.model.AS_CoolingWaterOutHighTemp, "℃", 0x176, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0xAE] == 0));
        }

        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~30", Res2Str("count"));
            // Counts from 1 to 30 at scale 1, with 0 as unused. 0x177 is read at index 0xAF.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 0x177, 1, valueRange, 1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0xAF] == 0));
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~30", Res2Str("count"));
            // LP instability count at 0x178, checked at index 0xB0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 0x178, 1, valueRange, 1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0xB0] == 0));
        }

        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            // Intake temperature difference at 0x179, 0.1 to 30.0 ℃, checked at index 0xB1.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), this.model.AS_OAInhaleTempDiff, "℃", 0x179, 10, valueRange, 0.1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[0xB1] == 0));
        }

        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Discharge temperature at 0x17A, checked at index 0xB2.
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), this.model.AS_DischargeTemp, "℃", 0x17A, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0xB2] == 0));
        }

        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-50.0~10.0", "℃");
            // The freeze limit runs from -50.0 to 10.0 ℃ in tenths. Raw -501 (-50.1) marks unused.
            // 0x1B6 is read at index 0xEE.
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), this.model.AS_Freeze, "℃", 0x1B6, 10, valueRange, -50, 10, true,
                -501, Res2Str("unused"), (controller.recent_data[0xEE] == -501));
        }
        #endregion


        /// <summary>
        /// Same read-and-negate pattern as the action-bit handlers: the bit comes from index
        /// address minus 200, with "used"/"unused" labels.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool bos = (controller.recent_data[address - 200] & mask) > 0;
            SetupBitControl(name, address, mask, !bos, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// AI1~AI8 사용여부
        /// 
        /// </summary>

        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0001, 0x0001, Res2Str("used"), Res2Str("unused")); }
        /// <summary>
        /// Use flags for AI1 to AI8 are bits 0 to 7 of the word at 0x14E (334). Each handler passes
        /// its mask twice.
        /// </summary>
        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0002, 0x0002, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0004, 0x0004, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0008, 0x0008, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0010, 0x0010, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0020, 0x0020, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0040, 0x0040, Res2Str("used"), Res2Str("unused")); }
        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e) { SettingBitValue(sender, 0x14E, 0x0080, 0x0080, Res2Str("used"), Res2Str("unused")); }

        /// <summary>
        /// The MC8NT use flags are bits 0 to 2 of the word at 0x1B3.
        /// </summary>
        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 0x1B3, 0x0001, 0x0001, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 0x1B3, 0x0002, 0x0002, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 0x1B3, 0x0004, 0x0004, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// AI1~AI8 보정값
        /// </summary>

        private void btnCal_AI1_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x14F, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        /// <summary>
        /// Calibration offsets range from -30.0 to 30.0 ℃ in tenths. AI1 to AI8 take consecutive
        /// addresses from 0x14F to 0x156.
        /// </summary>
        private void btnCal_AI2_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x150, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI3_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x151, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI4_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x152, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI5_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x153, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI6_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x154, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI7_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x155, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnCal_AI8_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x156, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }

        /// <summary>
        /// MC8NT1 to MC8NT3 continue the same run at 0x157 to 0x159.
        /// </summary>
        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x157, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnSensorSetupCalMC8NT2_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x158, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }
        private void btnSensorSetupCalMC8NT3_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 0x159, 10, Range2Str("-30.0~30.0", "℃"), -30, 30); }

        /// <summary>
        /// Resets both the view model and the animation model. It relies on Init having already
        /// found the model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

            this.ani.GetModel().Init();
        }


        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // CCH temperature at 319, 0.1 to 150.0 ℃, with raw 0 at index 0x77 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 319, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[0x77] == 0));
        }

        private void btnSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");
            // CCH deviation at 320, with no unused option.
            ParameterSetupControllerValue(sender, "℃", 320, 10, valueRange, 1, 30);
        }


        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Hot-water output proportional setpoint at 0x146 (326), with raw 0 at index 0x7E as
            // unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x146, 10, valueRange, 0.1, 150, true, 
                0, Res2Str("unused"), (controller.recent_data[0x7E] == 0));
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");
            // Its deviation at 0x147 ranges from 1.0 to 30.0 ℃.
            ParameterSetupControllerValue(sender, "℃", 0x147, 10, valueRange, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Output limits are whole percent at scale 1, from 0 to 100. The minimum is at 0x148.
            ParameterSetupControllerValue(sender, "%", 0x148, 1, valueRange, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // The maximum is at 0x149.
            ParameterSetupControllerValue(sender, "%", 0x149, 1, valueRange, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Cold-water output proportional setpoint at 0x14A, checked at index 0x82.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x14A, 10, valueRange, 0.1, 150, true, 
                0, Res2Str("unused"), (controller.recent_data[0x82] == 0));
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "℃");
            // Cold-water deviation at 0x14B.
            ParameterSetupControllerValue(sender, "℃", 0x14B, 10, valueRange, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Cold-water output minimum at 0x14C.
            ParameterSetupControllerValue(sender, "%", 0x14C, 1, valueRange, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Cold-water output maximum at 0x14D.
            ParameterSetupControllerValue(sender, "%", 0x14D, 1, valueRange, 0, 100);
        }

        #region 80.설정운전및제어
        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");
            // The environment mode is written to 0x1B9 and read from index 241 (0xF1). UpdateUI
            // maps that same word to 0 for cooling water, 1 for heating water and anything else
            // for heat source. The operation-mode list also reads it.
            SetupControllerListValue(sender, controller.recent_data[241], 0x1B9, true, items);
        }
        #endregion

        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Remote mode at 0x1BA (442), read from index 242, either 0 or 1.
            SetupControllerListValue(sender, controller.recent_data[242], 0x1BA, true, items);
        }

        #region 81. 온도 제어
        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-1.0~50.0", "bar");
            // Hot-water fan control pressure at 0x1BB (443), -1.0 to 50.0 bar in tenths, with -11
            // at index 243 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x1BB, 10, valueRange, -1, 50, true, 
                -11, Res2Str("unused"), (controller.recent_data[243] == -11));
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "bar");
            // Pressure deviation at 0x1BC, 1.0 to 30.0 at scale 10, with no unused option.
            ParameterSetupControllerValue(sender, "℃", 0x1BC, 10, valueRange, 1, 30);
        }

        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Fan limits are whole percent from 0 to 100. The minimum is at 0x1BD.
            ParameterSetupControllerValue(sender, "%", 0x1BD, 1, valueRange, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // The maximum is at 0x1BE.
            ParameterSetupControllerValue(sender, "%", 0x1BE, 1, valueRange, 0, 100);
        }

        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-1.0~50.0", "bar");
            // Cold-water fan control at 0x1BF (447), checked at index 247 for -11.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 0x1BF, 10, valueRange, -1, 50, true,
                -11, Res2Str("unused"), (controller.recent_data[247] == -11));
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "bar");
            // Cold-water pressure deviation at 0x1C0.
            ParameterSetupControllerValue(sender, "℃", 0x1C0, 10, valueRange, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Cold-water fan minimum at 0x1C1.
            ParameterSetupControllerValue(sender, "%", 0x1C1, 1, valueRange, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Cold-water fan maximum at 0x1C2.
            ParameterSetupControllerValue(sender, "%", 0x1C2, 1, valueRange, 0, 100);
        }
        #endregion

        #region 82.밸브제어설정
        private void btnEEV_Control_Hope_Overheating_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1.0~30.0", "k");
            // The EEV target at 0x1C3 runs from 1.0 to 30.0 in tenths, with unit "k".
            ParameterSetupControllerValue(sender, "k", 0x1C3, 10, valueRange, 1, 30);
        }

        private void btnEEV_Start_Open_Ratio_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            // Starting opening at 0x1C4, from 0 to 100 %.
            ParameterSetupControllerValue(sender, "%", 0x1C4, 1, valueRange, 0, 100);
        }
        private void btnEEV_Start_Open_Ratio_Hold_Time_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~999", Res2Str("sec"));
            // Hold time at 0x1C5, from 0 to 999 s at scale 1, so 0 is a valid value here rather
            // than a marker.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x1C5, 1, valueRange, 0, 999);
        }

        private void btnEEV_PID_Control_Cycle_Time_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~99.9", Res2Str("sec"));
            // Cycle time at 0x1C6 in tenths of a second: 0.1 s is raw 1 and 99.9 s is raw 999.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x1C6, 10, valueRange, 0.1, 99.9);
        }

        private void btnEEV_Refrigerant_Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "R22");
            items.Add(1, "R134a");
            items.Add(2, "R404a");
            items.Add(3, "R407a");
            items.Add(4, "R410");
            items.Add(5, "R507");
            items.Add(6, "R744");

            // The refrigerant is stored as a code from 0 to 6 at 0x1C7 (455), read from index 255.
            // The list order fixes which code each name sends.
            SetupControllerListValue(sender, controller.recent_data[255], 0x1C7, true, items);
        }
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Heat-source hot-water setpoint at 0x1C8 (456), with raw 0 at index 256 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x1C8, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[256] == 0));
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            // Its deviation at 0x1C9 goes through SetupControllerValue, from 0.1 to 30.0 ℃, with
            // no unused option.
            SetupControllerValue(sender, "℃", 0x1C9, 10, valueRange, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~150.0", "℃");
            // Heat-source cold-water setpoint at 0x1CA (458), checked at index 258.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x1CA, 10, valueRange, 0.1, 150, true,
                0, Res2Str("unused"), (controller.recent_data[258] == 0));
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~30.0", "℃");
            // Its deviation at 0x1CB, from 0.1 to 30.0 ℃ in tenths.
            SetupControllerValue(sender, "℃", 0x1CB, 10, valueRange, 0.1, 30);
        }
        #endregion

        #endregion
    }
}
