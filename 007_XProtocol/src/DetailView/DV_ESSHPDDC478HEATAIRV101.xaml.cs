/*
 * Runs the detail screen for one heat-pump controller. Each UpdateUI call takes a raw register
 * block and feeds it to the XAML-bound model. It then picks one of three run modes from
 * recent_data[241] and copies the results into the animation model, the countdown text blocks and
 * the schedule dialog's model. The many click handlers each open a setup dialog through base-class
 * helpers, passing a write address, a scale multiplier, a range label, limits and, for optional
 * settings, the raw value that stands for "unused". The current value for write address N is read
 * from controller.recent_data[N - 200], as the bit handlers compute outright. The schedule dialog
 * is built on demand around a model that UpdateUI keeps filled, and its buttons route back to
 * setters here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478HEATAIRV101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478HEATAIRV101 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource named "model" in Init, so the bindings and this code share
        /// one instance; it stays null until Init runs, which both constructors do after
        /// InitializeComponent.
        /// </summary>
        private DetailView.Models.DV_ESSHPDDC478HEATAIRV100Model model;

        /// <summary>
        /// Holds the schedule dialog only while it is open: btnSetupScheduleESSV100_Click sets it,
        /// blocks in ShowDialog, then sets it back to null.
        /// </summary>
        public SetupWindows.SetupWndForScheduleESSV100 WndScheduleESSV100 = null;
        /// <summary>
        /// Outlives the dialog. UpdateUI refreshes it on every call whether or not a dialog is
        /// open, and each new dialog is built around this same instance, so it opens already filled
        /// with the latest schedule values.
        /// </summary>
        public SetupWindows.Models.SetupWndForScheduleESSV100Model WndScheduleESSV100model =
            new SetupWindows.Models.SetupWndForScheduleESSV100Model();

        /// <summary>
        /// Becomes true after the first UpdateUI call made with NORMAL authority, so the tab hiding
        /// runs once per view; nothing in this class sets it back to false.
        /// </summary>
        private bool bCheckUserAuth = false;

        /// <summary>
        /// Leaves controller unset, so Init skips copying a controller name into the model.
        /// </summary>
        public DV_ESSHPDDC478HEATAIRV101()
        {
            InitializeComponent();

            Init();
        }

        public DV_ESSHPDDC478HEATAIRV101(Common.Controller ctrl)
        {
            // InitializeComponent must run before Init, because Init looks up the "model" resource
            // that the XAML creates.
            InitializeComponent();
            // Assigned before Init so that Init can copy the controller's name into the model.
            controller = ctrl;

            Init();
        }


        private void Init()
        {
            // The as-cast gives null when the resource is missing or of another type; every later
            // use of model relies on this lookup succeeding.
            model = this.Resources["model"] as DetailView.Models.DV_ESSHPDDC478HEATAIRV100Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }
               
        /// <summary>
        /// Called with each received register block. Order matters here. The model is updated first
        /// because every animation value below reads from it. The run mode is chosen before the
        /// labels are filled because each mode maps the eight analog inputs to different labels.
        /// ModelDataUpdate runs only after all animation fields are assigned.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must come first: every D_ field and Output_ flag read below comes from this update.
            model.Update(data);

            // Runs only on the first call, and only for a NORMAL user: every tab except the first
            // in tabControl.Items is hidden, while users with higher authority keep all tabs.
            if(!bCheckUserAuth && OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                // nSkip starts true so the first tab is passed over once; each later tab goes to
                // ShowControl with false.
                bool nSkip = true;
                foreach(TabItem item in tabControl.Items)
                {
                    if (nSkip) nSkip = false;
                    else ShowControl(item, false);
                }

                bCheckUserAuth = true;
            }

            Facilities.ESSHeatpumpV600Model.eModeRunMode mode;
            // The mode is read from the last polled copy in controller.recent_data, not from the
            // data argument. Any value other than 0 or 1 falls to W-HC, so both 2 and 7 give W-HC.
            // The same index is the read side of address 441, which btndefrost_Mode_Click and
            // btnEnvironment_Mode_Click write.
            if (controller.recent_data[241] == 0)                           // A-HC
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_A_HC;
            else if (controller.recent_data[241] == 1)                      // A-HB
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_A_HB;
            else                                                            // W-HC
                mode = Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_W_HC;

            // The mode goes to the animation model before its fields are filled below.
            ani.GetModel().SetModel(mode);

            
            // In A-HC the eight analog inputs fill outdoor-air, coil, compressor and water labels.
            // Each value is formatted with one decimal, so 7.26 shows as "7.3".
            if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_A_HC)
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
            else if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_A_HB)
            {
                // A-HB also reads AI6 to AI8, but into the heating-water labels. It fills three
                // cooling-water labels from their own model fields. The other two modes never
                // assign those three fields, so they keep whatever value they last held.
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
            else if (mode == Facilities.ESSHeatpumpV600Model.eModeRunMode.Mode_W_HC)
            {
                // W-HC puts AI1 to AI3 on the heat-source water labels with PHE first. AI6 to AI8
                // go to the load-side labels in the order IN, OUT, then PHE last, whereas A-HC
                // puts PHE first.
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

            // These four fields are set in every mode; the four-way valve state goes out as the
            // literal text "ON" or "OFF".
            ani.GetModel().FourWay = model.Output_4ways ? "ON" : "OFF";
            ani.GetModel().Superheat = string.Format("{0:F1}", model.D_SuperHeat);
            ani.GetModel().RunComp = model.Output_Comp;
            // The coil counts as running when either fan output is on.
            ani.GetModel().RunCoil = (model.Output_Fan1 || model.Output_Fan2);

            // Called on every update, so after the controller changes mode, the analog labels
            // switch on the next call.
            model.AnalogNameChangeMode(mode);
            // Keep this after all the animation field assignments above.
            ani.GetModel().ModelDataUpdate();


            // The remaining-time counters are read by address from the data argument, not from
            // recent_data. Each is an unsigned 16-bit value with the localized seconds suffix, so
            // a raw 45 shows as "45" followed by that suffix. Addresses 253 to 255, 261 and 270
            // are not read in this block.
            ushort dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            string outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtOutageRecoveryRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtRestartingDelayRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txt4WayChangeRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtDelayBeforeDefrostRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtDelayAfterDefrostRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtHeatOnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtCoolOnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtDefrostOnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtFan1OnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtFan2OnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtComp1OnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtComp2OnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankControlOnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtHeatTankStopOnRemainTime, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Address 269 is the one counter in this block shown in minutes rather than seconds.
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("minute"));
            UpdateTextBlock(txtremaintimecycletodefrost, outputvalue);

            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            outputvalue = string.Format("{0}{1}", dValue, Res2Str("sec"));
            UpdateTextBlock(txtpurgeremaintime, outputvalue);

            
            ushort dAddr;
            string strvalue = string.Empty;
            dAddr = Util.CalAddress.mGetConverterAddrToUInt16(data, 451);
            // Bit 0 set means the schedule is off. A word of 0x0001 or 0x0003 shows "unused";
            // 0x0000 or 0x0002 shows "used". btnSetupScheduleUse_Click edits this same bit.
            if ((dAddr & 0x01) > 0)
                strvalue = Res2Str("unused");
            else
                strvalue = Res2Str("used");
            // The same text goes to the dialog model and to the text block on this view.
            WndScheduleESSV100model.UseSchedule = strvalue;
            UpdateTextBlock(txtSetupScheduleUse, strvalue);

            // Address 460 holds the number of schedule steps. Each StepNUse flag is true once the
            // count reaches N. A count of 3 enables steps 1 to 3, 0 enables none, and any value of
            // 5 or more enables all five.
            dValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 460);
            WndScheduleESSV100model.SetStep = string.Format("{0}{1}", dValue, Res2Str("count"));
            WndScheduleESSV100model.Step1Use = dValue >= 1;
            WndScheduleESSV100model.Step2Use = dValue >= 2;
            WndScheduleESSV100model.Step3Use = dValue >= 3;
            WndScheduleESSV100model.Step4Use = dValue >= 4;
            WndScheduleESSV100model.Step5Use = dValue >= 5;

            // Start times sit at the odd addresses 461 to 469, one per step, with the high byte
            // printed before "hour" and the low byte before "minute". A word of 0x0E1E would read
            // 14, hour, 30, minute. btnSetupScheduleStartTime_Click writes the same addresses.
            WndScheduleESSV100model.SetRunTime01 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data,461), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 461), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime02 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 463), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 463), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime03 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 465), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 465), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime04 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 467), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 467), Res2Str("minute"));
            WndScheduleESSV100model.SetRunTime05 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 469), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 469), Res2Str("minute"));

            // End times sit at the even address just after each start time, 462 to 470, split into
            // bytes the same way; btnSetupScheduleEndTime_Click writes them.
            WndScheduleESSV100model.SetEndTime01 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 462), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 462), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime02 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 464), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 464), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime03 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 466), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 466), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime04 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 468), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 468), Res2Str("minute"));
            WndScheduleESSV100model.SetEndTime05 = string.Format("{0}{1}{2}{3}", Util.CalAddress.mGetConverterAddrToHighByte(data, 470), Res2Str("hour"), Util.CalAddress.mGetConverterAddrToLowByte(data, 470), Res2Str("minute"));

            // Called once, after every schedule field above has been set.
            WndScheduleESSV100model.UIUpdate();
        }

        /// <summary>
        /// Flips the defrost request, bit 4 (mask 16), in the command word at address 297, whose
        /// current value is read from recent_data[97]. The prompt offers to stop when the bit is
        /// set and to start when it is clear.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shows an error and stops when no controller is attached, before recent_data is
            // touched.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort addr = 297;
            ushort data = (ushort)controller.recent_data[97];
            byte proc = 16;

            // A stored word of 0x0013 has bit 4 set, so defrost counts as running and the stop
            // question is asked.
            bool bStart = (data & proc) > 0;
            MessageBoxResult result;
            if (bStart)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Declining leaves the controller untouched; confirming flips bStart to the requested
            // new state.
            if (result == MessageBoxResult.No) return;
            bStart = !bStart;

            // Since ~proc already covers the high byte, the mask 0xff00 | ~16 keeps every bit
            // except bit 4. A running 0x0013 becomes 0x0003 after the user confirms stop. An idle
            // 0x0003 becomes 0x0013 after the user confirms start. The power bit and all other
            // bits are written back as last read.
            ushort value = (ushort)(data & (0xff00 | ~proc));
            if (bStart)
                value |= (ushort)proc;
            Console.WriteLine(data);

            string msg = string.Format("{0} : {1}", Res2Str("defrost"), bStart ? Res2Str("run") : Res2Str("stop"));
            // The message text and the final two arguments describe the change to
            // SetValueForController. A false result shows the text from XProtocolManager's
            // DisplayErrMsg.
            if (SetValueForController(addr, value, msg, 2, bStart ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same pattern as the defrost toggle, on the same word at address 297, but for the run bit
        /// 0 (mask 1).
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort addr = 297;
            ushort data = (ushort)controller.recent_data[97];
            byte proc = 1;

            // A stored 0x0010 has bit 0 clear, so the machine counts as stopped and the start
            // question is asked.
            bool bStart = (data & proc) > 0;
            MessageBoxResult result;
            if (bStart)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No) return;
            bStart = !bStart;

            // Clears only bit 0, then sets it again if starting. So 0x0010 becomes 0x0011 after
            // the user confirms start, and the defrost bit survives.
            ushort value = (ushort)(data & ~proc);
            if (bStart)
                value |= (ushort)proc;

            string msg = string.Format("{0} : {1}", Res2Str("operation"), bStart ? Res2Str("run") : Res2Str("stop"));
            if (SetValueForController(addr, value, msg, 1, bStart ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Options 0 and 1 are always offered. Option 2 is offered only when recent_data[241] is 1,
        /// the value UpdateUI treats as A-HB.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cold_water"));
            items.Add(1, Res2Str("hot_water"));
            if (controller.recent_data[241] == 1)
                items.Add(2, Res2Str("hybrid"));

            // Preselects the current value from recent_data[102], the read side of address 302.
            SetupControllerListValue(sender, controller.recent_data[102], 302, true, items);
        }

        /// <summary>
        /// Seven purge states, numbered 0 to 6, are written to address 270, with recent_data[70]
        /// preselected.
        /// </summary>
        private void btnSetupPurgeState_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("ready"));
            items.Add(1, Res2Str("wait"));
            items.Add(2, Res2Str("delay_before_execution"));
            items.Add(3, Res2Str("under_equal_pressure"));
            items.Add(4, Res2Str("rest"));
            items.Add(5, Res2Str("purging"));
            items.Add(6, Res2Str("delay_after_close"));
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, items);
        }

        /// <summary>
        /// The upper limit follows the stored heating maximum in recent_data[110], which
        /// btnSetupHeatingMax_Click writes through address 310 in tenths. A stored 550 gives the
        /// label 1.0~55.0 ℃ and an upper bound of 55.0.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            int maxValue = controller.recent_data[110];
            string range = Range2Str(string.Format("1.0~{0:F1}", maxValue * 0.1), "℃");
            // Multiplier 10 pairs with the tenths reading above; the lower bound is fixed at 1.
            SetupControllerValue(sender, "℃", 303, 10, range, 1, maxValue * 0.1);
        }

        /// <summary>
        /// The reverse of the heating set point: the lower limit tracks recent_data[112], written
        /// by btnSetupCoolingMin_Click at address 312. A stored 70 gives 7.0~150.0 ℃, and the upper
        /// limit stays at 150.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            int minValue = controller.recent_data[112];
            string range = Range2Str(string.Format("{0:F1}~150.0", minValue * 0.1), "℃");
            SetupControllerValue(sender, "℃", 304, 10, range, minValue * 0.1, 150);
        }

        /// <summary>
        /// An optional delay: 1 to 250 seconds, or raw 0 labelled "unused", which lies outside that
        /// range. The last argument marks the setting as currently unused when recent_data[106],
        /// the read side of 306, is 0. This overload takes a title and the model's current value
        /// instead of the sender.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec"), 306, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // This overload takes the sender in place of a title and current value; otherwise it
            // matches the outage-recovery call, with address 307 read back from recent_data[107].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Address 308 is read back from recent_data[108]; raw 0 means unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), model.Param_RestartDelay, Res2Str("sec"), 308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // Address 309 is read back from recent_data[109], with the same 1~250 s range and raw
            // 0 for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay, Res2Str("sec"), 309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }
        
        private void btnSetupCchDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // The title is a literal string, not a resource key, so Res2Str does not translate it.
            // Address 320 is read back from recent_data[120].
            SetupControllerValue_SingleMatchedValue("균압전자변지연", model.Param_CCHDev, Res2Str("sec"), 320, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        /// <summary>
        /// The parameter setters take no "unused" value. This one writes 1.0~150.0 ℃ in tenths to
        /// address 310, and btnSetupHeatingTemper_Click reads it back as the upper bound of the
        /// heating set point.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 310, 10, range, 1, 150);

        }

        /// <summary>
        /// The heating deviation at 311 allows 1.0~30.0 ℃ in tenths.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 311, 10, range, 1, 30);
        }

        /// <summary>
        /// Written to 312; btnSetupCoolingTemper_Click reads it back as the lower bound of the
        /// cooling set point.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 312, 10, range, 1, 150);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 313, 10, range, 1, 30);
        }

        /// <summary>
        /// Three pump modes, numbered 0 to 2, are written to address 314 with recent_data[114]
        /// preselected; 0 is the "unused" entry.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("always2"));
            items.Add(2, Res2Str("run"));
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, items);
        }

        /// <summary>
        /// Accepts 0.1~150.0 ℃ in tenths at address 315, with raw 0 for unused, read back from
        /// recent_data[115].
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃", 315, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// The matching deviation at 316 is a plain parameter from 1.0 to 30.0 ℃ with no unused
        /// value.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃", 316, 10, range, 1, 30);
        }

        /// <summary>
        /// Uses the same pattern as INJ, at address 317 (read back from recent_data[117]); its
        /// deviation follows at 318.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃", 317, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", 318, 10, range, 1, 30);
        }

        /// <summary>
        /// The allowed range is 110 to 150 in the setter, the range the label reads. The unused
        /// value is still 0.
        /// </summary>
        private void btnSetupINJ2Temp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("110.0~150.0", "℃");
            // Read back from recent_data[271], which still follows the address-minus-200 rule.
            SetupControllerValue_SingleMatchedValue(Res2Str("inj2_temp"), model.Param_INJ2Temp, "℃", 471, 10, range, 110, 150, true, 0, Res2Str("unused"), controller.recent_data[271] == 0);
        }

        private void btnSetupINJ2Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "℃");
            // The INJ2 deviation sits at 472, right after its temperature at 471.
            ParameterSetupControllerValue(Res2Str("inj2_dev"), model.Param_INJ2Dev, "℃", 472, 10, range, 1, 30);
        }

        /// <summary>
        /// Cooling-run titles are built from two resource strings. The start delays at 402 to 404
        /// accept raw 0 as unused. The stop delays at 405 to 407 are plain 1~250 s parameters.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Output, Res2Str("sec"), 402, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            // A stop delay has no "unused" value, unlike its start-delay counterpart at 402.
            ParameterSetupControllerValue(title, model.OP_Cooling_Output_Stop, Res2Str("sec"), 405, 1, range, 1, 250);
        }

        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            // The compressor start delay is at 404, while the fan start delay below is at 403, so
            // the addresses do not follow the button order.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Comp, Res2Str("sec"), 404, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(title, model.OP_Cooling_Comp_Stop, Res2Str("sec"), 407, 1, range, 1, 250);
        }

        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_Fan, Res2Str("sec"), 403, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(title, model.OP_Cooling_Fan_Stop, Res2Str("sec"), 406, 1, range, 1, 250);
        }

        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("cooling_run"));
            // Pressure settings use raw -11 as their "unused" value instead of 0, since 0 is a
            // valid point within -1.0~50.0 bar. The range label is a fixed string rather than one
            // built by Range2Str.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_HPS, "bar", 408, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("cooling_run"));
            // Address 409 is read back from recent_data[209], with the same -11 marker.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_HPC, "bar", 409, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            // Deviations have no unused value. This cooling HPC deviation at 411 starts at 1.0
            // bar, while the heating HPC deviation at 400 starts at 0.1.
            ParameterSetupControllerValue(title, model.OP_Cooling_HPC_Dev, "bar", 411, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("cooling_run"));
            // LPS is at 410 here, after HPC at 409, and its deviation at 412 accepts 0.1~30.0 bar.
            SetupControllerValue_SingleMatchedValue(title, model.OP_Cooling_LPS, "bar", 410, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(title, model.OP_Cooling_LPS_Dev, "bar", 412, 10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// Heating-run settings fill 391 to 401 in the same layout as cooling's 402 to 412: output,
        /// fan and compressor start delays at +0 to +2, the matching stop delays at +3 to +5, then
        /// HPS, HPC, LPS and the two deviations.
        /// </summary>
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 391, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // The output stop delay is at 394, three addresses after its start delay at 391, as in
            // every run block.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 394, 1, range, 1, 250);
        }

        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 393, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 396, 1, range, 1, 250);
        }

        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 392, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 395, 1, range, 1, 250);
        }

        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            // The heating HPS at 397 uses the -11 marker, read back from recent_data[197].
            SetupControllerValue_SingleMatchedValue(sender, "bar", 397, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Heating_HPC, "bar", 398, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The heating HPC deviation at 400 starts at 0.1 bar, unlike the cooling, CH and
            // defrost HPC deviations, which start at 1.0.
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

        /// <summary>
        /// The CH block fills 413 to 423 in the same eleven-address layout, with start delays at
        /// 413 to 415 accepting raw 0 as unused.
        /// </summary>
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 413, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 416, 1, range, 1, 250);
        }

        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 415, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 418, 1, range, 1, 250);
        }

        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 414, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 417, 1, range, 1, 250);
        }

        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            // Pressure limits 419 to 421 use the -11 marker, each read back at its address minus
            // 200.
            SetupControllerValue_SingleMatchedValue(sender, "bar", 419, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "bar", 420, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The CH HPC deviation at 422 starts at 1.0 bar and the LPS deviation at 423 starts at
            // 0.1.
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

        /// <summary>
        /// The defrost block fills 424 to 434 in the same layout as the other run blocks.
        /// </summary>
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 424, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            // Defrost titles combine the "defrosting" resource with the setting's name, as the
            // cooling handlers do.
            ParameterSetupControllerValue(title, model.OP_Defrost_Output_Stop, Res2Str("sec"), 427, 1, range, 1, 250);
        }

        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_Comp, Res2Str("sec"), 426, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(title, model.OP_Defrost_Comp_Stop, Res2Str("sec"), 429, 1, range, 1, 250);
        }

        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_Fan, Res2Str("sec"), 425, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(title, model.OP_Defrost_Fan_Stop, Res2Str("sec"), 428, 1, range, 1, 250);
        }

        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPS", Res2Str("defrosting"));
            // The defrost HPS at 430 and HPC at 431 use the -11 marker; their read sides are
            // recent_data[230] and [231].
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_HPS, "bar", 430, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} HPC", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_HPC, "bar", 431, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            // The defrost HPC deviation at 433 starts at 1.0 bar; the LPS deviation at 434 starts
            // at 0.1.
            ParameterSetupControllerValue(title, model.OP_Defrost_HPC_Dev, "bar", 433, 10, "1.0~30.0bar", 1, 30);
        }

        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} LPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(title, model.OP_Defrost_LPS, "bar", 432, 10, "-1.0~50.0bar", -1, 50, true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }

        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string title = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(title, model.OP_Defrost_LPS_Dev, "bar", 434, 10, "0.1~30.0bar", 0.1, 30);
        }

        /// <summary>
        /// Three defrost start conditions, numbered 0 to 2, are written to address 454, with
        /// recent_data[254] preselected.
        /// </summary>
        private void btnSetupDefrost_Run_Condition2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("temper"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));
            SetupControllerListValue(sender, controller.recent_data[254], 454, true, items);
        }

        private void btnDefrostruncycle_Click(object sender, RoutedEventArgs e)
        {
            // The defrost cycle at 455 ranges from 1 to 24 in the "time" unit, with no unused
            // value.
            SetupControllerValue (sender, Res2Str("time"), 455, 1,  Range2Str("1~24", Res2Str("time")), 1, 24);
        }

        /// <summary>
        /// Each contact-type handler edits one bit of the word at address 351, read from
        /// recent_data[addr - 200], which is recent_data[151]. The bit's current state is passed
        /// negated, with "N.C" and "N.O" as the labels. Pump is bit 0, and the later handlers step
        /// through the masks 0x0002 to 0x0200, then 0x0800 for remote.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0001;
            // A stored word of 0x0005 makes ncno true for pump (0x0001) and fan2 (0x0004) and
            // false for fan1 (0x0002).
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("pump"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0002;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("fan1"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0004;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("fan2"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0008;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("comp"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0010;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl("WFS1", addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0020;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl("WFS2", addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0040;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl("NPR", addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0080;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("defrost"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0100;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl("OCS", addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int comp = 0x0200;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl("COMP2", addr, comp, !ncno, "N.C", "N.O", true);
        }

        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            // Remote uses mask 0x0800; no handler in this view uses 0x0400.
            int comp = 0x0800;
            bool ncno = (controller.recent_data[addr-200] & comp) > 0;
            SetupBitControl(Res2Str("remote"), addr, comp, !ncno, "N.C", "N.O", true);
        }

        /// <summary>
        /// Input delays at 353 to 364 follow the contact bit order, so bit index n maps to address
        /// 353 + n; remote's bit 11 gives 364. Each accepts 1~250 s, or raw 0 for unused, read back
        /// at the address minus 200, so 353 reads recent_data[153].
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump, Res2Str("sec"), 353, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1, Res2Str("sec"), 354, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2, Res2Str("sec"), 355, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), model.IS_Comp, Res2Str("sec"), 356, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS1", model.IS_WFS1, Res2Str("sec"), 357, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2", model.IS_WFS2, Res2Str("sec"), 358, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("NPR", model.IS_NPR, Res2Str("sec"), 359, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), model.IS_Def, Res2Str("sec"), 360, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("OCS", model.IS_OCS, Res2Str("sec"), 361, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), model.IS_Comp2, Res2Str("sec"), 362, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
        }

        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            // Address 364 is read back from recent_data[164]; 363 has no handler here, just as bit
            // 10 has none.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote, Res2Str("sec"), 364, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        private void btnSetupEquipmentnumber_Click(object sender, RoutedEventArgs e)
        {
            // The equipment number at 305 ranges from 1 to 99 in the "times" unit, with raw 0 for
            // unused, read back from recent_data[105].
            SetupControllerValue_SingleMatchedValue(Res2Str("equipment_number"), model.IS_Equipmentnumber, Res2Str("times"), 305, 1,
                Range2Str("1~99", Res2Str("times")), 1, 99, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// Alarm temperature limits at 371 to 374 accept 0.1~150.0 ℃ in tenths, with raw 0 for
        /// unused. The cooling-outlet low limit is at 371, before the heating high limit at 372.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp, "℃", 372, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp, "℃", 371, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp, "℃", 373, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp, "℃", 374, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            // These are count-based alarms: 1 to 30 at 375, and at 376 below, with raw 0 for
            // unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 375, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 376, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The outdoor-air/inhale difference at 377 allows 0.1~30.0 ℃; the discharge limit at
            // 378 below allows up to 150.0.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff, "℃", 377, 10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃", 378, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-50.0~10.0", "℃");
            // Freeze protection spans -50.0~10.0 ℃, where 0 is a real setting, so its unused value
            // is raw -501, read back from recent_data[238].
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), model.AS_Freeze, "℃", 438, 10, range, -50, 10, true, -501, Res2Str("unused"), controller.recent_data[238] == -501);
        }

        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            // The defrost entry conditions at 322 and 439 accept 0.1~30.0 ℃ in tenths, with raw 0
            // for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃", 322, 10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 439, 10, range, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[239] == 0);
        }

        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            // The standby at 321 and the maximum duration at 324 are counted in minutes, from 1 to
            // 30.
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"), 321, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax, Res2Str("minute"), 324, 1, range, 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            // The coil-in finish temperature at 325 spans -40.0~80.0 ℃, so raw -401 marks it
            // unused.
            SetupControllerValue_SingleMatchedValue("Coil In", model.DC_CoilInFinish, "℃", 325, 10, range, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[125] == -401);
        }

        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            // The high-pressure finish at 440 uses the same -1.0~50.0 bar range and -11 marker as
            // the run-block pressure limits.
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), model.DC_HPFinish, "bar", 440, 10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[240] == -11);
        }

        /// <summary>
        /// Tests mask against recent_data[address - 200] and opens the bit dialog with the negated
        /// state, using "used" and "unused" as labels. For address 334 with mask 0x0004, it tests
        /// recent_data[134] &amp; 4.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool usenouse = (controller.recent_data[address - 200] & mask) > 0;
            SetupBitControl(name, address, mask, !usenouse, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Sensor-use flags: AI1 to AI8 are bits 0 to 7 of address 334, and each handler passes
            // its mask as both the bit and the value.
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
            // The three MC8NT sensors use bits 0 to 2 of a separate word at address 435.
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
            string range = Range2Str("-30.0~30.0", "℃");
            // Calibration offsets for AI1 to AI8 sit at 335 to 342, each -30.0~30.0 ℃ in tenths
            // with no unused value, so a negative offset is a normal setting.
            ParameterSetupControllerValue(sender, "℃", 335, 10, range, -30, 30);
        }

        private void btnCal_AI2_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 336, 10, range, -30, 30);
        }

        private void btnCal_AI3_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 337, 10, range, -30, 30);
        }

        private void btnCal_AI4_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 338, 10, range, -30, 30);
        }

        private void btnCal_AI5_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 339, 10, range, -30, 30);
        }

        private void btnCal_AI6_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 340, 10, range, -30, 30);
        }

        private void btnCal_AI7_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 341, 10, range, -30, 30);
        }

        private void btnCal_AI8_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 342, 10, range, -30, 30);
        }

        private void btnSensorSetupCalMC8NT1_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            // MC8NT1 to 3 calibrations continue the run at 343 to 345, with the same range.
            ParameterSetupControllerValue(sender, "℃", 343, 10, range, -30, 30);
        }

        private void btnSensorSetupCalMC8NT2_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 344, 10, range, -30, 30);
        }

        private void btnSensorSetupCalMC8NT3_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-30.0~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃", 345, 10, range, -30, 30);
        }

        /// <summary>
        /// Resets the view model and the animation model. The schedule dialog's model and the
        /// tab-hiding flag are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani.GetModel().Init();
        }

        private void btnSetupCCHHTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            // The CCHH temperature at 319 accepts 0.1~150.0 ℃, with raw 0 for unused, read back
            // from recent_data[119].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 319, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// Analog-output settings for hot water: the proportional point at 326 (with raw 0 for
        /// unused), the deviation at 327, and the minimum and maximum output at 328 and 329.
        /// </summary>
        private void btnAO_Hot_Water_Out_Prop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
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
            // Percentages use multiplier 1, so the raw value is the percent itself: 0 to 100.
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
            // The cold-water analog output repeats the hot-water layout four addresses later, at
            // 330 to 333.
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
            ParameterSetupControllerValue(sender, "%", 332, 1, range, 0, 100);
        }

        private void btnAO_Cold_Water_Out_Prop_Max_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 333, 1, range, 0, 100);
        }

        /// <summary>
        /// This handler and btnEnvironment_Mode_Click write the same three run modes to address
        /// 441, with recent_data[241] preselected. UpdateUI picks its animation mode from that
        /// index, and btnSetupOPMode_Click offers the hybrid option only for value 1.
        /// </summary>
        private void btndefrost_Mode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, items);


        }

        private void btnEnvironment_Mode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "A-HC");
            items.Add(1, "A-HB");
            items.Add(2, "W-HC");
            SetupControllerListValue(sender, controller.recent_data[241], 441, true, items);
        }

        /// <summary>
        /// Remote mode is a use flag, 0 or 1, at address 442, read back from recent_data[242].
        /// </summary>
        private void btnRemote_Mode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[242], 442, true, items);
        }

        /// <summary>
        /// Hot-water fan control: the pressure point at 443 (-1.0~50.0 bar, raw -11 for unused),
        /// the deviation at 444, and the minimum and maximum fan output at 445 and 446 in percent.
        /// </summary>
        private void btnHotWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", 443, 10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[243] == -11);
        }

        private void btnHotWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
           string  range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "℃", 444, 10, range, 1, 30);
        }

        private void btnHotWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 445, 1, range, 0, 100);
        }

        private void btnHotWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 446, 1, range, 0, 100);
        }

        /// <summary>
        /// Cold-water fan control repeats that layout four addresses later, at 447 to 450.
        /// </summary>
        private void btnColdWater_FanControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", 447, 10, range, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[247] == -11);
        }

        private void btnColdWater_FanPressure_Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "℃", 448, 10, range, 1, 30);
        }

        private void btnColdWater_FanMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 449, 1, range, 0, 100);
        }

        private void btnColdWater_FanMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%", 450, 1, range, 0, 100);
        }

        /// <summary>
        /// The heat-source water temperatures are at 456 (heating) and 458 (cooling), each with raw
        /// 0 for unused. Their deviations, at 457 and 459, are plain 0.1~30.0 ℃ values.
        /// </summary>
        private void btnHeatSourceHeatWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 456, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[256] == 0);
        }

        private void btnHeatSourceHeatWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 457, 10, range, 0.1, 30);
        }

        private void btnHeatSourceColdWater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 458, 10, range, 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[258] == 0);
        }

        private void btnHeatSourceColdWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", "℃");
            SetupControllerValue(sender, "℃", 459, 10, range, 0.1, 30);
        }
        

        /// <summary>
        /// Opens the schedule dialog modally around the shared WndScheduleESSV100model, with its
        /// owner taken from XProtocolManager.
        /// </summary>
        private void btnSetupScheduleESSV100_Click(object sender, RoutedEventArgs e)
        {
            // While a dialog is referenced, another click does nothing.
            if(WndScheduleESSV100 == null)
            {
                WndScheduleESSV100 = new SetupWindows.SetupWndForScheduleESSV100(WndScheduleESSV100model);
                WndScheduleESSV100.Owner = XProtocolManager.Instance().Owner;
                // The handlers subscribe to each new dialog; after this method clears the
                // reference, the next click builds a fresh dialog and subscribes again.
                WndScheduleESSV100.SetBtnHandler += BtnInSchedule;
                WndScheduleESSV100.SetBtnArrayHandler += BtnInScheduleArray;
                // Blocks until the dialog closes, so the line below runs only afterwards.
                WndScheduleESSV100.ShowDialog();

                WndScheduleESSV100 = null;
            }
        }

        /// <summary>
        /// Finish does nothing here; Use and Step route to the setters below, which receive the
        /// dialog's sender.
        /// </summary>
        private void BtnInSchedule(object sender, SetupWindows.SetupWndForScheduleESSV100.eBtnType type)
        {
            switch(type)
            {
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.Finish:
                    break;
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.Use:
                    btnSetupScheduleUse_Click(sender);
                    break;
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.Step:
                    btnSetupScheduleStep_Click(sender);
                    break;
            }
        }

        /// <summary>
        /// Temp and Humi are accepted but change nothing. arrayindex is the 1-based step number
        /// that the time setters check.
        /// </summary>
        private void BtnInScheduleArray(object sender, SetupWindows.SetupWndForScheduleESSV100.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.StartTime:
                    btnSetupScheduleStartTime_Click(sender, arrayindex);
                    break;
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.EndTime:
                    btnSetupScheduleEndTime_Click(sender, arrayindex);
                    break;
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.Temp:
                    break;
                case SetupWindows.SetupWndForScheduleESSV100.eBtnType.Humi:
                    break;
            }
        }

        /// <summary>
        /// Edits bit 0 of address 451; UpdateUI shows "unused" whenever this bit is set.
        /// </summary>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort addr = 451;
            ushort exp = 0x0001;
            SettingBitValueESS(sender, addr, exp, exp, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupScheduleStartTime_Click(object sender, int step)
        {
            int addr = 461; // Step 2: 463, Step 3: 465, Step 4: 467, 5: 469

            // Step N, from 1 to 5, writes to address 461 + 2 × (N − 1), so step 4 writes 467. Any
            // other step number does nothing. The dialog starts from the model's stored hour and
            // minute for that step, and UpdateUI reads the word back as the hour in the high byte
            // and the minute in the low byte.
            if(step == 1)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")), model.step1_StartHours, model.step1_StartMin, (ushort)addr);
            }
            else if (step == 2)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")), model.step2_StartHours, model.step2_StartMin, (ushort)(addr +2));
            }
            else if (step == 3)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")), model.step3_StartHours, model.step3_StartMin, (ushort)(addr+4));
            }
            else if (step == 4)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")), model.step4_StartHours, model.step4_StartMin, (ushort)(addr +6));
            }
            else if (step == 5)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), model.step5_StartHours, model.step5_StartMin, (ushort)(addr+8));
            }
        }

        private void btnSetupScheduleEndTime_Click(object sender, int step)
        {
            int addr = 462; // Step 2: 464, Step 3: 466, Step 4: 468, 5: 470

            // End times use the even address after each start, 462 + 2 × (N − 1), so step 5 writes
            // 470. Step numbers outside 1 to 5 do nothing.
            if (step == 1)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step1_2")), model.step1_EndHours, model.step1_EndMin, (ushort)addr);
            }
            else if (step == 2)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step2_2")), model.step2_EndHours, model.step2_EndMin, (ushort)(addr + 2));
            }
            else if (step == 3)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step3_2")), model.step3_EndHours, model.step3_EndMin, (ushort)(addr + 4));
            }
            else if (step == 4)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step4_2")), model.step4_EndHours, model.step4_EndMin, (ushort)(addr + 6));
            }
            else if (step == 5)
            {
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_finish_time") + " " + Res2Str("step5_2")), model.step5_EndHours, model.step5_EndMin, (ushort)(addr + 8));
            }
        }

        /// <summary>
        /// The step count at 460 accepts 1 to 5 with multiplier 1. UpdateUI then enables the first
        /// that many step rows in the dialog model.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort addr = 460;
            string title = Res2Str("step_2");
            // The title is passed as GetRange's unit argument, so it follows the upper limit in
            // the label.
            string range = GetRange(1, 5, 1, title);
            ParameterSetupControllerValue(sender, title, addr, 1, range, 1, 5);
        }

        /// <summary>
        /// With mul equal to 1, the limits print as integers. Otherwise both are divided by mul and
        /// shown with one decimal: min 5, max 300 and mul 10 give "0.5 ~ 30.0" after the range
        /// prefix, followed by the unit. The division is floating-point because mul is a double.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string range = string.Empty;

            if (mul == 1)
                range = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                range = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, unit);

            return range;
        }

        /// <summary>
        /// The heat-pump control delay at 452 allows up to 600 s, unlike the 250 s run-block
        /// delays, with raw 0 for unused.
        /// </summary>
        private void btnSetupHeatControlDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~600", Res2Str("sec"));
            string title = Res2Str("heat_control_delay");
            SetupControllerValue_SingleMatchedValue(title, model.Delay_HeatPumpControl, Res2Str("sec"), 452, 1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[252] == 0);
        }

        /// <summary>
        /// The stop delay at 453 uses the same 1~600 s range, read back from recent_data[253].
        /// </summary>
        private void btnSetupHeatStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~600", Res2Str("sec"));
            string title = Res2Str("heat_stop_delay");
            SetupControllerValue_SingleMatchedValue(title, model.Delay_HeatPumpStop, Res2Str("sec"), 453, 1, range, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[253] == 0);
        }
    }
}
