/*
 * Detail page for one heat-pump controller. Each UpdateUI call feeds a raw byte buffer into the
 * page model, drives the animation model for the machine mode chosen by word 441, and fills the
 * remaining-delay texts and the shared schedule window model. The click handlers work the other
 * way: each reads the current raw value from controller.recent_data at the register address minus
 * 200, builds the range text and any raw value that means unused, and hands the write to a
 * BaseDetailView setup helper. The run and forced-defrost images toggle single bits of word 297
 * after a Yes/No question. The terminal, sensor-use and schedule-use buttons work on bits of words
 * 351, 334, 435 and 451, and the modal schedule dialog reports its buttons back through two
 * delegates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;
using XProtocol.DetailView.Models;
using Facilities;
using Util;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478HEATTANKV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478HEATTANKV100 : BaseDetailView
    {
        /// <summary>
        /// Page model taken from the XAML resource keyed "model" in Init. UpdateUI feeds it every
        /// buffer, and several handlers read its display properties and schedule hours and minutes
        /// as the current value for their dialogs. It is null until Init has run.
        /// </summary>
        DV_ESSHPDDC478HEATTANKV104Model model;

        /// <summary>
        /// Holds the schedule dialog only while it is open. btnSetupScheduleESSV100_Click opens a
        /// new dialog only when this is null and clears it again once ShowDialog returns.
        /// </summary>
        public SetupWndForScheduleESSV100 WndScheduleESSV100 = null;
        /// <summary>
        /// Created once with the page and handed to every schedule dialog instance. UpdateUI
        /// therefore keeps writing schedule text into it whether or not a dialog is open, and a
        /// newly opened dialog starts from the latest values.
        /// </summary>
        public SetupWndForScheduleESSV100Model WndScheduleESSV100model = new SetupWndForScheduleESSV100Model();

        /// <summary>
        /// This constructor leaves controller unset, so Init skips the controller name. Most click
        /// handlers and UpdateUI index controller.recent_data without a null check, so controller
        /// has to be assigned before any of them run.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs so that Init can copy its name into the model.
        /// </summary>
        public DV_ESSHPDDC478HEATTANKV100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Must come after InitializeComponent, because the resource lookup only finds the model
        /// once the XAML resources are loaded. If the resource is missing or of another type, the
        /// as cast leaves model null.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_ESSHPDDC478HEATTANKV104Model;

            // The name is copied only when a controller was given; otherwise ControllerName is not
            // touched here.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Set once the tab hiding below has run, so the hiding happens at most once per page. It
        /// is only set inside that branch, so for any other authority the check runs again on every
        /// update.
        /// </summary>
        private bool bCheckUserAuth = false;

        /// <summary>
        /// Order matters here: the page model is updated from the buffer first, because every
        /// animation value below is read from it. The machine mode comes from
        /// controller.recent_data, not from data, so this method needs a controller as well as a
        /// buffer.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // For an ADMIN owner, every tab except the first is passed to ShowControl with false,
            // on the first update only. Example: with tabs A, B and C, A stays as it is and B and
            // C are hidden.
            if (!bCheckUserAuth && this.OwnerAuthority == Common.UserAuthority.ADMIN)
            {
                bool bSkipFirst = true;
                foreach (TabItem tabItem in tabControl.Items)
                {
                    // The flag is cleared on the first item, so only the item at index 0 escapes
                    // ShowControl.
                    if (bSkipFirst) bSkipFirst = false;
                    else ShowControl(tabItem, false);
                }
                bCheckUserAuth = true;
            }

            // Index 241 is word 441, the word btnEnvironment_Mode_Click writes with the labels
            // A-HC, A-HB and W-HC for 0, 1 and 2. Here 0 gives OAWS and 1 gives OAWB, and any
            // other value, not only 2, falls through to WAWS.
            ESSHeatpumpV600Model.eModeRunMode machinemode;
            if (controller.recent_data[241] == 0) machinemode = ESSHeatpumpV600Model.eModeRunMode.OAWS;
            else if (controller.recent_data[241] == 1) machinemode = ESSHeatpumpV600Model.eModeRunMode.OAWB;
            else machinemode = ESSHeatpumpV600Model.eModeRunMode.WAWS;

            // The mode is set on the animation model first. Each branch below then assigns only
            // the properties that belong to that mode.
            ani.GetModel().SetModel(machinemode);

            if (machinemode == ESSHeatpumpV600Model.eModeRunMode.OAWS)
            {
                // Every reading is passed on as text with one decimal ({0:F1}); for example a
                // D_AI1 of 12.34 becomes "12.3". In OAWS, AI1 is outdoor air, AI2 and AI3 are coil
                // in and out, AI4 and AI5 are compressor in and out, and AI6 to AI8 are the water
                // plate exchanger, in and out.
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
            else if (machinemode == ESSHeatpumpV600Model.eModeRunMode.OAWB)
            {
                // OAWB keeps the OAWS meaning for AI1 to AI5 and moves AI6 to AI8 to the
                // heating-water side.
                ani.GetModel().OATemp = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().CoilIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().CoilOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().HeatWaterPHE = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().HeatWaterIN = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().HeatWaterOUT = string.Format("{0:F1}", model.D_AI8);
                // The cooling-water side does not come from an analog input. It is read from three
                // separate model values, with D_PHE2OutTemp feeding the cooling plate-exchanger
                // value.
                ani.GetModel().CoolWaterIN = string.Format("{0:F1}", model.D_CoolingWaterInTemp);
                ani.GetModel().CoolWaterOUT = string.Format("{0:F1}", model.D_CoolingWaterOutTemp);
                ani.GetModel().CoolWaterPHE = string.Format("{0:F1}", model.D_PHE2OutTemp);
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }
            else if (machinemode == ESSHeatpumpV600Model.eModeRunMode.WAWS)
            {
                // WAWS has its own order: AI1 to AI3 feed the heat-source water as PHE, in and
                // out, while AI6 to AI8 feed the load-source water as in, out and PHE. So the
                // plate-exchanger value sits on AI1 and AI8 here, not on AI6 as in OAWS.
                ani.GetModel().HeatSourceWaterPHE = string.Format("{0:F1}", model.D_AI1);
                ani.GetModel().HeatSourceWaterIN = string.Format("{0:F1}", model.D_AI2);
                ani.GetModel().HeatSourceWaterOUT = string.Format("{0:F1}", model.D_AI3);
                ani.GetModel().CompIN = string.Format("{0:F1}", model.D_AI4);
                ani.GetModel().CompOUT = string.Format("{0:F1}", model.D_AI5);
                ani.GetModel().LoadSourceWaterIN = string.Format("{0:F1}", model.D_AI6);
                ani.GetModel().LoadSourceWaterOUT = string.Format("{0:F1}", model.D_AI7);
                ani.GetModel().LoadSourceWaterPHE = string.Format("{0:F1}", model.D_AI8);
                // LP and HP are assigned in all three branches, and machinemode is always one of
                // the three, so both compressor pressures are shown in every mode.
                ani.GetModel().CompLP = string.Format("{0:F1}", model.D_LP);
                ani.GetModel().CompHP = string.Format("{0:F1}", model.D_HP);
            }

            // These properties are set in every mode, after the branch. The four-way output
            // becomes the literal text ON or OFF, not a resource string.
            ani.GetModel().FourWay = model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = string.Format("{0:F1}", model.D_SuperHeat);

            // RunComp follows the compressor output directly.
            ani.GetModel().RunComp = model.Output_Comp;
            // The coil runs when either fan output is on; for example Fan1 off with Fan2 on still
            // gives true.
            ani.GetModel().RunCoil = model.Output_Fan1 || model.Output_Fan2;

            // The page model gets the same mode value, so the page and the animation follow one
            // reading of index 241 per update.
            model.AnalogNameChangeMode(machinemode);

            // Called once, after every animation property for this update has been assigned.
            ani.GetModel().ModelDataUpdate();

            #region remain delay time
            //250 아웃리커버리 남은딜레이(초)
            //251 리스타팅딜레이 남은딜레이(초)
            //252 펌프 정지 딜레이 남은딜레이(초)
            //256 4way 딜레이 남은딜레이(초)
            //257 제상전 딜레이 남은딜레이(초)
            //258 제상후 딜레이 남은딜레이(초)
            //259 난방소요 남은딜레이(초)
            //260 냉방소수 남은딜레이(초)
            //261 냉방 & 난방소요 남은딜레이(초)
            //262 제상소요 남은딜레이(초)
            //263 풍량1 소요남은딜레이(초)
            //264 풍량2 소요남은딜레이(초)
            //265 압축기1 소요남은딜레이(초)
            //266 압축기2 소요남은딜레이(초)
            //267 히트펌프펌프 제어딜레이(초)
            //268 히트펌프펌프 정지딜레이(초)

            ushort data1 = CalAddress.mGetConverterAddrToUInt16(data, 250);
            // Each remaining delay is an unsigned 16-bit word read from the buffer by register
            // address and shown as whole seconds followed by the localised unit. For example, a
            // raw 45 at address 250 shows as 45 and then the "sec" text. Unlike the temperature
            // parameters, no scaling is applied.
            string strResult = string.Format("{0}{1}", data1, Res2Str("sec"));

            UpdateTextBlock(txtOutageRecoveryRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 251);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtRestartingDelayRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, strResult);

            // Addresses 253 to 255 are not read, so the next value after 252 comes from 256.
            data1 = CalAddress.mGetConverterAddrToUInt16(data, 256);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txt4WayChangeRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 257);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtDelayBeforeDefrostRemainTime,strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 258);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtDelayAfterDefrostRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 259);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtHeatOnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 260);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtCoolOnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 261);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtCoolHeatOnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 262);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtDefrostOnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 263);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtFan1OnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 264);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtFan2OnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 265);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtComp1OnRemainTime, strResult);

            data1 = CalAddress.mGetConverterAddrToUInt16(data, 266);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtComp2OnRemainTime, strResult);

            // The last two words, 267 and 268, go to the heat-tank control and stop text blocks in
            // the same whole-second format.
            data1 = CalAddress.mGetConverterAddrToUInt16(data, 267);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankControlOnRemainTime, strResult);
            
            data1 = CalAddress.mGetConverterAddrToUInt16(data, 268);
            strResult = string.Format("{0}{1}", data1, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankStopOnRemainTime, strResult);

            #endregion
            
            #region schedule
            // Word 451 holds the schedule use flag in bit 0.
            data1 = CalAddress.mGetConverterAddrToUInt16(data, 451);

            // The bit is shown inverted: a set bit 0 gives unused and a clear bit gives used, so a
            // raw 0x0001 shows unused and 0x0000 shows used. The same text goes both to the
            // schedule window model and to the page text block.
            strResult = string.Empty;
            if ((data1 & 0x01) > 0) strResult = Res2Str("unused");
            else strResult = Res2Str("used");

            WndScheduleESSV100model.UseSchedule = strResult;
            UpdateTextBlock(txtSetupScheduleUse, strResult);

            // Word 460 holds the number of active schedule steps. Each StepNUse flag is true once
            // the count reaches N, so a count of 3 enables steps 1 to 3 and disables 4 and 5. A
            // count of 0 disables all five, and any value above 5 enables all five.
            data1 = CalAddress.mGetConverterAddrToUInt16(data, 460);
            WndScheduleESSV100model.SetStep = string.Format("{0}{1}", data1, Res2Str("count"));
            WndScheduleESSV100model.Step1Use = data1 >= 0x01;
            WndScheduleESSV100model.Step2Use = data1 >= 0x02;
            WndScheduleESSV100model.Step3Use = data1 >= 0x03;
            WndScheduleESSV100model.Step4Use = data1 >= 0x04;
            WndScheduleESSV100model.Step5Use = data1 >= 0x05;

            // Start times sit at the odd words 461, 463, 465, 467 and 469, one per step. The hour
            // comes from the high-byte converter and the minute from the low-byte converter, so a
            // word with high byte 8 and low byte 30 shows as 8, the hour text, 30 and the minute
            // text, with no zero padding.
            WndScheduleESSV100model.SetRunTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 461), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 461), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 463), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 463), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 465), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 465), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 467), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 467), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 469), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 469), Res2Str("minute"));

            // End times use the even words 462 to 470 in the same format, so step N spans words
            // 459+2N and 460+2N. btnSetupScheduleStartTime_Click and btnSetupScheduleEndTime_Click
            // write to these same addresses.
            WndScheduleESSV100model.SetEndTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 462), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 462), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 464), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 464), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 466), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 466), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 468), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 468), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 470), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 470), Res2Str("minute"));

            // Called once, after every schedule field of this update has been set.
            WndScheduleESSV100model.UIUpdate();
            #endregion

        }
        /// <summary>
        /// Toggles forced defrost, bit 4 (mask 0x10) of word 297, after a Yes/No question whose
        /// wording follows the current bit. The starting word comes from recent_data as last
        /// received, not from a new read, and all other bits of it are written back unchanged.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This handler and imgPower_MouseUp are the only ones that check for a missing
            // controller before indexing recent_data; on a missing controller they show an error
            // and write nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort addr = 297;

            // Register addresses map to recent_data indexes by subtracting 200, so address 297
            // reads index 97. The same offset is used by every handler that reads a current value.
            ushort individual = (ushort)controller.recent_data[addr - 200];
            byte mask = 0x10;
            bool isOn = (individual & mask) > 0;

            MessageBoxResult msgDlgResult;

            // A set bit asks whether to stop defrost, and a clear bit asks whether to start it.
            if (isOn)
                msgDlgResult = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                msgDlgResult = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No cancels; any other result goes on to the write.
            if (msgDlgResult == MessageBoxResult.No)
                return;

            // The state is flipped first and then the word is rebuilt from it.
            isOn = !isOn;
            // mask is promoted to int before ~ is applied, so 0xFF00 | ~mask still has every bit
            // set except bit 4, and the AND clears only that bit. Example: individual 0x0011 (run
            // and defrost set) with isOn true gives isOn false and value 0x0001, so the run bit
            // survives.
            ushort value = (ushort)(individual & (0xFF00 | (~mask)));
            if (isOn) value |= mask;
            // Prints the word as it was before the change.
            Console.WriteLine(individual);

            // The message is built from the new state, so turning defrost on reads as the defrost
            // text, a colon and the run text.
            string strMsg = string.Format("{0} : {1}", Res2Str("defrost"), (isOn ? Res2Str("run") : Res2Str("stop")));

            // The write goes to address 297 with DefProtocol.DO as the protocol argument and 1 or
            // 0 for the new state. On failure, the text shown comes from DisplayErrMsg of the
            // XProtocolManager singleton.
            if (SetValueForController(addr, value, strMsg, (byte)DefProtocol.DO, isOn ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else MessageBox.Show(XProtocol.XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Toggles the run bit, bit 0 (mask 0x01) of the same word 297 that holds forced defrost,
        /// after a Yes/No question worded from the current state. Example: recent_data[97] = 0x0010
        /// means stopped with defrost set, and confirming start writes 0x0011.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort addr = 297;

            ushort individual = (ushort)controller.recent_data[addr - 200];
            byte mask = 0x01;
            bool isOn = (individual & mask) > 0;

            MessageBoxResult msgDlgResult;

            if (isOn)
                msgDlgResult = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                msgDlgResult = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (msgDlgResult == MessageBoxResult.No)
                return;

            // The new state is the opposite of the bit just read.
            isOn = !isOn;
            // Only the run bit changes; the other bits of word 297, such as forced defrost, are
            // kept.
            ushort value = (ushort)(individual & ~mask);
            if (isOn) value |= mask;

            // As with defrost, the message reflects the state being written, not the one read.
            string strMsg = string.Format("{0} : {1}", Res2Str("operation"), (isOn ? Res2Str("run") : Res2Str("stop")));

            // The last argument is 1 for run and 0 for stop, and the address is again 297.
            if (SetValueForController(addr, value, strMsg, (byte)1, isOn ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else MessageBox.Show(XProtocol.XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);

        }


        #region UI Setup Parameters BTN Event
        /// <summary>
        /// Operating-mode list for word 302, with the current value read from index 102. The hybrid
        /// entry (2) is offered only while index 241 is 1, the A-HB (OAWB) machine mode, so in the
        /// other modes the list has two entries.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cold_water"));
            items.Add(1, Res2Str("hot_water"));
            if (controller.recent_data[241] == 1)
                items.Add(2, Res2Str("hybrid"));

            SetupControllerListValue(sender, controller.recent_data[102], 302, true, items);

        }
        /// <summary>
        /// The heating setpoint at word 303 is capped by the heating maximum: index 110 is word
        /// 310, which btnSetupHeatingMax_Click writes in tenths. Example: a raw 550 there gives the
        /// range 1.0~55.0 and an upper bound of 55.0. The new setpoint is also stored with
        /// multiplier 10.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            int setval = controller.recent_data[110];
            string range = Range2Str(string.Format("1.0~{0:F1}", (double)setval * 0.1), "℃");
            SetupControllerValue(sender, "℃", 303, 10, range, 1, (double)setval * 0.1);
        }
        /// <summary>
        /// Mirror image for cooling: the cooling minimum (word 312, index 112) becomes the lower
        /// bound of the cooling setpoint at word 304, with 150.0 as the ceiling. Example: a raw 70
        /// gives 7.0~150.0.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int setval = controller.recent_data[112];
            string range = Range2Str(string.Format("{0:F1}~150.0", (double)setval * 0.1),"℃");
            SetupControllerValue(sender, "℃", 304, 10, range, (double)setval * 0.1, 150);
        }
        /// <summary>
        /// The _SingleMatchedValue calls share one shape: one raw value (here 0) stands for unused,
        /// and the last argument tells whether the register holds it now. The range covers only
        /// real values, here 1 to 250 seconds for word 306, whose current raw value sits at index
        /// 106.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec"), 306, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        /// <summary>
        /// Same pattern for word 307 (index 107), but the label and current value come from the
        /// clicked control, not from a resource key and a model property.
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        /// <summary>
        /// Restart delay at word 308, 1 to 250 seconds, with a raw 0 at index 108 shown as unused.
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), model.Param_RestartDelay, Res2Str("sec"), 308, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }
        /// <summary>
        /// Four-way switching delay at word 309, checked for the unused value at index 109.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay, Res2Str("sec"), 309, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }
        /// <summary>
        /// The heating maximum at word 310 has no unused value and is entered with multiplier 10,
        /// the same tenths that btnSetupHeatingTemper_Click reads back as its upper bound.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 310, 10, strRange,1,150);
        }
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 311, 10, strRange, 1, 30);
        }
        /// <summary>
        /// The cooling minimum at word 312 is the lower bound that btnSetupCoolingTemper_Click
        /// builds its range from.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 312, 10, strRange, 1, 150);
        }
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 313, 10, strRange, 1, 30);
        }
        /// <summary>
        /// Pump run mode at word 314 has three list entries, 0 to 2, and the current value is read
        /// from index 114.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("always2"));
            items.Add(2, Res2Str("run"));
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, items);
        }

        /// <summary>
        /// Word 315 takes 0.1 to 150.0 in tenths, with a raw 0 as unused. The smallest real entry,
        /// 0.1, is raw 1, so no settable value collides with the unused value.
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃", 315, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }
        /// <summary>
        /// Word 316 takes 1.0 to 30.0 in tenths and has no unused choice.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃", 316, 10, strRange, 1, 30);
        }
        /// <summary>
        /// Same layout as the pair at 315 and 316, moved to words 317 and 318, with the unused
        /// check at index 117.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃", 317, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", 318, 10, strRange, 1, 30);
        }

        #region 냉방동작 동작옵션
        /// <summary>
        /// The four operation blocks each use eleven consecutive words in the same order: output,
        /// fan and compressor start delays, the three stop delays, then HPS, HPC, LPS and the HPC
        /// and LPS deviations. Cooling uses words 402 to 412, heating 391 to 401, combined cooling
        /// and heating 413 to 423, and defrosting 424 to 434.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Output, Res2Str("sec"), 402, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        /// <summary>
        /// Stop delays go through ParameterSetupControllerValue, so their dialogs offer no unused
        /// choice, while the start delays treat a raw 0 as unused.
        /// </summary>
        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_Output_Stop, Res2Str("sec"), 405, 1, strRange, 1, 250);
        }

        /// <summary>
        /// Compressor start delay is the third word of the block (404), checked at index 204.
        /// </summary>
        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Comp, Res2Str("sec"), 404, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_Comp_Stop, Res2Str("sec"), 407, 1, strRange, 1, 250);
        }

        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Cooling_Fan, Res2Str("sec"), 403, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_Fan_Stop, Res2Str("sec"), 406, 1, strRange, 1, 250);
        }

        /// <summary>
        /// Pressures are entered in tenths of a bar with a raw -11 as unused. -11 / 10 is -1.1 bar,
        /// one step below the -1.0 floor, so no value inside the range maps to it. This check reads
        /// index 208, which is word 408.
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
        /// HPC deviation at word 411 takes 1.0 to 30.0 bar in tenths, with no unused choice.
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
        /// LPS deviation at word 412 starts at 0.1 bar, not 1.0 like the HPC deviation.
        /// </summary>
        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(strName, model.OP_Cooling_LPS_Dev, "bar", 412, 10, "0.1~30.0bar", 0.1, 30);
        }
        #endregion

        #region 난방동작 동작옵션
        /// <summary>
        /// Heating block, words 391 to 401. Most of these handlers pass sender, so their label and
        /// current value come from the clicked control.
        /// </summary>
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 391, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            // Output stop delay, word 394, with no unused choice.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 394, 1, strRange, 1, 250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 393, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 396, 1, strRange, 1, 250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 392, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 395, 1, strRange, 1, 250);
        }

        /// <summary>
        /// Heating HPS at word 397 uses the same -11 unused value, checked at index 197.
        /// </summary>
        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 397, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        /// <summary>
        /// Only the HPC entry of the heating block uses a resource label and a model property
        /// instead of sender.
        /// </summary>
        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPC", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Heating_HPC, "bar", 398, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }
        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // Heating HPC deviation at word 400 takes 0.1 to 30.0 bar.
            ParameterSetupControllerValue(sender, "bar", 400, 10, "0.1~30.0bar", 0.1, 30);
        }
        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 399, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 401, 10, "0.1~30.0bar", 0.1, 30);
        }
        #endregion

        #region 냉난방동작 동작옵션
        /// <summary>
        /// Combined cooling and heating block, words 413 to 423, in the same order as the other
        /// blocks; the unused checks read indexes 213 to 221.
        /// </summary>
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 413, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 416, 1, strRange, 1, 250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 415, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 418, 1, strRange, 1, 250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 414, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 417, 1, strRange, 1, 250);
        }

        /// <summary>
        /// Pressure entries 419 to 421 use the -11 unused value; the deviations at 422 and 423 have
        /// no unused choice.
        /// </summary>
        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 419, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 420, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }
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
            ParameterSetupControllerValue(sender, "bar", 423, 10, "0.1~30.0bar", 0.1, 30);
        }

        #endregion

        #region 제상동작 동작옵션
        /// <summary>
        /// Defrosting block, words 424 to 434. Labels combine the defrosting text with the item
        /// text, and current values come from the OP_Defrost model properties.
        /// </summary>
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Output, Res2Str("sec"), 424, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Defrost_OutputStop, Res2Str("sec"), 427, 1, strRange, 1, 250);
        }
        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Comp, Res2Str("sec"), 426, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Defrost_Comp_Stop, Res2Str("sec"), 429, 1, strRange, 1, 250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(strName, model.OP_Defrost_Fan, Res2Str("sec"), 425, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            string strName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(strName, model.OP_Defrost_Fan_Stop, Res2Str("sec"), 428, 1, strRange, 1, 250);
        }

        /// <summary>
        /// Defrost pressure limits at words 430 to 432 use the -11 unused value, checked at indexes
        /// 230 to 232.
        /// </summary>
        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string strName = string.Format("{0} HPS", Res2Str("defrosting"));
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
            ParameterSetupControllerValue(strName, model.OP_Defrost_LPS_Dev, "bar", 434, 10, "0.1~30.0bar", 0.1, 30);
        }
        #endregion

        #region 난방제어 온도 동작옵션
        /// <summary>
        /// The heat control and stop delays at words 452 and 453 allow up to 600 seconds, wider
        /// than the 250 of the other delays, and keep a raw 0 as unused (indexes 252 and 253).
        /// </summary>
        private void btnSetupHeatControlDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~600", Res2Str("sec"));
            string strName = Res2Str("heat_control_delay");
            SetupControllerValue_SingleMatchedValue(strName, model.Delay_HeatPumpControl, Res2Str("sec"), 452, 1, strRange, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[252] == 0);
        }

        private void btnSetupHeatStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~600", Res2Str("sec"));
            string strName = Res2Str("heat_stop_delay");
            SetupControllerValue_SingleMatchedValue(strName, model.Delay_HeatPumpStop, Res2Str("sec"), 453, 1, strRange, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[253] == 0);
        }
        #endregion

        #region 단자동작 동작옵션
        /// <summary>
        /// Word 351 (index 151) holds one contact type per bit. Each handler reads its bit and
        /// passes the inverse to SetupBitControl with the labels N.C and N.O. Example:
        /// recent_data[151] = 0x0009 has the pump and compressor bits set, so this call gets false
        /// and the Fan1 call gets true.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 1;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("pump"), addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 2;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("fan1"), addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 4;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("fan2"), addr, mask, !isSelected, "N.C", "N.O", true);
        }

        /// <summary>
        /// The first compressor uses mask 8, bit 3; the second compressor is at mask 512, bit 9.
        /// </summary>
        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 8;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("comp"), addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 16;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl("WFS1", addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 32;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl("WFS2", addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 64;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl("NPR", addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 128;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("defrost"), addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 256;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl("OCS", addr, mask, !isSelected, "N.C", "N.O", true);
        }

        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 512;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl("COMP2", addr, mask, !isSelected, "N.C", "N.O", true);
        }

        /// <summary>
        /// Remote uses mask 2048, bit 11; no handler here works on bit 10 (1024).
        /// </summary>
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 2048;
            bool isSelected = (controller.recent_data[addr - 200] & mask) > 0;

            SetupBitControl(Res2Str("remote"), addr, mask, !isSelected, "N.C", "N.O", true);
        }
        #endregion

        #region 동작 후 정지동작
        /// <summary>
        /// Post-run stop times sit at words 353 to 362, plus 364 for remote. Each takes 1 to 250
        /// seconds with a raw 0 as unused, and each check reads its word's index, here 153.
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump, Res2Str("sec"), 353, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1, Res2Str("sec"), 354, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2, Res2Str("sec"), 355, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp") , model.IS_Comp, Res2Str("sec"), 356, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            // The WFS, NPR and OCS entries use fixed labels instead of resource strings.
            SetupControllerValue_SingleMatchedValue("WFS1" , model.IS_WFS1, Res2Str("sec"), 357, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2" , model.IS_WFS2, Res2Str("sec"), 358, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("NPR" , model.IS_NPR, Res2Str("sec"), 359, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost") , model.IS_Def, Res2Str("sec"), 360, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("OCS" , model.IS_OCS, Res2Str("sec"), 361, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), model.IS_Comp2, Res2Str("sec"), 362, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
        }

        /// <summary>
        /// Remote sits at word 364, checked at index 164; no handler here uses word 363.
        /// </summary>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote, Res2Str("sec"), 364, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }
        #endregion

        #region 알람 설정동작 알람옵션
        /// <summary>
        /// Alarm thresholds at words 371 to 374 take 0.1 to 150.0 in tenths, with a raw 0 as
        /// unused. The order is cooling low at 371, heating high at 372, heating low at 373 and
        /// cooling high at 374.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp, "℃", 372, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp, "℃", 371, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp, "℃", 373, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp, "℃", 374, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        /// <summary>
        /// Unstable-defrost and unstable-LP counts at words 375 and 376 are whole counts from 1 to
        /// 30 with multiplier 1, and 0 means unused.
        /// </summary>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 375, 1, strRange, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 376, 1, strRange, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// Outdoor-air inhale temperature difference at word 377 takes 0.1 to 30.0 in tenths.
        /// </summary>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue( Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff, "℃", 377, 10, strRange, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃", 378, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// Freeze protection at word 438 reaches down to -50.0, so 0 can't serve as unused. A raw
        /// -501 (-50.1, one step below the floor) is used instead, checked at index 238.
        /// </summary>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-50.0~10.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), model.AS_Freeze, "℃", 438, 10, strRange, -50, 10, true, -501, Res2Str("unused"), controller.recent_data[238] == -501);
        }
        #endregion

        /// <summary>
        /// Defrost condition temperatures: outdoor air at word 322 and compressor-in at 439, both
        /// 0.1 to 30.0 in tenths with a raw 0 as unused.
        /// </summary>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃", 322, 10, strRange, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }
        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 439, 10, strRange, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[239] == 0);
        }
        /// <summary>
        /// Suspend time at word 321 and the defrost maximum at 324 are whole minutes from 1 to 30.
        /// </summary>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"), 321, 1, strRange, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax,Res2Str("minute"), 324, 1, strRange, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }
        /// <summary>
        /// Coil-in finish at word 325 spans -40.0 to 80.0, so its unused value is a raw -401
        /// (-40.1). The label is the fixed text "Coil In".
        /// </summary>
        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-40.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue("Coil In", model.DC_CoilInFinish, "℃", 325, 10, strRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[125] == -401);
        }
        /// <summary>
        /// End pressure at word 440 follows the bar pattern, with -11 as unused and the check at
        /// index 240.
        /// </summary>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-1.0~50.0","bar");
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), model.DC_HPFinish, "bar", 440, 10, strRange, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[240] == -11);
        }

        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool isSelected = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(name, address, mask, !isSelected, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Sensor-use bits: AI1 to AI8 map to bits 0 to 7 of word 334 (masks 0x01 to 0x80). The
            // same mask fills both mask arguments of SettingBitValue.
            SettingBitValue(sender, 334, (ushort)0x01, (ushort)0x01, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x02, (ushort)0x02, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x04, (ushort)0x04, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x08, (ushort)0x08, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI5_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x10, (ushort)0x10, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI6_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x20, (ushort)0x20, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI7_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x40, (ushort)0x40, Res2Str("used"), Res2Str("unused"));
        }
        private void btnUSE_AI8_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 334, (ushort)0x80, (ushort)0x80, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorSetupUseMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            // The three extra sensors, MC8NT1 to MC8NT3, use bits 0 to 2 of word 435.
            SettingBitValue(sender, 435, (ushort)0x01, (ushort)0x01, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSensorSetupUseMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, (ushort)0x02, (ushort)0x02, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSensorSetupUseMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 435, (ushort)0x04, (ushort)0x04, Res2Str("used"), Res2Str("unused"));
        }

        private void btnCal_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for AI1 to AI8 sit at words 335 to 342 and take -30.0 to 30.0 in
            // tenths, so the stored raw value spans -300 to 300.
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
            // MC8NT1 to MC8NT3 offsets follow at words 343 to 345 with the same range.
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

        /// <summary>
        /// Resets both the page model and the animation model; the next UpdateUI call fills them
        /// again from a buffer.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani.GetModel().Init();
        }


        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            // Word 319 takes 0.1 to 150.0 in tenths with a raw 0 as unused; word 320 holds its
            // deviation without an unused choice.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 319, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 320, 10, strRange, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            // Hot-water proportional output: temperature at word 326 (raw 0 unused) and deviation
            // at 327. Minimum and maximum output at 328 and 329 are whole percent, 0 to 100, with
            // multiplier 1.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 326, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnAO_Hot_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 327, 10, strRange, 1, 30);
        }

        private void btnAO_Hot_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100","%");
            ParameterSetupControllerValue(sender, "%", 328, 1, strRange, 0, 100);
        }

        private void btnAO_Hot_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 329, 1, strRange, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            // Cold-water proportional output uses words 330 to 333 in the same order as the
            // hot-water group.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 330, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        private void btnAO_Cold_Water_Temp_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 331, 10, strRange, 1, 30);
        }

        private void btnAO_Cold_Water_Out_Prop_Min_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 332, 1, strRange, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 333, 1, strRange, 0, 100);
        }

        /// <summary>
        /// Writes word 441, which UpdateUI reads at index 241 to pick the animation layout and
        /// btnSetupOPMode_Click uses to decide on the hybrid entry. Both follow the new choice once
        /// recent_data[241] holds it.
        /// </summary>
        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, items);
        }

        /// <summary>
        /// Remote mode at word 442 is a two-entry list, 0 for unused and 1 for used.
        /// </summary>
        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[242], 442, true, items);
        }

        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-1.0~50.0", "bar");
            // Hot-water fan control pressure at word 443 uses the -11 unused value. The deviation,
            // minimum and maximum follow at 444 to 446, and the cold-water fan group repeats this
            // layout at 447 to 450.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 443, 10, strRange, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[243] == -11);
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0","bar");
            ParameterSetupControllerValue(sender, "℃", 444, 10, strRange, 1, 30);
        }
        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 445, 1, strRange, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 446, 1, strRange, 0, 100);
        }

        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", 447, 10, strRange, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[247] == -11);
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "℃", 448, 10, strRange, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 449, 1, strRange, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 450, 1, strRange, 0, 100);
        }
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            // Heat-source water temperatures at words 456 (heating) and 458 (cooling) use a raw 0
            // as unused. Their deviations at 457 and 459 go through SetupControllerValue with 0.1
            // to 30.0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 456, 10, strRange, 0.1, 150, true , 0, Res2Str("unused"), controller.recent_data[256] == 0);
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 457, 10, strRange, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 458, 10, strRange, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[258] == 0);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 459, 10, strRange, 0.1, 30);
        }

        private void btnSetupScheduleESSV100_Click(object sender, RoutedEventArgs e)
        {
            // Opens the dialog only when none is open. ShowDialog blocks until the dialog closes,
            // and afterwards the field is cleared so the next click builds a new window around the
            // same WndScheduleESSV100model. The two handlers are attached before ShowDialog
            // because the call does not return while the dialog is open.
            if (WndScheduleESSV100 == null)
            {
                WndScheduleESSV100 = new SetupWndForScheduleESSV100(WndScheduleESSV100model);
                WndScheduleESSV100.Owner = XProtocolManager.Instance().Owner;

                WndScheduleESSV100.SetBtnHandler += new SetupWndForScheduleESSV100.SetBtnClickDelegate(btnInSchedule);
                WndScheduleESSV100.SetBtnArrayHandler += new SetupWndForScheduleESSV100.SetBtnClickArrayDelegate(btnInScheduleArray);
                WndScheduleESSV100.ShowDialog();
                WndScheduleESSV100 = null;

            }
        }

        private void btnInSchedule(Object sender, SetupWndForScheduleESSV100.eBtnType type)
        {
            // Routes the single buttons: Finish does nothing here, Use toggles the schedule-use
            // bit and Step edits the step count. Any other type is ignored.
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

        private void btnInScheduleArray(Object sender, SetupWndForScheduleESSV100.eBtnType type, int arrayindex)
        {
            // Routes the per-step buttons along with their step index, handled for 1 to 5. Temp
            // and Humi have no action on this page.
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

        private void btnSetupScheduleUse_Click(Object sender)
        {
            // Bit 0 of word 451. UpdateUI shows this bit inverted, with a set bit displayed as
            // unused.
            ushort address = 451;
            ushort mask = 0x01;

            SettingBitValueESS(sender, address, mask, mask, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupScheduleStartTime_Click(Object sender, int step)
        {
            //0~24 해당 운전 구간
            int address = 461;
            // The start word of step N is 461 + 2 × (N − 1), so step 3 writes 465 and step 5
            // writes 469. The current hours and minutes come from the page model, and a step
            // outside 1 to 5 does nothing.
            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")), model.step1_StartHours, model.step1_StartMin,  (ushort)(address));
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")), model.step2_StartHours, model.step2_StartMin,  (ushort)(address + 2));
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")), model.step3_StartHours, model.step3_StartMin,  (ushort)(address + 4));
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")), model.step4_StartHours, model.step4_StartMin,  (ushort)(address + 6));
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), model.step5_StartHours, model.step5_StartMin,  (ushort)(address + 8));
        }

        private void btnSetupScheduleEndTime_Click(Object sender, int step)
        {
            //0~24 해당 운전 구간
            int address = 462;

            // End words sit between the start words at 462 + 2 × (N − 1), so step 2 writes 464.
            // Any other step value is ignored in the same way.
            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step1_2")), model.step1_EndHours, model.step1_EndMin, (ushort)(address));
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step2_2")), model.step2_EndHours, model.step2_EndMin, (ushort)(address + 2));
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step3_2")), model.step3_EndHours, model.step3_EndMin, (ushort)(address + 4));
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step4_2")), model.step4_EndHours, model.step4_EndMin, (ushort)(address + 6));
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step5_2")), model.step5_EndHours, model.step5_EndMin, (ushort)(address + 8));
        }

        private void btnSetupScheduleStep_Click(Object sender)
        {
            // The step count at word 460 takes 1 to 5, and UpdateUI turns it into the five
            // StepNUse flags. Its range text comes from GetRange with a multiplier of 1.
            ushort address = 460;

            string unit = Res2Str("step_2");
            string strRange = GetRange(1, 5, 1, unit);

            ParameterSetupControllerValue(sender, unit, address, 1, strRange, 1, 5);
        }

        private string GetRange(int min, int max, double mul, string unit)
        {
            string result = string.Empty;

            // With mul equal to 1 the bounds print as they are, so (1, 5, 1, unit) gives the range
            // label, then 1 ~ 5 and the unit. Any other mul divides both bounds and prints one
            // decimal, so (-300, 300, 10, "℃") gives -30.0 ~ 30.0℃. A mul of 0 divides doubles by
            // zero and prints infinity text instead of throwing.
            if (mul == 1)
            {
                result = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else
            {
                result = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / mul, (double)max / mul, unit);
            }

            return result;
        }


    }
}
