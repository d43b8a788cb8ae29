/*
 * Drives the WPF detail page for one heat-pump controller. UpdateUI takes each incoming data block
 * and lets the bound model parse it. It then picks the run mode from the controller's cached
 * register 241, copies mode-specific sensor readings into the animation model, and fills the
 * remaining-time and schedule text. The click handlers each open a setup dialog or toggle a bit
 * for one controller register. They read the present value from controller.recent_data at the
 * register address minus 200, so register 306 is checked through recent_data[106]. A schedule
 * model shared across window openings is refreshed on every update, and the modal schedule
 * window's button events route back into the schedule handlers at the end of the class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;
using Util;
using Facilities;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    public partial class DV_ESSHPDDC478HEATAIRV100 : BaseDetailView
    {
        /// <summary>
        /// Bound view model taken from the XAML resource named model in Init. UpdateUI feeds it
        /// each data block, and many setup handlers pass its properties, such as
        /// Param_OutageRecovery or OP_Cooling_Comp, as the current setting for the register they
        /// edit.
        /// </summary>
        DV_ESSHPDDC478HEATAIRV100Model model;

        /// <summary>
        /// Holds the schedule window only while it is open. btnSetupScheduleESSV100_Click creates
        /// one only when this is null, and sets it back to null once the modal dialog returns.
        /// </summary>
        public SetupWndForScheduleESSV100 WndScheduleESSV100 = null;
        /// <summary>
        /// Created once per view and outlives every schedule window. UpdateUI rewrites its fields
        /// on each data update, and each new window is built around this same instance, so a
        /// freshly opened window starts from the latest decoded values.
        /// </summary>
        public SetupWndForScheduleESSV100Model WndScheduleESSV100model = new SetupWndForScheduleESSV100Model();
        /// <summary>
        /// Becomes true only after the ADMIN branch in UpdateUI has processed the tabs. For any
        /// other authority it stays false, so the check repeats on every update without changing
        /// any tab.
        /// </summary>
        bool bCheckUserAuth = false;

        /// <summary>
        /// Leaves controller as the base class has it, so Init skips copying a controller name.
        /// UpdateUI and most handlers dereference controller, so it must be set before they run.
        /// </summary>
        public DV_ESSHPDDC478HEATAIRV100()
        {
            // InitializeComponent must run before Init, because Init looks up the model in the
            // resources that loading the XAML creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init so that Init finds it non-null and copies its name
        /// into the model.
        /// </summary>
        public DV_ESSHPDDC478HEATAIRV100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        void Init()
        {

            // The as cast yields null if no resource named model of this type exists; every later
            // model access would then throw.
            this.model = this.Resources["model"] as DV_ESSHPDDC478HEATAIRV100Model;
            // Without a controller the model keeps whatever ControllerName it already had.
            if (null != controller)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Called with each new data block, and the order of steps matters. The model parses data
        /// first, so the D_ and Output_ properties read below are current. The run mode is taken
        /// from controller.recent_data rather than from data, so a null controller makes this
        /// method throw NullReferenceException. The animation model is then filled and refreshed,
        /// and finally the remaining times and schedule fields are decoded directly from data
        /// through CalAddress.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            this.model.Update(data);

            //Init
            if (false == bCheckUserAuth)
            {
                // Only an ADMIN owner triggers this one-time pass. ShowControl(item, false) is
                // applied to every tab after the first in collection order, so with tabs A, B and
                // C only A is left untouched.
                if(UserAuthority.ADMIN == OwnerAuthority)
                {
                    // Lets the loop pass over exactly the first tab, whatever its content.
                    bool bFirstItem = true;

                    foreach (TabItem item in tabControl.Items)
                    {
                        if (true == bFirstItem)
                            bFirstItem = false;
                        else
                            ShowControl(item, false);                        
                    }

                    // Set inside the ADMIN branch so the tabs are processed once rather than on
                    // every data update.
                    bCheckUserAuth = true;
                }
            }
            // Register 241 selects the run mode. 0 maps to AW_Cool, 1 to AW_Heat, and any other
            // value, including 2, falls through to WW_Heat. This is the same register that
            // btndefrost_Mode_Click and btnEnvironment_Mode_Click write through address 441.
            Facilities.ESSHeatpumpV600Model.eModeRunMode newMode;
            if (controller.recent_data[241] == 0)//000  : AW-CH
                newMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.AW_Cool;
            else if (controller.recent_data[241] == 1)//001  : AW-H
                newMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.AW_Heat;
            else//002  : WW_CH
                newMode = Facilities.ESSHeatpumpV600Model.eModeRunMode.WW_Heat;
                        
            //Default Mode
            ani.GetModel().SetModel(newMode);

            // Each mode assigns the eight analog inputs to different animation fields. Values are
            // formatted with F1, so 23.46 becomes "23.5" and 7 becomes "7.0". This method writes
            // only the fields of the chosen mode.
            if (Facilities.ESSHeatpumpV600Model.eModeRunMode.AW_Cool == newMode)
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
            else if (Facilities.ESSHeatpumpV600Model.eModeRunMode.AW_Heat == newMode)
            {
                // Heating gives AI1 to AI5 the same meanings as cooling, but AI6 to AI8 go to the
                // heating water fields. It also adds three cooling water readings taken from
                // dedicated model properties rather than from analog inputs.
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
            else if (Facilities.ESSHeatpumpV600Model.eModeRunMode.WW_Heat == newMode)
            {
                // In water-to-water mode AI1 to AI3 describe the heat source side and AI6 to AI8
                // the load side. The PHE reading is first in the heat source group (AI1) but last
                // in the load group (AI8).
                ani.GetModel().HeatSourceWaterPHE = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().HeatSourceWaterIN =   string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().HeatSourceWaterOUT=   string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN =              string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT =             string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().LoadSourceWaterIN =   string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().LoadSourceWaterOUT =  string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().LoadSourceWaterPHE =  string.Format("{0:F1}", model.D_AI8);
                ani.GetModel().CompLP =              string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP =              string.Format("{0:F1}", model.D_HP);
            }

            // These four fields are set in every mode. FourWay shows ON or OFF from the four-way
            // output. The coil counts as running when either fan output is on, so Fan1 off with
            // Fan2 on still gives RunCoil true.
            ani.GetModel().FourWay = true == model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = string.Format("{0:F1}", model.D_SuperHeat);
            ani.GetModel().RunComp = model.Output_Comp;
            ani.GetModel().RunCoil = true == model.Output_Fan1 || true == model.Output_Fan2;
            
            //Change Mode
            model.AnalogNameChangeMode(newMode);
            
            // Runs after every animation field for this update has been assigned, including the
            // analog name change for the new mode.
            ani.GetModel().ModelDataUpdate();

            //UdateTextBlock
            ushort value;
            // value and str are reused for each remaining-time register below. Each register is
            // read from data as an unsigned 16-bit value at the given address and shown with a
            // localized unit, so a reading of 45 at register 250 appears as 45 followed by the sec
            // resource text.
            string str;

            //설정거기능잔여시간  //250
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(250));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtOutageRecoveryRemainTime, str);
            //재시동지연잔여시간  //251
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(251));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtRestartingDelayRemainTime, str);
            //정지지연잔여시간    //252
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(252));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, str);
            //4Way변경잔여시간    //256
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(256));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txt4WayChangeRemainTime, str);

            //제상전지연잔여시간  //257
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(257));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtDelayBeforeDefrostRemainTime, str);
            //제상후지연잔여시간  //258
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(258));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtDelayAfterDefrostRemainTime, str);

            //난방실행잔여시간  //259
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(259));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtHeatOnRemainTime, str);
            //냉방실행잔여시간    //260
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(260));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtCoolOnRemainTime, str);
            //제상실행잔여시간    //262
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(262));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtDefrostOnRemainTime, str);
            //FAN1실행잔여시간    //263
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(263));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtFan1OnRemainTime, str);
            //FAN2실행잔여시간    //264
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(264));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtFan2OnRemainTime, str);
            //COMP1실행잔여시간   //265
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(265));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtComp1OnRemainTime, str);
            //COMP2실행잔여시간   //266
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(266));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtComp2OnRemainTime, str);
            //탱크제출실행잔여시간    //267
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(267));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankControlOnRemainTime, str);
            //탱크정지실행잔여시간  //268
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(268));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankStopOnRemainTime, str);
            //제상까지사이클시간    //269
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(269));
            // Register 269 is the only entry in this group shown in minutes rather than seconds.
            str = string.Format("{0}{1}", value, Res2Str("minute"));
            UpdateTextBlock(txtremaintimecycletodefrost, str);
            //균압실행잔여시간    //271
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(271));
            str = string.Format("{0}{1}", value, Res2Str("sec"));
            UpdateTextBlock(txtpurgeremaintime, str);

            //ScheduleUse : 451 : mask : 1
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(451));
            // Bit 0 of register 451 has inverted sense here: set means unused and clear means
            // used. So 0x0001 shows unused and 0x0000 shows used, and the other bits of the word
            // are ignored.
            str = string.Empty;
            if ((value & 0x01) > 0)
                str = Res2Str("unused");
            else
                str = Res2Str("used");
            
            // The same text goes to both the schedule model and the page's text block, so the two
            // always show the same state.
            this.WndScheduleESSV100model.UseSchedule = str;
            UpdateTextBlock(txtSetupScheduleUse, str);

            //Step
            value = CalAddress.mGetConverterAddrToUInt16(data, (ushort)(460));
            // Register 460 holds the number of schedule steps, and step N is enabled when the
            // count is at least N. A count of 3 enables steps 1 to 3 and disables 4 and 5. A count
            // of 0 disables all five, and any count above 5 enables all five.
            WndScheduleESSV100model.SetStep = string.Format("{0}{1}", value, Res2Str("count"));
            WndScheduleESSV100model.Step1Use = 1 <= value ? true : false;
            WndScheduleESSV100model.Step2Use = 2 <= value ? true : false;
            WndScheduleESSV100model.Step3Use = 3 <= value ? true : false;
            WndScheduleESSV100model.Step4Use = 4 <= value ? true : false;
            WndScheduleESSV100model.Step5Use = 5 <= value ? true : false;

            //RunTime
            WndScheduleESSV100model.SetRunTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(461)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(461)), Res2Str("minute"));
            // Start and end times interleave: step k starts at register 461 + 2(k-1) and ends at
            // the register after it, so step 2 uses 463 and 464. Each word holds hours in the high
            // byte and minutes in the low byte. A high byte of 14 and a low byte of 30 yields 14,
            // the hour text, 30, then the minute text.
            WndScheduleESSV100model.SetRunTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(463)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(463)), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(465)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(465)), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(467)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(467)), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(469)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(469)), Res2Str("minute"));

            //EndTime
            WndScheduleESSV100model.SetEndTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(462)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(462)), Res2Str("minute"));
            // End times come from the even registers 462 to 470, the same addresses
            // btnSetupScheduleEndTime_Click writes for steps 1 to 5.
            WndScheduleESSV100model.SetEndTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(464)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(464)), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(466)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(466)), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(468)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(468)), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, (ushort)(470)), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, (ushort)(470)), Res2Str("minute"));

            //Update ScheduleESSV100 UI
            WndScheduleESSV100model.UIUpdate();
        }

        //강제제상, 전원
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles the defrost bit 0x10 of register 297 after a yes/no prompt. A missing
            // controller shows an error and returns before any register is read.
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Register 297 is written, but its current value is read from the cached copy at index
            // 97, following the address-minus-200 rule. imgPower_MouseUp works on the same word
            // with bit 0x01.
            ushort address = 297;
            ushort value = (ushort)controller.recent_data[97];

            // Bit 4 marks defrost as active. When it is set the prompt asks whether to stop, and
            // when it is clear it asks whether to start.
            byte flag = 0x10;
            bool b = ((value & flag) > 0);

            MessageBoxResult result;
            if (b)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // With YesNo buttons, an answer of No is the only way to abort; Yes continues to the
            // write.
            if (MessageBoxResult.No == result)
                return;

            // From here on, b holds the requested state rather than the current one.
            b = !b;

            // ~flag is computed after promotion to int, so it already has every bit outside bit 4
            // set, and OR-ing 0xFF00 adds nothing. The mask therefore clears only bit 4 and keeps
            // all other bits, including the power bit. For example, 0x0011 with defrost active
            // becomes 0x0001 to stop it, and 0x0001 becomes 0x0011 to start it.
            ushort dest = (ushort)(value & (0xFF00 | ~flag));
            if (b) dest |= flag;

            Console.WriteLine(value);

            // The log text is the defrost resource label followed by run or stop. It is passed
            // with the new word, the byte argument 2 and the requested state as 1 or 0.
            string logstring = string.Format("{0} : {1}", Res2Str("defrost"), (b ? Res2Str("run") : Res2Str("stop")));
            // On success the applied notice is shown; on failure XProtocolManager's DisplayErrMsg
            // is shown as the error text.
            if (SetValueForController(address, dest, logstring, (byte)2, (double)(b ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Follows the same flow as the defrost toggle, but on bit 0x01 of register 297 and
            // with the operation prompts.
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort address = 297;
            // Reads the same cached word as the defrost handler, so both handlers rewrite register
            // 297 from this one cached value.
            ushort value = (ushort)controller.recent_data[97];

            byte flag = 0x01;
            // Bit 0 marks the unit as running, so the prompt offers to stop when it is set and to
            // start when it is clear.
            bool b = ((value & flag) > 0);

            MessageBoxResult result;
            if (b)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (MessageBoxResult.No == result)
                return;

            b = !b;

            // Clears only bit 0 and keeps the rest. A word of 0x0010 (defrost active, not running)
            // becomes 0x0011 when starting, so the defrost bit survives.
            ushort dest = (ushort)(value & ~flag);
            if (b) dest |= flag;

            string logstring = string.Format("{0} : {1}", Res2Str("operation"), (b ? Res2Str("run") : Res2Str("stop")));
            // Passes 1 as the byte argument, where the defrost toggle passes 2.
            if (SetValueForController(address, dest, logstring, (byte)1, (double)(b ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Value Setup
        /// <summary>
        /// The operation mode is written to register 302, and its current value comes from
        /// recent_data[102].
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            var item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cold_water"));
            item.Add(1, Res2Str("hot_water"));

            // The hybrid option 2 is offered only when register 241 is 1, the value UpdateUI
            // treats as AW_Heat. In the other modes only cold water and hot water are listed.
            if (1 == controller.recent_data[241])
                item.Add(2, Res2Str("hybrid"));

            SetupControllerListValue(sender, controller.recent_data[102], (ushort)302, true, item);
        }

        //균압상태
        private void btnSetupPurgeState_Click(object sender, RoutedEventArgs e)
        {
            // Lists the purge states 0 to 6 for register 270, with the current value from
            // recent_data[70]. The list index is the value written, so any reordering changes what
            // is sent.
            var item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("ready"));                       //대기
            item.Add(1, Res2Str("wait"));                        //대기
            item.Add(2, Res2Str("delay_before_execution"));      //실행전지연
            item.Add(3, Res2Str("under_equal_pressure"));        //균압중
            item.Add(4, Res2Str("rest"));                        //휴식
            item.Add(5, Res2Str("purging"));                     //Purge중
            item.Add(6, Res2Str("delay_after_close"));           //열기전지연
            
            SetupControllerListValue(sender, controller.recent_data[70], (ushort)270, true, item);
        }
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The upper limit comes from register 310 (cached at recent_data[110]), which
            // btnSetupHeatingMax_Click sets, so the heating setpoint cannot exceed the heating
            // maximum. Raw values are tenths: a raw 850 gives the range text 1.0~85.0 and a
            // maximum of 85.0.
            int up = (int)(controller.recent_data[110]);
            string range = Range2Str(string.Format("1.0~{0:F1}", up * 0.1), "℃");
            SetupControllerValue(sender, "℃", 303, 10d, range, 1, (up * 0.1));
        }
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the heating case. The lower limit is the cooling minimum from register 312
            // (recent_data[112]), which btnSetupCoolingMin_Click sets, so a raw 50 gives 5.0~150.0
            // and a minimum of 5.0.
            int down = (int)(controller.recent_data[112]);
            string range = Range2Str(string.Format("{0:F1}~150.0", down * 0.1), "℃");
            SetupControllerValue(sender, "℃", 304, 10d, range, down * 0.1, 150);
        }
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // SingleMatchedValue calls take a sentinel after the bounds. Here 0, one step below
            // the minimum of 1, is labelled unused. The last argument is true when the cached
            // register, recent_data[106] for register 306, currently holds that sentinel.
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery,
                Res2Str("sec"), (ushort)306
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[106]);

        }
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // This overload receives the sender instead of an explicit name and current model
            // value. Otherwise it follows the same 1 to 250 second pattern with 0 as unused,
            // cached at recent_data[107].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[107]);
        }
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Restart delay on register 308, with the current setting from
            // model.Param_RestartDelay and the unused test on recent_data[108].
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), model.Param_RestartDelay,
                Res2Str("sec"), (ushort)308
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[108]);
        }
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Four-way switching delay on register 309, cached at recent_data[109], with the same
            // 1 to 250 second bounds and 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay,
                Res2Str("sec"), (ushort)309
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[109]);
        }

        private void btnSetupCchDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // The dialog name here is a literal string rather than a Res2Str resource lookup. The
            // register is 320, cached at recent_data[120].
            SetupControllerValue_SingleMatchedValue("균압전자변지연", model.Param_CCHDev
                , Res2Str("sec"), (ushort)320
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[120]);
        }
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            // ParameterSetupControllerValue calls carry no sentinel, so these settings offer no
            // unused choice. The 10 pairs with a one-decimal range, on the same tenths scale used
            // in btnSetupHeatingTemper_Click.
            ParameterSetupControllerValue(sender, "℃", 310
                , 10, range, 1, 150);
        }
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // Deviations span 1.0 to 30.0 ℃, while the heating maximum above spans 1.0 to 150.0 ℃.
            ParameterSetupControllerValue(sender, "℃", 311
                , 10, range, 1, 30);
        }
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 312
                , 10, range, 1, 150);
        }
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 313
                , 10, range, 1, 30);
        }
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            var item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused")); //사용안함
            item.Add(1, Res2Str("always2"));//항상
            item.Add(2, Res2Str("run"));//운전중

            // Pump run mode on register 314, read from recent_data[114]. This call passes an
            // explicit resource name instead of the sender.
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], (ushort)314, true, item);
        }

        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // With scale 10 the minimum of 0.1 corresponds to raw 1, which leaves raw 0 as the
            // unused sentinel. INJ uses register 315 and its deviation 316.
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃", (ushort)315
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[115]);
        }
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃", (ushort)316
                , 10, range, 1, 30);
        }
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // DRH follows the INJ layout: temperature on register 317 with 0 as unused, and its
            // deviation on 318 with no unused choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃", (ushort)317
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[117]);
        }
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", (ushort)318
                , 10, range, 1, 30);
        }

        private void btnSetupINJ2Temp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~150.0", "℃");
            // Register 471 follows the same minus-200 rule, so its cached value is
            // recent_data[271]. Its deviation sits on register 472.
            SetupControllerValue_SingleMatchedValue(Res2Str("inj2_temp"), model.Param_INJ2Temp, "℃", (ushort)471
                , 10, range, 110, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[271]);
        }
        private void btnSetupINJ2Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj2_dev"), model.Param_INJ2Dev, "℃", (ushort)472
                , 10, range, 1, 30);
        }
        #endregion

        #region Control Option ~ Cooling Run
        /// <summary>
        /// Cooling run options occupy registers 402 to 412. The start delays (402 to 404) can be
        /// set to unused, while the stop delays (405 to 407) and the two deviations use
        /// ParameterSetupControllerValue with no unused value.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            // The dialog title joins two resource strings with a space, such as the cooling run
            // label followed by the output delay label.
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_Output,
                Res2Str("sec"), (ushort)402
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[202]);
        }
        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            // Output stop delay on register 405 with no sentinel, so 1 to 250 seconds are the only
            // accepted values.
            ParameterSetupControllerValue(setupname, model.OP_Cooling_Output_Stop, Res2Str("sec"), (ushort)405
                , 1, range, 1, 250);
        }
        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
        
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_Comp,
                Res2Str("sec"), (ushort)404
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[204]);
        }
        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(setupname, model.OP_Cooling_Comp_Stop, Res2Str("sec"), (ushort)407
                , 1, range, 1, 250);
        }
        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_Fan,
                Res2Str("sec"), (ushort)403
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[203]);
        }
        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(setupname, model.OP_Cooling_Fan_Stop, Res2Str("sec"), (ushort)406
                , 1, range, 1, 250);
        }
        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            // The pressure range text is written inline rather than through Range2Str. On the
            // tenths scale the minimum of -1.0 bar is raw -10, so the sentinel -11 sits one step
            // below it and marks the setting unused.
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} HPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_HPS, "bar", (ushort)408
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[208]);
        }
        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} HPC", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_HPC, "bar", (ushort)409
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[209]);
        }
        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The HPC deviation floor here is 1.0 bar, while the LPS deviation below allows values
            // down to 0.1 bar.
            string range = "1.0~30.0bar";
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(setupname, model.OP_Cooling_HPC_Dev, "bar", (ushort)411
                , 10, range, 1, 30);
        }
        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} LPS", Res2Str("cooling_run"));
            // LPS on register 410, cached at recent_data[210], with the same -11 sentinel as HPS
            // and HPC.
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Cooling_LPS, "bar", (ushort)410
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[210]);
        }
        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "0.1~30.0bar";
            
            string setupname = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(setupname, model.OP_Cooling_LPS_Dev, "bar", (ushort)412
                , 10, range, 0.1, 30);
        }
        #endregion
        #region Control Option ~ Heating Run
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            // Heating run options use registers 391 to 401 in the same order as the cooling block,
            // eleven lower. Output, fan and compressor start delays sit at 391 to 393, stop delays
            // at 394 to 396, HPS, HPC and LPS at 397 to 399, and deviations at 400 and 401. Most
            // of these pass the sender rather than a built name.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)391
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[191]);
        }
        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)394
                , 1, range, 1, 250);
        }
        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)393
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[193]);
        }
        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)396
                , 1, range, 1, 250);
        }
        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)392
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[192]);
        }
        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)395
                , 1, range, 1, 250);
        }
        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)397
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[197]);
        }
        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} HPC", Res2Str("heating_run"));
            // Unlike its neighbours, the heating HPC handler builds its name from the heating run
            // label and passes model.OP_Heating_HPC.
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Heating_HPC, "bar", (ushort)398
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[198]);
        }
        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The heating HPC deviation allows values down to 0.1 bar, where the cooling one
            // starts at 1.0.
            string range = "0.1~30.0bar";
            ParameterSetupControllerValue(sender, "bar", (ushort)400
                , 10, range, 0.1, 30);
        }
        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)399
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[199]);
        }
        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "0.1~30.0bar";
            ParameterSetupControllerValue(sender, "bar", (ushort)401
                , 10, range, 0.1, 30);
        }
        #endregion
        #region Control Option ~ Hot Water Run
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            // Hot water run options occupy 413 to 423, eleven above the cooling block and in the
            // same order. Start delays sit at 413 to 415, stop delays at 416 to 418, HPS, HPC and
            // LPS at 419 to 421, and deviations at 422 and 423.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)413
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[213]);
        }
        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)416
                , 1, range, 1, 250);
        }
        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)415
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[215]);
        }
        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)418
                , 1, range, 1, 250);
        }
        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)414
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[214]);
        }
        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)417
                , 1, range, 1, 250);
        }
        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            // The sentinel test reads recent_data[219], register 419 minus 200; -11 is one raw
            // step below -1.0 bar.
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)419
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[219]);
        }
        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)420
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[220]);
        }
        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "1.0~30.0bar";
            ParameterSetupControllerValue(sender, "bar", (ushort)422
                , 10, range, 1, 30);
        }
        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)421
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[221]);
        }
        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "0.1~30.0bar";
            ParameterSetupControllerValue(sender, "bar", (ushort)423
                , 10, range, 0.1, 30);
        }
        #endregion
        #region Control Option ~ Defrosting Run
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Defrost run options continue the pattern at 424 to 434, eleven above the hot water
            // block. Start delays can be set to unused with 0, and pressures can be set to unused
            // with -11.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)424
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[224]);
        }
        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            // The defrost output stop delay on register 427 builds its name from the defrosting
            // label and has no unused choice.
            ParameterSetupControllerValue(setupname, model.OP_Defrost_Output_Stop, Res2Str("sec"), (ushort)427
                , 1, range, 1, 250);
        }
        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Defrost_Comp,
                Res2Str("sec"), (ushort)426
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[226]);
        }
        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(setupname, model.OP_Defrost_Comp_Stop, Res2Str("sec"), (ushort)429
                , 1, range, 1, 250);
        }
        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Defrost_Fan,
                Res2Str("sec"), (ushort)425
                , 1, range, 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[225]);
        }
        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            
            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(setupname, model.OP_Defrost_Fan_Stop, Res2Str("sec"), (ushort)428
                , 1, range, 1, 250);
        }
        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} HPS", Res2Str("defrosting"));
            // Defrost HPS on register 430; the unused test checks recent_data[230] against -11.
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Defrost_HPS, "bar", (ushort)430
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[230]);
        }
        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} HPC", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Defrost_HPC, "bar", (ushort)431
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[231]);
        }
        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "1.0~30.0bar";
            
            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(setupname, model.OP_Defrost_HPC_Dev, "bar", (ushort)433
                , 10, range, 1, 30);
        }
        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string range = "-1.0~50.0bar";
            
            string setupname = string.Format("{0} LPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(setupname, model.OP_Defrost_LPS, "bar", (ushort)432
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[232]);
        }
        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string range = "0.1~30.0bar";
            
            string setupname = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(setupname, model.OP_Defrost_LPS_Dev, "bar", (ushort)434
                , 10, range, 0.1, 30);
        }
        private void btnSetupDefrost_Run_Condition2_Click(object sender, RoutedEventArgs e)
        {
            // Sets the defrost trigger condition on register 454: 0 temperature, 1 cycle, 2
            // compressor run time. The current value is cached at recent_data[254].
            var item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("temper"));
            item.Add(1, Res2Str("cycle"));
            item.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(sender, controller.recent_data[254], (ushort)454, true, item);
        }
        private void btnDefrostruncycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle on register 455, from 1 to 24 on scale 1, with the time resource as
            // its unit.
            string range = Range2Str("1~24", Res2Str("time"));
            SetupControllerValue(sender, Res2Str("time"), 455, 1, range, 1, 24);
        }
        #endregion        
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Contact type bits share register 351: pump 1, fan1 2, fan2 4, comp 8, WFS1 16, WFS2
            // 32, NPR 64, defrost 128, OCS 256, COMP2 512, remote 2048. No handler here uses bit
            // 1024.
            ushort type_address = 351; ///<register address
            int mask_offset = 1; ///<masking value

            // The bit is read from recent_data[151], and its inverse is handed to SetupBitControl
            // with N.C and N.O labels. For example, recent_data[151] = 0x0009 has bits 1 and 8
            // set, so the pump and comp handlers pass false and the fan1 handler passes true.
            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);
            
            SetupBitControl(Res2Str("pump"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 2; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl(Res2Str("fan1"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 4; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl(Res2Str("fan2"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 8; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl(Res2Str("comp"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 16; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl("WFS1", type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 32; ///<masking value
            
            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl("WFS2", type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 64; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl("NPR", type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 128; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);
            
            SetupBitControl(Res2Str("defrost"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 256; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl("OCS", type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 512; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            SetupBitControl("COMP2", type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort type_address = 351; ///<register address
            int mask_offset = 2048; ///<masking value

            bool isUsed = ((controller.recent_data[type_address - 200] & mask_offset) > 0);

            // The remote contact uses bit 2048, skipping bit 1024, so its delay register below is
            // 364 rather than 363.
            SetupBitControl(Res2Str("remote"), type_address, mask_offset, !isUsed, "N.C", "N.O", true);
        }

        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {    
            // Sets one delay register per contact at 353 plus that contact's bit index in register
            // 351: pump bit 0 is 353, COMP2 bit 9 is 362, remote bit 11 is 364. Each accepts 1 to
            // 250 seconds, with 0 as unused read from the matching cached index.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump,
                Res2Str("sec"), (ushort)353
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[153]);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1,
                Res2Str("sec"), (ushort)354
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[154]);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2,
                Res2Str("sec"), (ushort)355
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[155]);
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), model.IS_Comp,
                Res2Str("sec"), (ushort)356
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[156]);
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS1", model.IS_WFS1,
                Res2Str("sec"), (ushort)357
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[157]);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2", model.IS_WFS2,
                Res2Str("sec"), (ushort)358
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[158]);
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("NPR", model.IS_NPR,
                Res2Str("sec"), (ushort)359
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[159]);
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), model.IS_Def,
                Res2Str("sec"), (ushort)360
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[160]);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("OCS", model.IS_OCS,
                Res2Str("sec"), (ushort)361
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[161]);
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), model.IS_Comp2,
                Res2Str("sec"), (ushort)362
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[162]);
        }

        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote,
                Res2Str("sec"), (ushort)364
                , 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[164]);
        }

        private void btnSetupEquipmentnumber_Click(object sender, RoutedEventArgs e)
        {
            // Equipment number on register 305, accepting 1 to 99 with 0 meaning unused, cached at
            // recent_data[105].
            SetupControllerValue_SingleMatchedValue(Res2Str("equipment_number"), model.IS_Equipmentnumber,
                Res2Str("times"), (ushort)305
                , 1, Range2Str("1~99", Res2Str("times")), 1, 99,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[105]);
        }

        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Alarm thresholds sit at registers 371 to 378 and 438. Temperatures use the tenths
            // scale with 0 as unused, so 0.1 ℃ is the smallest usable value.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp, "℃", (ushort)372
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[172]);
        }

        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp, "℃", (ushort)371
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[171]);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp, "℃", (ushort)373
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[173]);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp, "℃", (ushort)374
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[174]);
        }

        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            // Alarm counts use scale 1, range 1 to 30, and 0 as unused; this one is register 375
            // and the next is 376.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 375
                , 1, range, 1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[175]);
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 376
                , 1, range, 1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[176]);
        }

        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The temperature difference alarm on register 377 is capped at 30.0 ℃ instead of
            // 150.0.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff, "℃", (ushort)377
                , 10, range, 0.1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[177]);
        }

        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃", (ushort)378
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[178]);
        }

        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-50.0~10.0", "℃");
            // Freeze protection allows negative values. -50.0 ℃ is raw -500 on the tenths scale,
            // so the sentinel is -501, one step below, and the cached value is at
            // recent_data[238].
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), model.AS_Freeze, "℃", (ushort)438
                , 10, range, -50, 10,
                true, -501, Res2Str("unused"), -501 == controller.recent_data[238]);
        }

        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The defrost condition settings use registers 321, 322, 324, 325, 439 and 440. Each
            // places its unused sentinel one raw step below its minimum.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃", (ushort)322
                , 10, range, 0.1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[122]);
        }

        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 439
                , 10, range, 0.1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[239]);
        }

        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            // Suspend time and defrost maximum are whole minutes on scale 1, 1 to 30, with 0 as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"), (ushort)321
                , 1, range, 1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[121]);
        }

        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax, Res2Str("minute"), (ushort)324
                , 1, range, 1, 30,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[124]);
        }

        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            // The coil in finish temperature spans -40.0 to 80.0 ℃. -40.0 is raw -400, so -401
            // marks unused, and the name is a literal string.
            SetupControllerValue_SingleMatchedValue("Coil In", model.DC_CoilInFinish, "℃", (ushort)325
                , 10, range, -40, 80,
                true, -401, Res2Str("unused"), -401 == controller.recent_data[125]);
        }

        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            // The finish high-pressure setting on register 440 uses the same -1.0 to 50.0 bar
            // bounds and the same -11 sentinel as the run option pressures.
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), model.DC_HPFinish, "bar", (ushort)440
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[240]);
        }

        /// <summary>
        /// Reads one bit of the cached register at address minus 200 and hands its inverse to
        /// SetupBitControl with used and unused labels. For example, address 334 with mask 0x0004
        /// and recent_data[134] = 0x0005 gives bUsed true, so false is passed.
        /// </summary>
        private void SetSensorValue(string name, ushort address, Int32 mask)
        {
            bool bUsed = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(name, address, mask, !bUsed, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            // The sensor enable flags for AI1 to AI8 are bits 0 to 7 of register 334. Each handler
            // passes the same single-bit mask twice to SettingBitValue.
            SettingBitValue(sender, 334, 0x0001, 0x0001, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0002, 0x0002, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0004, 0x0004, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0008, 0x0008, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0010, 0x0010, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0020, 0x0020, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0040, 0x0040, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, 0x0080, 0x0080, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {

            // The enable flags for MC8NT1 to MC8NT3 are bits 0 to 2 of register 435.
            SettingBitValue(sender, 435, 0x0001, 0x0001, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, 0x0002, 0x0002, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {            
            SettingBitValue(sender, 435, 0x0004, 0x0004, Res2Str("used"), Res2Str("unused"));
        }

        private void btnCal_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for AI1 to AI8 sit at registers 335 to 342, and for MC8NT1 to
            // MC8NT3 at 343 to 345. Each accepts -30.0 to 30.0 ℃ on the tenths scale, so negative
            // corrections are allowed and there is no unused choice.
            ParameterSetupControllerValue(sender, "℃", 335,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 337,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 339,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 340,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI7_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 341,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnCal_AI8_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 342,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 343,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 344,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        private void btnSensorSetupCalMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 345,
                    10.0, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }

        public override void InitializeUI()
        {
            // Resets both the page model and the animation model so that the next UpdateUI starts
            // from their initial state.
            this.model.Init();
            ani.GetModel().Init();
        }

        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // CCH temperature on register 319 on the tenths scale, with 0 as unused from
            // recent_data[119].
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)319
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[119]);
        }

        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // AO proportional settings: hot water at 326 to 329 and cold water at 330 to 333. Each
            // group holds a target temperature that may be unused, a deviation, and minimum and
            // maximum percentages from 0 to 100 on scale 1.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)326
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[126]);
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)327
                , 10, range, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)328
                , 1, range, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)329
                , 1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)330
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[130]);
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)331
                , 10, range, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)332
                , 1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)333
                , 1, range, 0, 100);
        }

        private void btndefrost_Mode_Click(object sender, RoutedEventArgs e)
        {
            var item = new SetupWindows.ListValueItems();
            item.Add(0, "A-HC");
            item.Add(1, "A-HB");
            item.Add(2, "W-HC");

            // Writes register 441, the run mode that UpdateUI reads back from recent_data[241].
            // The values 0 A-HC, 1 A-HB and 2 W-HC correspond to AW_Cool, AW_Heat and WW_Heat
            // there.
            SetupControllerListValue(sender, controller.recent_data[241], (ushort)441, true, item);
        }

        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            var item = new SetupWindows.ListValueItems();
            item.Add(0, "A-HC");
            item.Add(1, "A-HB");
            item.Add(2, "W-HC");

            // Builds the same list for the same register as btndefrost_Mode_Click, so both buttons
            // edit one setting.
            SetupControllerListValue(sender, controller.recent_data[241], (ushort)441, true, item);
        }

        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            var item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Remote mode on register 442: 0 unused, 1 used, with the current value at
            // recent_data[242].
            SetupControllerListValue(sender, controller.recent_data[242], (ushort)442, true, item);
        }

        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");

            // Fan control by pressure uses 443 to 446 for hot water and 447 to 450 for cold water.
            // The pressure target may be set to unused with -11, while the deviation and the 0 to
            // 100 percent limits cannot.
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)443
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[243]);
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "bar", (ushort)444
                , 10, range, 1, 30);
        }

        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)445
                , 1, range, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)446
                , 1, range, 0, 100);
        }

        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");

            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)447
                , 10, range, -1, 50,
                true, -11, Res2Str("unused"), -11 == controller.recent_data[247]);
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "bar", (ushort)448
                , 10, range, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)449
                , 1, range, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", (ushort)450
                , 1, range, 0, 100);
        }

        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // Heat source water targets sit at 456 and 458, with their deviations at 457 and 459.
            // The deviations go through SetupControllerValue with no unused value and allow down
            // to 0.1 ℃.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)456
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[256]);
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", (ushort)457
                , 10, range, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)458
                , 10, range, 0.1, 150,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[258]);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", (ushort)459
                , 10, range, 0.1, 30);
        }


        /// <summary>
        /// Opens the schedule window modally around the shared schedule model.
        /// </summary>
        private void btnSetupScheduleESSV100_Click(object sender, RoutedEventArgs e)
        {
            // Prevents a second window from being created while one exists. ShowDialog blocks
            // until the window closes, after which the field is cleared so the next click builds a
            // new window around the same model.
            if(null == WndScheduleESSV100)
            {
                WndScheduleESSV100 = new SetupWindows.SetupWndForScheduleESSV100(WndScheduleESSV100model);
                WndScheduleESSV100.Owner = XProtocolManager.Instance().Owner;

                // Both handlers are attached to each new window. Since the previous window is
                // dropped after it closes, subscriptions never accumulate on one instance.
                WndScheduleESSV100.SetBtnHandler += BtnInSchedule;
                WndScheduleESSV100.SetBtnArrayHandler += BtnInScheduleArray;

                //Show Dialog
                WndScheduleESSV100.ShowDialog();
                WndScheduleESSV100 = null;
            }
        }

        //Schedule ESSV100 창에서 눌렸을 때
        private void BtnInSchedule(object sender, SetupWndForScheduleESSV100.eBtnType type)
        {
            // Finish needs no work here. Use edits the schedule enable bit, Step edits the step
            // count, and any other button type is ignored.
            switch(type)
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

        //Schedule ESSV100 System 창에서 눌렸을 때
        private void BtnInScheduleArray(object sender, SetupWndForScheduleESSV100.eBtnType type, int arrayindex)
        {
            // StartTime and EndTime pass the window's arrayindex on as the step number 1 to 5.
            // Temp and Humi have no action here.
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

        //ScheduleESSV100 : UseSchedule
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort address = 451;
            ushort mask = 0x01;
            // Edits bit 0 of register 451, which UpdateUI reads back with set meaning unused and
            // clear meaning used.
            SettingBitValueESS(sender, address, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        //ScheduleESSV100 : StartTime
        private void btnSetupScheduleStartTime_Click(object sender, int step)
        {
            // Step k writes register 461 + 2(k-1): step 1 is 461, step 3 is 465, step 5 is 469. A
            // step outside 1 to 5 does nothing. The current hour and minute come from the model's
            // matching stepN start fields.
            int addr = 461;
            if (1 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")), model.step1_StartHours, model.step1_StartMin, (ushort)addr);
            else if (2 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")), model.step2_StartHours, model.step2_StartMin, (ushort)(addr + 2));
            else if (3 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")), model.step3_StartHours, model.step3_StartMin, (ushort)(addr + 4));
            else if (4 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")), model.step4_StartHours, model.step4_StartMin, (ushort)(addr + 6));
            else if (5 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), model.step5_StartHours, model.step5_StartMin, (ushort)(addr + 8));
        }

        //ScheduleESSV100 : EndTime
        private void btnSetupScheduleEndTime_Click(object sender, int step)
        {
            // End times use the register after each start: step k writes 462 + 2(k-1), so step 5
            // is 470, the register UpdateUI reads into SetEndTime05.
            int addr = 462;
            if (1 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step1_2")), model.step1_EndHours, model.step1_EndMin, (ushort)addr);
            else if (2 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step2_2")), model.step2_EndHours, model.step2_EndMin, (ushort)(addr + 2));
            else if (3 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step3_2")), model.step3_EndHours, model.step3_EndMin, (ushort)(addr + 4));
            else if (4 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step4_2")), model.step4_EndHours, model.step4_EndMin, (ushort)(addr + 6));
            else if (5 == step)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step5_2")), model.step5_EndHours, model.step5_EndMin, (ushort)(addr + 8));
        }

        //ScheduleESSV100 : Step
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort address = 460;
            string unit = Res2Str("step_2");
            // The range is 1 to 5 steps, matching the five step flags UpdateUI derives from
            // register 460.
            string range = GetRange(1, 5, 1, unit);
            ParameterSetupControllerValue(sender, unit, address, 1, range, 1, 5);
        }

        /// <summary>
        /// Builds the range label. With mul equal to 1 the bounds print as integers; otherwise both
        /// are divided by mul and printed with one decimal. For example, GetRange(5, 300, 10, "℃")
        /// gives the range text followed by 0.5 ~ 30.0℃. Dividing the int bounds by the double mul
        /// gives a double, so there is no integer truncation.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string rangeString = string.Empty;

            if (1==mul)
                rangeString = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                rangeString = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min/mul, max/mul, unit);

            return rangeString;
        }

        private void btnSetupHeatControlDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heat pump control delay on register 452, allowing up to 600 seconds rather than 250,
            // with 0 as unused from recent_data[252].
            string range = Range2Str("1~600", Res2Str("sec"));
            string SetupName = Res2Str("heat_control_delay");
            SetupControllerValue_SingleMatchedValue(SetupName, model.Delay_HeatPumpControl,
                Res2Str("sec"), (ushort)452
                , 1, range, 1, 600,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[252]);
        }

        private void btnSetupHeatStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay on register 453, cached at recent_data[253], with the same 1 to 600
            // second limits and 0 as unused.
            string range = Range2Str("1~600", Res2Str("sec"));
            string SetupName = Res2Str("heat_stop_delay");
            SetupControllerValue_SingleMatchedValue(SetupName, model.Delay_HeatPumpStop,
                Res2Str("sec"), (ushort)453
                , 1, range, 1, 600,
                true, 0, Res2Str("unused"), 0 == controller.recent_data[253]);
        }
    }

}
