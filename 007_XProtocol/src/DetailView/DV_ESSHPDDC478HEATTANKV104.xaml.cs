/*
 * Drives a WPF detail view for one heat-pump controller. Each UpdateUI call takes a raw register
 * frame and hands it to the XAML-bound model. It then picks a run mode from the controller's
 * cached value for register 441, pushes formatted readings and output states into the animation
 * model, and fills the status text blocks and the shared schedule model. The click handlers each
 * build a range string and pass a register address, scale, limits and sometimes an unused value to
 * base-class setup helpers, which open a dialog and write the value to the controller. Write
 * addresses and controller.recent_data indices differ by 200 (register 351 is read at index 151),
 * while the Util.CalAddress helpers in UpdateUI take register numbers directly. Init must fetch
 * the model before anything else runs, and apart from the power and forced-defrost buttons every
 * handler reads controller.recent_data directly, so a controller must be set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Util;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478HEATTANKV104.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478HEATTANKV104 : BaseDetailView
    {
        /// <summary>
        /// Holds the schedule dialog only while it is open. btnSetupScheduleESSV100_Click creates
        /// it, blocks in ShowDialog, then sets it back to null, so a non-null value is what stops a
        /// second click from building another dialog.
        /// </summary>
        public SetupWndForScheduleESSV100 WndScheduleESSV100 = null;
        /// <summary>
        /// Created once with the view and never replaced, so the dialog built in
        /// btnSetupScheduleESSV100_Click and the schedule block at the end of UpdateUI work on the
        /// same instance. UpdateUI overwrites its Use text, step count, five step flags and ten
        /// time strings on every frame.
        /// </summary>
        public SetupWndForScheduleESSV100Model WndScheduleESSV100model = new SetupWndForScheduleESSV100Model();
        /// <summary>
        /// Latch for the one-time tab lockdown in UpdateUI. It turns true only after tabs were
        /// disabled for a NORMAL user. For any other authority it stays false, so the check runs
        /// again on every frame and still triggers if the authority later becomes NORMAL.
        /// </summary>
        private bool bCheckUserAuth = false;
        
        /// <summary>
        /// Binding model for the XAML, taken from the view's resources in Init rather than
        /// constructed here, so the markup bindings and this code read and write one object.
        /// </summary>
        DV_ESSHPDDC478HEATTANKV104Model model;
        /// <summary>
        /// Does not assign controller, so Init skips ControllerName, and the many handlers and
        /// UpdateUI that read controller.recent_data need it set some other way before they run.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV104()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Assigns controller before calling Init because Init reads controller to copy its Name
        /// into the model. With the two lines swapped, ControllerName would never be set.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV104(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }
        void Init()
        {
            // The as cast yields null if the resource keyed model is missing or is another type,
            // and every later model access would then throw, so the XAML key and type must stay in
            // step with this line.
            model = this.Resources["model"] as DV_ESSHPDDC478HEATTANKV104Model;
            // Only the Controller constructor reaches this branch with a value. The name is copied
            // once, so a later change of controller does not update it.
            if (controller != null)
                model.ControllerName = controller.Name;
        }
        /// <summary>
        /// Runs the refresh in a fixed order. model.Update parses the frame first, because every D_
        /// and Output_ value read afterwards comes from it. Then the mode and readings go to the
        /// animation model, the analog labels are renamed for that mode, and the animation model is
        /// refreshed. Last, the status timers and schedule values are read straight from data by
        /// register number.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            if (!bCheckUserAuth && OwnerAuthority == UserAuthority.NORMAL)
            {
                //만일 사용자인 경우 , 출력 타임을 제외하고 모든 컨트롤 비활성화
                bool bFirst = true;
                // Skips the first tab item and calls ShowControl(item, false) on every later one,
                // so the item order in the XAML decides which single tab a NORMAL user can still
                // use.
                foreach (TabItem tbitem in tabControl.Items)
                {
                    if (bFirst)
                        bFirst = false;
                    else
                        ShowControl(tbitem, false); 
                }
                // Set only after the lockdown ran, so tabs are disabled at most once per view
                // instance; nothing in this view turns them back on if the authority changes
                // later.
                bCheckUserAuth = true;
            }
            //Model 변경 및 모델링 데이터 넘김
            Facilities.ESSHeatpumpV600Model.eModeRunMode mode;
            // The mode comes from the controller's cached index 241, which is register 441, the
            // word btndefrost_Mode_Click and btnEnvironment_Mode_Click write; it is not read from
            // data. 0 maps to ColdWater and 1 to HotWater. Any other value, including 2 or an
            // unexpected reading, falls through to Hybrid.
            if (controller.recent_data[241] == 0)
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.ColdWater;
            else if (controller.recent_data[241] == 1)
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.HotWater;
            else
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid;
            // The mode is handed to the animation model before any reading is assigned, because
            // the three branches below fill different property sets and the model's mode should
            // match the set being filled.
            ani.GetModel().SetModel(mode);

            
            //온도 값 전환
            if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.ColdWater)
            {
                // Each reading is formatted with one decimal and culture-dependent separator, so
                // 23.46 shows as 23.5 and -4 as -4.0. Only the text is passed on; the animation
                // model never sees the numeric value.
                ani.GetModel().OATemp = String.Format("{0:F1}", model.D_AI1);
                ani.GetModel().CoilIN = String.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = String.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);
                // In cold-water mode AI6, AI7 and AI8 map to PHE, IN and OUT in that order. The
                // hybrid branch maps the same channels to IN, OUT and PHE, so these blocks cannot
                // be copied between branches without reordering.
                ani.GetModel().WaterPHE = String.Format("{0:F1}", model.D_AI6);
                ani.GetModel().WaterIN = String.Format("{0:F1}", model.D_AI7);
                ani.GetModel().WaterOUT = String.Format("{0:F1}", model.D_AI8);
                // LP and HP are taken from their own model fields, not from an AI channel, and
                // every branch assigns them the same way.
                ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }
            else if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.HotWater)
            {
                // Hot-water mode keeps the AI1–AI5 mapping of cold-water mode and sends AI6–AI8 to
                // the heating-water properties instead of the plain water ones.
                ani.GetModel().OATemp = String.Format("{0:F1}", model.D_AI1);
                ani.GetModel().CoilIN = String.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = String.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);
                ani.GetModel().HeatWaterPHE = String.Format("{0:F1}", model.D_AI6);
                ani.GetModel().HeatWaterIN = String.Format("{0:F1}", model.D_AI7);
                ani.GetModel().HeatWaterOUT = String.Format("{0:F1}", model.D_AI8);
                // Only the hot-water branch fills the cooling-water trio, and it uses the model's
                // separate cooling-water and PHE2 readings rather than AI channels. In other modes
                // these properties keep whatever the animation model last held.
                ani.GetModel().CoolWaterIN = String.Format("{0:F1}", model.D_CoolingWaterInTemp);
                ani.GetModel().CoolWaterOUT = String.Format("{0:F1}", model.D_CoolingWaterOutTemp);
                ani.GetModel().CoolWaterPHE = String.Format("{0:F1}", model.D_PHE2OutTemp);
                ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }
            else if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Hybrid)
            {
                // Hybrid mode gives AI1–AI3 to the heat-source water PHE, IN and OUT. OATemp,
                // CoilIN and CoilOUT are not assigned in this branch, so they keep their last
                // values until InitializeUI resets the animation model.
                ani.GetModel().HeatSourceWaterPHE = String.Format("{0:F1}", model.D_AI1);
                ani.GetModel().HeatSourceWaterIN = String.Format("{0:F1}", model.D_AI2);
                ani.GetModel().HeatSourceWaterOUT = String.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = String.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = String.Format("{0:F1}", model.D_AI5);
                // The load-source trio takes AI6 as IN, AI7 as OUT and AI8 as PHE, unlike the
                // PHE-first order of the cold-water branch.
                ani.GetModel().LoadSourceWaterIN = String.Format("{0:F1}", model.D_AI6);
                ani.GetModel().LoadSourceWaterOUT = String.Format("{0:F1}", model.D_AI7);
                ani.GetModel().LoadSourceWaterPHE = String.Format("{0:F1}", model.D_AI8);
                ani.GetModel().CompLP = String.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = String.Format("{0:F1}", model.D_HP);
            }

            // These four properties are set in every mode, after the branch. The 4-way valve shows
            // as the literal text ON or OFF, and superheat uses the same one-decimal format as the
            // readings.
            ani.GetModel().FourWay = model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = String.Format("{0:F1}", model.D_SuperHeat);
            ani.GetModel().RunComp = model.Output_Comp;
            // The coil is drawn as running when either fan output is on, so a single running fan
            // is enough.
            ani.GetModel().RunCoil = model.Output_Fan1 || model.Output_Fan2;
            //아날로그 네임을 모드에 맞게 변경
            model.AnalogNameChangeMode(mode);
            // Called only after every property for this frame is assigned, so the refresh works on
            // one consistent set of values.
            ani.GetModel().ModelDataUpdate();
            {//상태 정보
                // Status counters are read from the raw frame by register number (250 here), not
                // by recent_data index. Register 451 read below is the same word
                // btnSetupScheduleUse_Click writes.
                ushort ui16outagerecovertime = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
                // Each counter shows as the unscaled number followed directly by the localized
                // unit with no space; a value of 45 shows as 45 and then the sec text.
                string string_outagerecovertime = string.Format("{0}{1}",ui16outagerecovertime, Res2Str("sec"));
                UpdateTextBlock(this.txtOutageRecoveryRemainTime, string_outagerecovertime);// txtOutageRecoveryRemainTime 텍스트 블럭에 적용 
                ushort ui16restartingdelaytime = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
                string string_restartingdelaytime = string.Format("{0}{1}", ui16restartingdelaytime, Res2Str("sec"));
                UpdateTextBlock(this.txtRestartingDelayRemainTime, string_restartingdelaytime);
                // The counters run 250–252 and then 256–269 and 271. Register 270, skipped here,
                // is the purge state that btnSetupPurgeState_Click edits.
                ushort ui16stopdelaytime = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
                string string_stopdelaytime = string.Format("{0}{1}", ui16stopdelaytime, Res2Str("sec"));
                UpdateTextBlock(this.txtStopDelayRemainTime, string_stopdelaytime);
                ushort ui164waychangetime = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
                string string_4waychangetime= string.Format("{0}{1}", ui164waychangetime, Res2Str("sec"));
                UpdateTextBlock(this.txt4WayChangeRemainTime, string_4waychangetime);
                ushort ui16beforedefrosttime = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
                string string_beforedefrosttime = string.Format("{0}{1}", ui16beforedefrosttime, Res2Str("sec"));
                UpdateTextBlock(this.txtDelayBeforeDefrostRemainTime, string_beforedefrosttime);
                ushort ui16afterdefrosttime = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
                string string_afterdefrosttime = string.Format("{0}{1}", ui16afterdefrosttime, Res2Str("sec"));
                UpdateTextBlock(this.txtDelayAfterDefrostRemainTime, string_afterdefrosttime);
                ushort ui16heatontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
                string string_heatontime = string.Format("{0}{1}", ui16heatontime, Res2Str("sec"));
                UpdateTextBlock(this.txtHeatOnRemainTime, string_heatontime);
                ushort ui16coolontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
                string string_coolontime = string.Format("{0}{1}", ui16coolontime, Res2Str("sec"));
                UpdateTextBlock(this.txtCoolOnRemainTime, string_coolontime);
                ushort ui16coolheatontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
                string string_coolheatontime = string.Format("{0}{1}", ui16coolheatontime, Res2Str("sec"));
                UpdateTextBlock(this.txtCoolHeatOnRemainTime, string_coolheatontime);
                ushort ui16defrostOntime = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
                string string_defrostOntime = string.Format("{0}{1}", ui16defrostOntime, Res2Str("sec"));
                UpdateTextBlock(this.txtDefrostOnRemainTime, string_defrostOntime);
                ushort ui16fan1ontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
                string string_fan1ontime = string.Format("{0}{1}", ui16fan1ontime, Res2Str("sec"));
                UpdateTextBlock(this.txtFan1OnRemainTime, string_fan1ontime);
                ushort ui16fan2ontime= Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
                string string_fan2ontime = string.Format("{0}{1}", ui16fan2ontime, Res2Str("sec"));
                UpdateTextBlock(this.txtFan2OnRemainTime, string_fan2ontime);
                ushort ui16comp1ontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
                string string_comp1ontime = string.Format("{0}{1}", ui16comp1ontime, Res2Str("sec"));
                UpdateTextBlock(this.txtComp1OnRemainTime, string_comp1ontime);
                ushort ui16comp2ontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
                string string_comp2ontime = string.Format("{0}{1}", ui16comp2ontime, Res2Str("sec"));
                UpdateTextBlock(this.txtComp2OnRemainTime, string_comp2ontime);
                // The two heat-tank counters at 267 and 268 use the same unscaled seconds format
                // as the rest of this block.
                ushort ui16heattankcontrolontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
                string string_heattankcontrolontime = string.Format("{0}{1}", ui16heattankcontrolontime, Res2Str("sec"));
                UpdateTextBlock(this.txtHeatTankControlOnRemainTime, string_heattankcontrolontime);
                ushort ui16heattankstopontime = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
                string string_heattankstopontime = string.Format("{0}{1}", ui16heattankstopontime, Res2Str("sec"));
                UpdateTextBlock(this.txtHeatTankStopOnRemainTime, string_heattankstopontime);
                // The only counter in this block shown in minutes rather than seconds.
                ushort ui16remaincycletodefrost = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
                string string_remaincycletodefrost = string.Format("{0}{1}", ui16remaincycletodefrost, Res2Str("minute"));
                UpdateTextBlock(this.txtremaintimecycletodefrost, string_remaincycletodefrost);
                // The purge timer comes from 271, one past the purge state register 270.
                ushort ui16PurgeRemainTime = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
                string string_PurgeRemainTime = string.Format("{0}{1}", ui16PurgeRemainTime, Res2Str("sec"));
                UpdateTextBlock(this.txtpurgeremaintime, string_PurgeRemainTime);
                //스케쥴 셋팅값은 여기서 
                ushort ui16schedulergister = Util.CalAddress.mGetConverterAddrToUInt16(data, 451);
                string schedulestring = string.Empty;
                // The sense is inverted: bit 0 set shows the schedule as unused, clear shows it as
                // used.
                if ((ui16schedulergister & 0x01) > 0)
                    schedulestring = Res2Str("unused");
                else
                    schedulestring = Res2Str("used");
                // The same text goes to the shared schedule model and to the view's own text
                // block, so the dialog and this view show the same Use state.
                WndScheduleESSV100model.UseSchedule = schedulestring;
                UpdateTextBlock(this.txtSetupScheduleUse, schedulestring);
                // Register 460 holds the number of active schedule steps, which
                // btnSetupScheduleStep_Click edits with a 1–5 range.
                ushort ui16scheduleRegister = Util.CalAddress.mGetConverterAddrToUInt16(data, 460);
                 WndScheduleESSV100model.SetStep = string.Format("{0}{1}", ui16scheduleRegister,Res2Str("count"));
                // Each StepNUse flag is true once the count reaches that step, so a count of 3
                // enables steps 1–3 and disables 4 and 5. A count of 0 disables all five, and any
                // value above 5 enables all five.
                WndScheduleESSV100model.Step1Use = (ui16scheduleRegister >= 1);
                WndScheduleESSV100model.Step2Use = (ui16scheduleRegister >= 2);
                WndScheduleESSV100model.Step3Use = (ui16scheduleRegister >= 3);
                WndScheduleESSV100model.Step4Use = (ui16scheduleRegister >= 4);
                WndScheduleESSV100model.Step5Use = (ui16scheduleRegister >= 5);
                // Start times sit at the odd registers 461–469 and end times at the even registers
                // 462–470, one pair per step. The hour is the high byte and the minutes the low
                // byte, so a word with high byte 14 and low byte 5 shows as 14, the hour text, 5
                // and the minute text, with no zero padding.
                WndScheduleESSV100model.SetRunTime01 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 461).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 461), Res2Str("minute"));
                WndScheduleESSV100model.SetRunTime02 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 463).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 463), Res2Str("minute"));
                WndScheduleESSV100model.SetRunTime03 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 465).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 465), Res2Str("minute"));
                WndScheduleESSV100model.SetRunTime04 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 467).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 467), Res2Str("minute"));
                WndScheduleESSV100model.SetRunTime05 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 469).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 469), Res2Str("minute"));
                // Each end register is one above its step's start register, the layout
                // btnSetupScheduleEndTime_Click writes from base 462.
                WndScheduleESSV100model.SetEndTime01 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 462).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 462), Res2Str("minute"));
                WndScheduleESSV100model.SetEndTime02 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 464).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 464), Res2Str("minute"));
                WndScheduleESSV100model.SetEndTime03 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 466).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 466), Res2Str("minute"));
                WndScheduleESSV100model.SetEndTime04 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 468).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 468), Res2Str("minute"));
                WndScheduleESSV100model.SetEndTime05 = String.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 470).ToString(), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 470), Res2Str("minute"));
                // Called after every schedule field is set so the dialog model refreshes from one
                // frame's values.
                WndScheduleESSV100model.UIUpdate();
              
            }
        }
        /// <summary>
        /// 강제 제상
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Apart from imgPower_MouseUp, this is the only handler in the view that checks
            // controller for null. Without one it shows an error and writes nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            // Register 297 is shared with the power button. Bit 0 (mask 1) is run/stop and bit 4
            // (mask 16) is forced defrost, and both handlers rewrite the whole word from the
            // cached value at index 97 (297 minus 200). Any other bits are written back as the
            // cache last saw them.
            ushort addr = 297;
            ushort value_low = (ushort)controller.recent_data[97];
            Byte bit_mask =  16; // 0x10
            // bCmd is the current defrost bit from the cache, and it picks the question: stop when
            // the bit is set, start when it is clear.
            bool bCmd = (value_low & bit_mask) > 0; //무조건 입력만 넣어주면 된다 
            MessageBoxResult dr;
            if (bCmd)
                dr = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question); 
            else
                dr = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Answering No returns before anything is built or sent, so the register is left as it
            // is.
            if (dr == MessageBoxResult.No)
                return;

            // 반전
            bCmd = !bCmd;
            // ~bit_mask promotes the byte to int, so 0xFF00 | ~16 is 0xFFFFFFEF, and the cast
            // keeps 0xFFEF. The AND clears only bit 4 and keeps every other bit. Example: a cached
            // 0x0011 has bit 4 set, bCmd flips to false, and 0x0011 & 0xFFEF gives 0x0001, which
            // keeps the run bit.
            ushort value = (ushort)((ushort)value_low & (UInt16)(0xFF00 | (~bit_mask)));
            // When defrost is being turned on, bit 4 is set again, so a cleared 0x0001 becomes
            // 0x0011.
            if (bCmd)
                value |= bit_mask;
            System.Console.WriteLine(value_low);
            string message = string.Format("{0} : {1}", Res2Str("defrost"), (bCmd ? Res2Str("run") : Res2Str("stop")));

            // The fourth argument is 2 here and 1 in the power handler; in both the last argument
            // is 1 for run and 0 for stop.
            if (SetValueForController(addr, value, message, 2, (bCmd ? 1 : 0)) == true)
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // On failure the text shown is whatever XProtocolManager.Instance().DisplayErrMsg
                // holds when the call returns.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        
        /// <summary>
        /// 전원 메뉴 변경(On/Off)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort addr = 297;
            // Reads the same cached word as the forced-defrost handler; bit 0 set means the unit
            // currently runs, and the question asked follows from that.
            ushort value_low = (ushort)controller.recent_data[97];
            Byte bit_mask = 1;
            bool bCmd = (value_low & bit_mask) > 0; //무조건 입력만 넣어주면 된다 
            MessageBoxResult dr;
            if (bCmd)
                dr = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                dr = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (dr == MessageBoxResult.No)
                return;

            // 반전
            bCmd = !bCmd;
            // ~bit_mask is the int -2, so the AND clears bit 0 and keeps all higher bits. Example:
            // a cached 0x0011 (running, defrost bit set) asked to stop writes 0x0010, so the
            // defrost bit survives the power change.
            ushort value = (ushort)(value_low & ~bit_mask);
            if (bCmd)
                value |= bit_mask;
            string message = string.Format("{0} : {1}", Res2Str("operation"), (bCmd ? Res2Str("run") : Res2Str("stop")));

            // Same write path as forced defrost, with 1 as the fourth argument; a failure shows
            // the manager's DisplayErrMsg text.
            if (SetValueForController(addr, value, message, 1, (bCmd ? 1 : 0)) == true)
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Offers 0 for cold water and 1 for hot water as fixed options.
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("cold_water"));
            itms.Add(1, Res2Str("hot_water"));
            // Hybrid (2) is offered only while the cached run-mode word at index 241, register
            // 441, equals 1, so this list depends on the value the mode buttons last wrote.
            if(controller.recent_data[241]==1)
            itms.Add(2, Res2Str("hybrid"));
            // The current selection comes from index 102 and the choice is written to register
            // 302, following the minus-200 pairing.
            SetupControllerListValue(sender, controller.recent_data[102], 302, true, itms);
        }
        private void btnSetupPurgeState_Click(object sender, RoutedEventArgs e)
        {
            // Seven purge states, 0 to 6, listed in the order the controller numbers them.
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("ready"));
            itms.Add(1, Res2Str("wait"));
            itms.Add(2, Res2Str("delay_before_execution"));
            itms.Add(3, Res2Str("under_equal_pressure"));
            itms.Add(4, Res2Str("rest"));
            itms.Add(5, Res2Str("purging"));
            itms.Add(6, Res2Str("delay_after_close"));

            // Reads the current state at index 70 and writes register 270, the word UpdateUI
            // leaves out of its status timers.
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, itms);
        }
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
    
            // The heating setpoint's ceiling is the cached heating maximum at index 110, which is
            // register 310 set by btnSetupHeatingMax_Click, held in tenths. A cached 655 gives the
            // range 1.0~65.5 and an upper limit of 65.5; the lower limit is fixed at 1.0.
            int limit = controller.recent_data[110];
            string range = Range2Str(string.Format("1.0~{0:F1}", ((double)limit * 0.1)), "℃");
            // Register 303 with scale 10, so the entered degrees are held in tenths like the limit
            // read above.
            SetupControllerValue(sender, "℃", 303, 10, range, (double)1, (double)limit*0.1);
        }
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The cooling setpoint's floor is the cached cooling minimum at index 112, which is
            // register 312 set by btnSetupCoolingMin_Click, in tenths. A cached 70 allows 7.0 to
            // 150.0.
            int limit = controller.recent_data[112];
            string range = Range2Str(string.Format("{0:F1}~150.0", ((double)limit * 0.1)), "℃");
            SetupControllerValue(sender, "℃", 304, 10, range, (double)limit * 0.1, (double)150);
        }
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Uses the title-and-current-value form of the helper. 0 is the value paired with the
            // unused label, and the last argument tells the helper whether the cached index 106
            // (register 306) currently holds that 0.
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec"),

            306, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);

        }

        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Same 1–250 second setting with a 0 unused value as its neighbours, but passes sender
            // where the neighbouring handlers pass a title and a model value; register 307, cached
            // at 107.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, range, 1, (double)250, 
                                                    true, 0, Res2Str("unused"), controller.recent_data[107] == 0);

            
        }

        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Restart delay at register 308 (index 108), 1–250 seconds, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"),model.Param_RestartDelay, Res2Str("sec"), 308, 1, range, 1, 250, 
                                                   true, 0, Res2Str("unused"), controller.recent_data[108] == 0);

          


        }

        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Four-way switching delay at register 309 (index 109), same 1–250 second range and 0
            // unused value.
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay, Res2Str("sec"), 309, 1, range, 1, (double)250,true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            // The heating maximum written to 310 becomes the ceiling that
            // btnSetupHeatingTemper_Click reads back at index 110. There is no unused option, so
            // this uses the plain parameter helper.
            ParameterSetupControllerValue(sender, "℃", 310, 10, range, 1, 150.0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {

            string range = Range2Str("1.0~30.0", "℃");
            // Heating deviation at 311 in tenths from 1.0 to 30.0, with no unused value.
            ParameterSetupControllerValue(sender, "℃", 311, 10, range, 1, 30.0);
        }

        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            // The cooling minimum written to 312 is the floor that btnSetupCoolingTemper_Click
            // reads at index 112.
            ParameterSetupControllerValue(sender, "℃", 312, 10, range, 1, 150.0);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // Cooling deviation at 313, same 1.0–30.0 tenths range as the heating deviation.
            ParameterSetupControllerValue(sender, "℃", 313, 10, range, 1, 30.0);
        }

        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            // Three pump modes, 0 to 2. The current one comes from index 114 and the choice is
            // written to 314 under a fixed title rather than sender.
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("unused"));
            itms.Add(1, Res2Str("always2"));
            itms.Add(2, Res2Str("run"));
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, itms);

          
        }
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            // The range starts at 0.1, so the raw 0 paired with unused lies below any enterable
            // temperature. The match test reads index 115 (register 315).
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃",
            315, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);

        }

        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // INJ deviation at 316, in tenths from 1.0 to 30.0, with no unused value.
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃",
                                         316, 10, range, 1, 30.0);
        }

        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // DRH temperature at 317 uses the same 0.1 floor and 0 unused value as INJ, tested at
            // index 117.
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃",
            317, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);

           
        }

        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // DRH deviation at 318, 1.0–30.0 in tenths.
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", 318, 10, range, 1, 30.0);

        }
        #region 운전 모드 쿨링 셋팅
        /// <summary>
        /// The cooling, heating, C&amp;H and defrost blocks share one layout. Output, fan and
        /// compressor start delays come first, then the three stop delays, then HPS, HPC, LPS and
        /// the two deviations. Cooling spans registers 402–412, and here the output start delay is
        /// 402, cached at 202.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            // The title is built from two resource strings, so the dialog text follows the current
            // language.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Output, Res2Str("sec"),
            402, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);


        }

        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            // Stop delays have no unused value, so they go through ParameterSetupControllerValue
            // with only the 1–250 limits; output stop is 405.
            ParameterSetupControllerValue(title, model.OP_Cooling_Output_Stop, Res2Str("sec"),
                                         405, 1, range, 1, 250);

          
        }

        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            // Compressor start delay at 404, one above the fan start delay at 403.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Comp, Res2Str("sec"),
            404, 1,  range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);

        }

        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));

            // Compressor stop delay at 407.
            ParameterSetupControllerValue(title, model.OP_Cooling_Comp_Stop, Res2Str("sec"),
            407, 1, range, 1, (double)250);
        }

        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            // Fan start delay at 403, tested for unused at index 203.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Fan, Res2Str("sec"),
            403, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);

        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            // Fan stop delay at 406.
            ParameterSetupControllerValue(title, model.OP_Cooling_Fan_Stop, Res2Str("sec"),
            406, 1, range, 1, (double)250);
        }

        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("cooling_run"));
            // Pressures use scale 10 and -11 as the unused value, one tenth below -10, the tenths
            // form of the -1.0 bar minimum; the cached index 208 is compared against -11. The
            // range text is a literal string, not built with Range2Str.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_HPS, "bar",
            408, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("cooling_run"));
            // HPC at 409 uses the same -1.0 to 50.0 bar range and -11 unused value as HPS.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_HPC, "bar",
            409, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            // The HPC deviation at 411 starts at 1.0 bar, while the LPS deviation at 412 starts at
            // 0.1.
            ParameterSetupControllerValue(title, model.OP_Cooling_HPC_Dev, "bar",
                                         411, 10, "1.0~30.0bar", 1.0, 30.0);
        }

        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("cooling_run"));
            // LPS at 410 with the same -11 unused value, tested at index 210.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_LPS, "bar",
            410, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            // LPS deviation at 412, from 0.1 to 30.0 bar, with no unused value.
            ParameterSetupControllerValue(title, model.OP_Cooling_LPS_Dev, "bar",
                                         412, 10, "0.1~30.0bar", 0.1, 30.0);
        }


        #endregion
        #region 운전 모드 난방 셋팅
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // The heating block spans 391–401: output, fan and compressor start delays at 391, 392
            // and 393, stop delays at 394, 395 and 396. It uses the sender form throughout except
            // HPC.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 391, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

           

            // Output stop delay at 394, with no unused value.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 394, 1, range, 1, (double)250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Compressor start delay at 393, cached at 193.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 393, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);

            
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            

            // Compressor stop delay at 396.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 396, 1, range, 1, (double)250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Fan start delay at 392, cached at 192.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 392, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);

           
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            

            // Fan stop delay at 395.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 395, 1, range, 1, (double)250);
        }

        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            // HPS at 397 with the -11 unused value, tested at index 197.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 397, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("heating_run"));
            // The only heating handler that passes a title and model.OP_Heating_HPC instead of
            // sender; register 398.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Heating_HPC, "bar",
            398, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
           
            // The HPC deviation at 400 starts at 0.1 bar here, unlike the 1.0 floor of the cooling
            // and defrost HPC deviations.
            ParameterSetupControllerValue(sender, "bar", 400, 10, "0.1~30.0bar", 0.1, 30.0);
        }

        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            // LPS at 399, cached at 199.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 399, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            // LPS deviation at 401.
            ParameterSetupControllerValue(sender, "bar", 401, 10, "0.1~30.0bar", 0.1, 30.0);
        }
        #endregion

        #region 운전 모드 C&H 셋팅
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));



            // The C&H block spans 413–423: output, fan and compressor start delays at 413, 414 and
            // 415, and their stop delays at 416, 417 and 418.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 413, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            

            // Output stop delay at 416.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 416, 1, range, 1, (double)250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));



            // Compressor start delay at 415, cached at 215.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 415, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            

            // Compressor stop delay at 418.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 418, 1, range, 1, (double)250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));


           
            // Fan start delay at 414, cached at 214.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 414, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

           

            // Fan stop delay at 417.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 417, 1, range, 1, (double)250);
        }

        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            // HPS at 419, HPC at 420 and LPS at 421 share the -1.0 to 50.0 bar range and the -11
            // unused value.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 419, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 420, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // HPC deviation at 422, from 1.0 bar.
            ParameterSetupControllerValue(sender, "bar", 422, 10, "1.0~30.0bar", 1.0, 30.0);
        }

        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            // LPS at 421, tested at index 221.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 421, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[221] == -11);
        }

        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            // LPS deviation at 423, from 0.1 bar.
            ParameterSetupControllerValue(sender, "bar", 423, 10, "0.1~30.0bar", 0.1, 30.0);
        }
        #endregion
        #region 운전 모드 Defrost 셋팅
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));
            // The defrost block mirrors cooling at registers 424–434 and uses the title-and-model
            // form throughout. Output start delay is 424, cached at 224.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_Output, Res2Str("sec"),
            424, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            // Output stop delay at 427.
            ParameterSetupControllerValue(title, model.OP_Defrost_OutputStop, Res2Str("sec"),
                                         427, 1, range, 1, (double)250);


        }

        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            // Compressor start delay at 426.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_Comp, Res2Str("sec"),
            426, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);


        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            // Compressor stop delay at 429.
            ParameterSetupControllerValue(title, model.OP_Defrost_Comp_Stop, Res2Str("sec"),
            429, 1, range, 1, (double)250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            // Fan start delay at 425.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_Fan, Res2Str("sec"),
            425, 1, range, 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);


        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            // Fan stop delay at 428.
            ParameterSetupControllerValue(title, model.OP_Defrost_Fan_Stop, Res2Str("sec"),
            428, 1, range, 1, (double)250);
        }

        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("defrosting"));
            // HPS at 430, with -11 compared to index 230.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_HPS, "bar",
            430, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("defrosting"));
            // HPC at 431.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_HPC, "bar",
            431, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            // HPC deviation at 433, from 1.0 bar.
            ParameterSetupControllerValue(title, model.OP_Defrost_HPC_Dev, "bar",
                                         433, 10, "1.0~30.0bar", 1.0, 30.0);
        }

        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("defrosting"));
            // LPS at 432.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_LPS, "bar",
            432, 10, "-1.0~50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }

        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            // LPS deviation at 434, from 0.1 bar.
            ParameterSetupControllerValue(title, model.OP_Defrost_LPS_Dev, "bar",
                                         434, 10, "0.1~30.0bar", 0.1, 30.0);
        }

        #endregion

        /// <summary>
        /// 제상 시작 조건 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrost_Run_Condition2_Click(object sender, RoutedEventArgs e)
        {
            // Three start conditions, 0 to 2; the current one is read from index 254 and written
            // to register 454.
            ListValueItems itm = new ListValueItems();
            itm.Add(0, Res2Str("temper")); // 온도값
            itm.Add(1, Res2Str("cycle"));// -> 주기
            itm.Add(2, Res2Str("comp_run_time")); // -> 구동시간
            SetupControllerListValue(sender, controller.recent_data[254], 454, true, itm);
        
        
        
        }

        /// <summary>
        /// 제상 주기 설정 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostruncycle_Click(object sender, RoutedEventArgs e)
        {
            // The cycle at 455 goes through the plain SetupControllerValue with a 1–24 range in
            // the localized time unit, so no unused value can be chosen.
            SetupControllerValue(sender, Res2Str("time"), 455, 1, Range2Str("1~24",Res2Str("time")), 1, (double)24);//reg455
        }

        #region 접점 설정
        ///<summary>
		///접점(N.C/N.O) > Pump 설정
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // All contact-type handlers share register 351 and differ only in mask: pump 0x01,
            // fan1 0x02, fan2 0x04, comp 0x08, WFS1 0x10, WFS2 0x20, NPR 0x40, defrost 0x80, OCS
            // 0x100, comp2 0x200 and remote 0x800. No handler here uses 0x400.
            ushort addr = 351;
            int bit_mask = 0x01;
            // The cache index is computed as addr - 200, here 151. bVal is the current bit, and
            // its inverse is passed on with the N.C and N.O labels, so each click works from the
            // opposite of the cached state.
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            this.SetupBitControl(Res2Str("pump"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Fan1 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x02;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 1 of 351; the title comes from a resource, while WFS, NPR and OCS use literal
            // text.
            this.SetupBitControl(Res2Str("fan1"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Fan2 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x04;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            this.SetupBitControl(Res2Str("fan2"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Comp 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x08;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 3; the title is the generic comp resource even though a separate handler covers
            // comp2.
            this.SetupBitControl(Res2Str("comp"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > WFS1 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x10;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 4; fixed title, same read-invert-pass pattern.
            this.SetupBitControl("WFS1", addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > WFS2 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x20;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            this.SetupBitControl("WFS2", addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > NPR 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x40;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            this.SetupBitControl("NPR", addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Defrost 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x80;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 7, the last bit of the low byte.
            this.SetupBitControl(Res2Str("defrost"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > OCS 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x100;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // The first mask above the low byte; recent_data must hold at least 9 bits per entry
            // for this test to see it.
            this.SetupBitControl("OCS", addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Comp2 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x200;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 9.
            this.SetupBitControl("COMP2", addr, bit_mask, !bVal, "N.C", "N.O", true);
        }

        /// <summary>
        ///접점(N.C/N.O) > Remote 설정
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int bit_mask = 0x800;
            bool bVal = (controller.recent_data[addr - 200] & bit_mask) > 0;
            // Bit 11; bit 10 is left untouched by every contact handler.
            this.SetupBitControl(Res2Str("remote"), addr, bit_mask, !bVal, "N.C", "N.O", true);
        }
        #endregion
        #region 아이솔레이션 타임 설정
        /// <summary>
        /// IS(Isolation time) > Pump 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Isolation times are registers 353–362 and 364 (cached 153–162 and 164), one per
            // contact in the same order as the contact masks. 363 is skipped in the same place as
            // the unused 0x400 bit. Each is 1–250 seconds with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump, Res2Str("sec"),
            353, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);


        }

        /// <summary>
        /// IS(Isolation time) > FAN1 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            // Fan1 isolation time at 354, cached at 154.
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1, Res2Str("sec"),
            354, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > FAN2 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2, Res2Str("sec"),
            355, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > Comp 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            // Compressor isolation time at 356.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), model.IS_Comp, Res2Str("sec"),
            356, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > WFS1 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS1", model.IS_WFS1, Res2Str("sec"),
            357, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > WFS2 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            // WFS2 at 358, with a fixed title.
            SetupControllerValue_SingleMatchedValue("WFS2", model.IS_WFS2, Res2Str("sec"),
            358, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > NPR 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("NPR", model.IS_NPR, Res2Str("sec"),
            359, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > Defrost 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Defrost isolation time at 360.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), model.IS_Def, Res2Str("sec"),
            360, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > OCS 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
           
            SetupControllerValue_SingleMatchedValue("OCS", model.IS_OCS, Res2Str("sec"),
            361, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > Comp2 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
           
            // Comp2 at 362, the last register before the gap at 363.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), model.IS_Comp2, Res2Str("sec"),
            362, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
        }

        /// <summary>
        /// IS(Isolation time) > Remote 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
           

            // Remote jumps to 364 with cached index 164.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote, Res2Str("sec"),
            364, 1, Range2Str("1~250", Res2Str("sec")), 1, (double)250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        /// <summary>
        /// 장비 번호 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupEquipmentnumber_Click(object sender, RoutedEventArgs e)
        {
            // Equipment number at 305 (index 105), 1–99, shown with the times unit, with 0 as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("equipment_number"), model.IS_Equipmentnumber, Res2Str("times"),
            305, 1, Range2Str("1~99",Res2Str("times")), 1, 99, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }
        #endregion
        #region 세팅 -> 알람 셋팅
        /// <summary>
        /// 알람 셋팅 -> Heating Water Out High Temp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Alarm temperatures are tenths from 0.1 to 150.0 with 0 as unused. Heating water out
            // high is 372; cooling low is 371, heating low 373 and cooling high 374, so the
            // register order does not follow the handler order.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp, "℃",
            372, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> Cooling Water Outlet Low Temp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Cooling water outlet low temperature at 371, tested at index 171.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp, "℃",
            371, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> Heating Water Outlet Low Temp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Heating water outlet low temperature at 373.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp, "℃",
            373, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> Cooling Water Outlet High Temp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Cooling water outlet high temperature at 374.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp, "℃",
            374, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> 제상불안정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            // A count from 1 to 30 at 375 with scale 1, so no tenths conversion applies.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 375, 1, range, 1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> LP불안정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            // LP unstable count at 376, same 1–30 range.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 376, 1, range, 1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> OA Inhale Temp. Diff.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // OA inhale difference at 377, tenths from 0.1 to 30.0.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff, "℃",
            377, 10, range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> Discharge Temper.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Discharge temperature at 378.
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃",
            378, 10, range, 0.1, 150.0, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// 알람 셋팅 -> Freeze Protection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-50.0~10.0", "℃");
            // The freeze limit can be negative, so its unused value is -501, one tenth below -500
            // (-50.0 ℃), rather than 0, which here is a valid 0.0 ℃. It lives at 438, cached at
            // 238.
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), model.AS_Freeze, "℃",
            438, 10, range, -50.0, 10.0, true, -501, Res2Str("unused"), controller.recent_data[238] == -501);
        }


        /// <summary>
        /// 제상(Defrosting) 동작 조건 > OA Temper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");

            // Defrost OA temperature at 322, tenths from 0.1 to 30.0.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃",
            322, 10, range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);

          

        }

        /// <summary>
        /// 제상(Defrosting) 동작 조건 > Comp In
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // Compressor-in condition at 439, cached at 239, using the sender form.
            SetupControllerValue_SingleMatchedValue(sender, "℃",
            439, 10, range, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[239] == 0);

        }

        /// <summary>
        /// 제상(Defrosting) 동작 조건 > Suspend Time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            // Suspend time at 321 in minutes, 1–30, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"),
            321, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);

           

        }

        /// <summary>
        /// 제상(Defrosting) 동작 조건 > Defrost Max
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            // Defrost maximum at 324, also in minutes.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax, Res2Str("minute"),
            324, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);

           

        }

        /// <summary>
        /// 제상(Defrosting) 동작 조건 > Coil In
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            // The coil-in finish temperature may be negative, so its unused value is -401, one
            // tenth below -40.0. The title is the fixed text Coil In rather than a resource.
            SetupControllerValue_SingleMatchedValue("Coil In", model.DC_CoilInFinish, "℃",
            325, 10, range, -40.0, 80, true, -401, Res2Str("unused"), controller.recent_data[125] == -401);

        }

        /// <summary>
        /// 제상(Defrosting) 동작 조건 > FIN HP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            // End HP at 440 uses the -11 pressure unused value, tested at index 240.
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), model.DC_HPFinish, "bar",
            440, 10, range, -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[240] == -11);
        }
        #endregion

        #region set 설정값 공용 함수(센서)
        /// <summary>
        /// Flips one bit of a settings word. It reads address - 200 from the cache, tests mask, and
        /// hands the inverted state to SetupBitControl with used and unused as the two labels.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool bVal = (controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl(name, address, mask, !bVal, Res2Str("used"), Res2Str("unused"), true);
        }
        #endregion
        #region 센서 셋팅(설정 -> 센서설정)
        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            // AI1–AI8 enable flags are bits 0–7 of register 334, and each handler passes the same
            // mask in both mask arguments.
            SettingBitValue(sender, 334, 0x01, 0x01, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x02, 0x02, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x04, 0x04, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x08, 0x08, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x10, 0x10, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x20, 0x20, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x40, 0x40, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e)
        {
            // Bit 7 completes the low byte of 334.
            SettingBitValue(sender, 334, 0x80, 0x80, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            // The three MC8NT enable flags are bits 0–2 of register 435. The casts pick the ushort
            // overload of SettingBitValue.
            SettingBitValue(sender, (ushort)435, (ushort)1, (ushort)1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)435, (ushort)2, (ushort)2, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, (ushort)435, (ushort)4, (ushort)4, Res2Str("used"), Res2Str("unused"));
        }

        private void btnCal_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for AI1–AI8 are registers 335–342, in tenths from -30.0 to 30.0,
            // with no unused value.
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
            // AI8 offset at 342, the last AI channel.
            ParameterSetupControllerValue(sender, "℃", 342, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            // MC8NT1–3 offsets continue at 343–345 with the same -30.0 to 30.0 range.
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
        #endregion
        public override void InitializeUI()
        {
            // Resets both the view model and the animation model, and UpdateUI refills them from
            // the next frame. bCheckUserAuth is not cleared, so the tab lockdown does not run
            // again.
            model.Init();
            ani.GetModel().Init();
        }

        /// <summary>
        /// CCH 온도 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // CCH temperature at 319, tenths from 0.1 to 150.0, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 319, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // CCH deviation at 320.
            ParameterSetupControllerValue(sender, "℃", 320, 10, range, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Hot-water proportional output uses 326–329: setpoint, deviation, then minimum and
            // maximum percent.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 326, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 327, 10, range, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            // The percentages use scale 1, so 0–100 is stored as given.
            ParameterSetupControllerValue(sender, "%", 328, 1, range, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 329, 1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Cold-water proportional output mirrors the hot-water set at 330–333.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 330, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 331, 10, range, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            // Cold-water minimum percent at 332.
            ParameterSetupControllerValue(sender, "%", 332, 1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 333, 1, range, 0, 100);
        }

        

       

       

        private void btndefrost_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itms = new ListValueItems();
            // Option values 0–2 match UpdateUI's decode of the same register: 0 gives cold water,
            // 1 hot water and 2 hybrid.
            itms.Add(0, "A-HC");
            itms.Add(1, "A-HB");
            itms.Add(2, "W-HC");

            // Writes register 441 from index 241, the word UpdateUI and btnSetupOPMode_Click read.
            // A change here switches the animation mode on the next frame.
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, itms);//reg441
            
        }

        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itms = new ListValueItems();
            itms.Add(0, "A-HC");
            itms.Add(1, "A-HB");
            itms.Add(2, "W-HC");

            // Same options and same register 441 as btndefrost_Mode_Click, so either button
            // changes the same setting.
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, itms);//reg441
          
        }

        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itms = new ListValueItems();
            // 0 is unused and 1 is used; the current value comes from index 242 and is written to
            // 442.
            itms.Add(0, Res2Str("unused")); // 사용안함(닫힘 0)
            itms.Add(1, Res2Str("used")); //사용함(열림 1)
            
            SetupControllerListValue(sender, controller.recent_data[242], 442, true, itms);
        }


        #region 팬 셋팅
        /// <summary>
        /// 온수 팬 제어압력
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            // Hot-water fan control pressure at 443 with the -11 pressure unused value.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 443, 10, range, -1.0, 50, true, -11, Res2Str("unused"), controller.recent_data[243] == -11);
        }

        /// <summary>
        /// 온수 팬 제어압력 편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            // Deviation at 444 in tenths from 1.0 to 30.0, with no unused value.
            ParameterSetupControllerValue(sender, "℃", 444, 10, range, 1, 30);
        }


        /// <summary>
        /// 온수 팬 제어 MIN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            // Hot-water fan minimum and maximum percent are 445 and 446, with scale 1.
            ParameterSetupControllerValue(sender, "%", 445, 1, range, 0, 100);
        }

        /// <summary>
        /// 온수 팬 제어 MAX
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 446, 1, range, 0, 100);
        }


        /// <summary>
        /// 냉수 팬 제어압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            // The cold-water fan set mirrors the hot-water one at 447–450.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 447, 10, range, -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[247] == -11);
        }

        /// <summary>
        /// 냉수 팬 제어압력 편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            // Cold-water deviation at 448.
            ParameterSetupControllerValue(sender, "℃", 448, 10, range, 1, 30);
        }


        /// <summary>
        /// 냉수 팬 제어 MIN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            // Cold-water fan minimum at 449 and maximum at 450.
            ParameterSetupControllerValue(sender, "%", 449, 1, range, 0, 100);
        }

        /// <summary>
        /// 냉수 팬 제어 MAX
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 450, 1, range, 0, 100);
        }
        #endregion

        #region 열원 난방 온도
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Heat-source heating water temperature at 456, cached at 256, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 456, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[256] == 0);
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The deviation at 457 uses the plain helper with a 0.1–30.0 range, so no unused value
            // can be chosen.
            SetupControllerValue(sender, "℃", 457, 10, range, 0.1, 30);
        }

        #endregion

        #region 열원 냉방 온도
        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Heat-source cooling water temperature at 458, cached at 258.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 458, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[258] == 0);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The deviation at 459 follows the same form as 457.
            SetupControllerValue(sender, "℃", 459, 10, range, 0.1, 30);

        }
        #endregion
        #region 스케쥴 셋팅
        private void btnSetupScheduleESSV100_Click(object sender, RoutedEventArgs e)
        {
            // The null check and the reset after ShowDialog keep at most one schedule dialog per
            // view.
            if (WndScheduleESSV100 == null)
            {
                // The dialog gets the shared model, the same instance UpdateUI fills from each
                // frame.
                WndScheduleESSV100 = new SetupWndForScheduleESSV100(WndScheduleESSV100model);
                WndScheduleESSV100.Owner = XProtocolManager.Instance().Owner;
                // Handlers are attached to each new window, and button presses inside the dialog
                // come back through them.
                WndScheduleESSV100.SetBtnHandler += btnInSchedule;
                WndScheduleESSV100.SetBtnArrayHandler += btnInScheduleArray;
                // ShowDialog blocks this handler until the dialog closes, and the view's Owner
                // comes from XProtocolManager rather than this control.
                WndScheduleESSV100.ShowDialog();
                // Cleared after close so the next click builds a fresh dialog.
                WndScheduleESSV100 = null;
            }
        }

        //SetupWndForScheduleESSV100.eBtnType에 해당하는 핸들러 구현
        private void btnInSchedule(object sender, SetupWndForScheduleESSV100.eBtnType type)
        {
            // Finish does nothing here. Use edits bit 0 of register 451 and Step edits the count
            // at 460. Any other type leaves the switch with no action.
            switch (type)
            {
                case SetupWndForScheduleESSV100.eBtnType.Finish:
                    break;
                case SetupWndForScheduleESSV100.eBtnType.Use:
                    btnSetupScheduleUse_Click(sender);
                    break;
                case SetupWndForScheduleESSV100.eBtnType.Step:
                    btnSetupScheduleStep_Click(sender);
                    break;
            }
        }

        //SetupWndForScheduleESSV100.eBtnType에 해당하는 핸들러 구현
        private void btnInScheduleArray(object sender, SetupWndForScheduleESSV100.eBtnType type, int arrayindex)
        {
            // arrayindex is passed on as the step number, and the time handlers act only on 1 to
            // 5. Temp and Humi are matched but do nothing.
            switch (type)
            {
                case SetupWndForScheduleESSV100.eBtnType.StartTime:
                    btnSetupScheduleStartTime_Click(sender, arrayindex);
                    break;
                case SetupWndForScheduleESSV100.eBtnType.EndTime:
                    btnSetupScheduleEndTime_Click(sender, arrayindex);
                    break;
                case SetupWndForScheduleESSV100.eBtnType.Temp:
                    break;
                case SetupWndForScheduleESSV100.eBtnType.Humi:
                    break;

            }
        }

        /// <summary>
        /// 스케줄 셋팅 -> 사용 버튼
        /// </summary>
        /// <param name="sender"></param>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort addr = 451;
            ushort bit_mask = 0x01;
            // Edits bit 0 of register 451, the bit UpdateUI reads back into the schedule Use text,
            // where set means unused.
            SettingBitValueESS(sender, addr, bit_mask, bit_mask, Res2Str("used"), Res2Str("unused"));
        }
       
        /// <summary>
        /// 스케줄  -> Start Time
        /// </summary>
        /// <param name="sender"></param>
        private void btnSetupScheduleStartTime_Click(object sender, int step)
        {
            // Step n writes to 461 + 2(n - 1), so step 3 uses 465, matching the start registers
            // UpdateUI reads. The current hour and minute come from the model's stepN start
            // fields. A step outside 1–5 writes nothing.
            int basereg = 461;
            
            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_start_time")+" "+Res2Str("step1_2")), model.step1_StartHours, model.step1_StartMin, (ushort)basereg);
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_start_time")+" " + Res2Str("step2_2")), model.step2_StartHours, model.step2_StartMin, (ushort)(basereg + 2));
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_start_time")+" " + Res2Str("step3_2")), model.step3_StartHours, model.step3_StartMin, (ushort)(basereg + 4));
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_start_time")+" " + Res2Str("step4_2")), model.step4_StartHours, model.step4_StartMin, (ushort)(basereg + 6));
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), model.step5_StartHours, model.step5_StartMin, (ushort)(basereg + 8));
        }

        /// <summary>
        /// 스케줄  -> End Time
        /// </summary>
        /// <param name="sender"></param>
        private void btnSetupScheduleEndTime_Click(object sender, int step)
        {
            // Same spacing offset by one: step n ends at 462 + 2(n - 1), so step 5 uses 470.
            int basereg = 462;
            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step1_2")),model.step1_EndHours,model.step1_EndMin,(ushort)basereg);
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step2_2")), model.step2_EndHours, model.step2_EndMin, (ushort)(basereg + 2));
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step3_2")), model.step3_EndHours, model.step3_EndMin, (ushort)(basereg + 4));
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step4_2")), model.step4_EndHours, model.step4_EndMin, (ushort)(basereg + 6));
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(String.Format(@"{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step5_2")), model.step5_EndHours, model.step5_EndMin, (ushort)(basereg + 8));
        }
      
        /// <summary>
        /// 스케줄  -> 스캐줄 세부 스텝 설정
        /// </summary>
        /// <param name="sender"></param>
       
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort addr = 460;
            string unit = Res2Str("step_2");
            // With mul 1, GetRange prints whole numbers, so this shows the range label, 1 ~ 5 and
            // the step unit.
            string range = GetRange(1, 5, 1, unit);
            // The count goes to register 460, which UpdateUI turns into the five StepNUse flags.
            ParameterSetupControllerValue(sender, unit, addr, 1, range, 1, 5);

        }
        /// <summary>
        /// 범위
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="mul"></param>
        /// <param name="unit"></param>
        private string GetRange(int min, int max, double mul, string unit)
        {
            // mul is compared exactly to 1.0. Any other value divides both limits by mul and
            // prints one decimal, so min 10, max 300 and mul 10 give 1.0 ~ 30.0. A mul of 0
            // produces infinity or NaN text rather than an exception, because double division does
            // not throw.
            string range = string.Empty;
            if (mul == 1.0)
            {
                range = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else
            {
                range = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), ((double)min / mul), ((double)max / mul), unit);
            }
            return range;
        }
        #endregion

        private void btnSetupHeatControlDelay_Click(object sender, RoutedEventArgs e)
        {
            // This delay ranges 1–600 seconds, wider than the 1–250 of the other delays; register
            // 452, tested at index 252.
            string range = Range2Str("1~600", Res2Str("sec"));
            string title =Res2Str("heat_control_delay");
            SetupControllerValue_SingleMatchedValue(title, model.Delay_HeatPumpControl, Res2Str("sec"),
            452, 1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[252] == 0);//reg 452
        }

        private void btnSetupHeatStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~600", Res2Str("sec"));
            string title = Res2Str("heat_stop_delay");
            // Heat-pump stop delay at 453, same 1–600 second range, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(title, model.Delay_HeatPumpStop, Res2Str("sec"),
            453, 1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[253] == 0);
        }
    }
}
