/*
 * Shows and edits the settings of a controller that drives up to eight units. Incoming bytes go to
 * a model held in the XAML resources, and clicks on buttons and images become confirmed register
 * writes on the controller. Each handler names a register address and reads that register's last
 * value from controller.recent_data at index address minus 200, so register 359 is slot 159.
 * Per-unit registers follow fixed strides: one apart for set temperatures and cooling deviations,
 * ten apart for the defrost block. Registers 356 to 396 hold parameters shared by all units. Bit
 * settings go through SettingBitValue or SettingParameterBitValueOR, numeric settings through the
 * SetupControllerValue family, and forced defrost through DefrostControl.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	public partial class DV_UCDDC472CyvitixMultiControlV100 : BaseDetailView
    {
        /// <summary>
        /// Model looked up from the control's resources in Init. UpdateUI, InitializeUI and the
        /// handlers that read Individualcontrol or the DefrostStepStart arrays all go through it,
        /// so it must be set before any of them runs.
        /// </summary>
        DV_UCDDC472_Cyvitix_Multi_Control_V100Model model;
        /// <summary>
        /// Only builds the XAML tree. It does not call Init, so model stays unset when this
        /// constructor is used on its own.
        /// </summary>
        public DV_UCDDC472CyvitixMultiControlV100()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has loaded the
        /// resources before Init looks up the model.
        /// </summary>
        public DV_UCDDC472CyvitixMultiControlV100(Controller ctrl)
            : this()
        {
            // The controller field must be assigned before Init, because Init copies the
            // controller's Name into the model.
            controller = ctrl;
            Init();
        }
        private void Init()
        {
            // The resource under the key "model" must be a
            // DV_UCDDC472_Cyvitix_Multi_Control_V100Model; any other type, or a missing key,
            // leaves model null through the as cast.
            model = this.Resources["model"] as DV_UCDDC472_Cyvitix_Multi_Control_V100Model;
            // With no controller, the model keeps whatever ControllerName it already had.
            if (controller != null)
                model.ControllerName = controller.Name;
        }
        /// <summary>
        /// Hands the raw bytes straight to model.Update; this view keeps no copy of them, so
        /// anything shown comes from the model's bindings.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }
        /// <summary>
        /// Delegates to model.Init; this view holds no display state of its own to reset.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Confirms with the user and then writes value with the realmask bits ORed in to register
        /// address. mask only decides which question appears and which run/stop word goes into the
        /// log text. Example: value 0x0004, mask 0x0004 and realmask 0x0001 give bStart true, the
        /// stop question, and a written value of 0x0005. The base SetValueForController overload
        /// receives 2 and the bStart flag as 1 or 0.
        /// </summary>
        protected void SetupChangeDefrostValuecus(ushort address, ushort value, ushort mask, ushort realmask)
        {
            // NORMAL users get a notice and nothing is written; higher authorities continue.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // A nonzero masked value counts as started; with mask 0x0004 and value 0x0006 the AND
            // is 0x0004, so bStart is true.
            bool bStart = (value & mask) > 0;

            MessageBoxResult result;
            if (bStart) result = MessageBox.Show(Res2Str("defrost_stop_q"),
                   Res2Str("operation"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("defrost_start_q"),
                   Res2Str("operation"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);

            // Only an explicit No cancels; Yes continues to build and send the value.
            if (result == MessageBoxResult.No) return;

            ushort newValue;

            // The OR keeps every bit already in value and adds the realmask bits, so this path can
            // set bits but never clear one.
            newValue = (ushort)(value | realmask);

            Console.WriteLine(value);

            // The logged text pairs the defrost label with the run word when bStart is true, and
            // with the stop word otherwise.
            string setting = String.Format("{0} : {1}", Res2Str("defrost"), bStart ? Res2Str("run") : Res2Str("stop"));

            // A true result shows the applied notice; a false result shows the manager's
            // DisplayErrMsg under the error caption.
            if (SetValueForController(address, newValue, setting, 2, bStart ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Power image click: after checking for a controller, it hands register 256 and that
        /// register's last value to the base SetupChangePowerValue, together with the constants 2
        /// and 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the click ends with the
            // invalid-controller error.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // 256 - 200 = 56 is the recent_data slot for register 256; its value is cast to ushort
            // before the call.
            SetupChangePowerValue((ushort)256, (ushort)controller.recent_data[256 - 200], 2, 1);
        }
        /// <summary>
        /// Toggles one unit's bit in register 359. It reads the bit, asks whether to stop or start,
        /// and writes the register with only that bit changed. The parameter named controller hides
        /// the field of the same name, so the caller picks which controller is read and written. A
        /// successful write is also recorded with InsertControllingData under the controller's
        /// ConverterID and ID.
        /// </summary>
        private void PowerControl(Controller controller, ushort unitNum)
        {
            // Register 359 is also edited bit by bit by the btnUseComp handlers through
            // SettingParameterBitValueOR, so both paths work on the same word.
            ushort unitControlAddress = 359;

            // The controller is checked before authority here, so a missing controller is reported
            // even to NORMAL users.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                   Res2Str("error"),
                    MessageBoxButton.OK,
                   MessageBoxImage.Hand);
                return;
            }

            // NORMAL users stop here, after the controller check has passed.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Slot 159 holds the last value read for register 359.
            ushort nBit = (ushort)controller.recent_data[unitControlAddress - 200];
            // Bit unitNum selects the unit; unitNum 3 tests mask 0x08.
            bool bRun = (nBit & (1 << unitNum)) > 0;
            MessageBoxResult result;

            // A set bit means the unit runs, so the stop question is asked; a clear bit asks the
            // start question.
            if (bRun) result = MessageBox.Show(Res2Str("stop_run"),
                   Res2Str("operation"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("start_run"),
                   Res2Str("operation"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);

            // No leaves the register untouched.
            if (result == MessageBoxResult.No) return;

            // From here on, bRun holds the requested state, not the current one.
            bRun = !bRun;

            // Example: nBit 0x05 and unitNum 1. The bit is clear, bRun becomes true, and setValue
            // is 0x05 | 0x02 = 0x07.
            ushort setValue = (ushort)(nBit | (1 << unitNum));
            // Example: nBit 0x05 and unitNum 0. The bit is set, bRun becomes false, and the value
            // is 0x05 & ~0x01 = 0x04. Only this unit's bit changes; the other units keep the bits
            // from the last read.
            if (!bRun) setValue = (ushort)(nBit & (~(1 << unitNum)));

            // The log text names the requested state: run after a start, stop after a stop.
            string setting = String.Format("{0} : {1}", Res2Str("operation"), bRun ? Res2Str("run") : Res2Str("stop"));

            // The manager call receives the controller, register 359, the new word, the log text,
            // an empty string, the new run state as 1 or 0, and handler index 1.
            if (XProtocolManager.Instance().SetValueForController(controller,
                unitControlAddress, //modbus address
                setValue, //set value
                setting, //content
                "",
                bRun ? 1 : 0,
                1 /*int command_handler_index*/))
            {
                // The controlling record is written only after the set succeeds, keyed by
                // converter, controller and register 359.
                XProtocolManager.Instance().InsertControllingData(controller.ConverterID, controller.ID, unitControlAddress, setting);
                MessageBox.Show(Res2Str("applied"),
                     Res2Str("notify"),
                      MessageBoxButton.OK,
                     MessageBoxImage.Asterisk);
            }
            else
            {
                // On failure the manager's own error text is shown and nothing is recorded.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Handles the forced-defrost image for unit unitNum (0 to 7). The current defrost state is
        /// read from register 230, while the command goes to register 231. The written value sets
        /// the unit's bit on top of the last value read from 231. The toggled state chooses the
        /// question, the run/stop word in the log and the 1-or-0 argument. A successful write also
        /// stores a controlling record for register 231.
        /// </summary>
        private void DefrostControl(Controller controller, ushort unitNum)
        {
            // Registers 230 and 231 sit at recent_data slots 30 and 31.
            ushort defrostRunAddress = 230;
            ushort defrostControlAddress = 231;

            // A missing controller is reported before authority is checked, in the same order as
            // PowerControl.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                   Res2Str("error"),
                    MessageBoxButton.OK,
                   MessageBoxImage.Hand);
                return;
            }

            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Bit unitNum of register 230 decides whether the stop or the start question is shown.
            ushort nBit = (ushort)controller.recent_data[defrostRunAddress - 200];
            bool bRun = (nBit & (1 << unitNum)) > 0;
            MessageBoxResult result;

            // Both defrost questions use the notify caption, where PowerControl uses the operation
            // caption.
            if (bRun) result = MessageBox.Show(Res2Str("defrost_stop_q"),
                   Res2Str("notify"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("defrost_start_q"),
                   Res2Str("notify"),
                   MessageBoxButton.YesNo,
                   MessageBoxImage.Question);

            // No ends the click without any write.
            if (result == MessageBoxResult.No) return;

            // bRun now means the requested defrost state.
            bRun = !bRun;

            // The previous command word comes from register 231, not 230, so bits already set
            // there for other units are carried along.
            ushort nPrevBit = (ushort)controller.recent_data[defrostControlAddress - 200];

            // Example: nPrevBit 0x02 and unitNum 2 give setValue 0x06; if bit 2 is already set,
            // the word is sent unchanged.
            ushort setValue = (ushort)(nPrevBit | (1 << unitNum));

            string unitString;
            // unitNum 0 to 7 map to the labels unit1 to unit8. Any other number gives an empty
            // label, and the log text then starts with a space.
            if (unitNum == 0) unitString = Res2Str("unit1");
            else if (unitNum == 1) unitString = Res2Str("unit2");
            else if (unitNum == 2) unitString = Res2Str("unit3");
            else if (unitNum == 3) unitString = Res2Str("unit4");
            else if (unitNum == 4) unitString = Res2Str("unit5");
            else if (unitNum == 5) unitString = Res2Str("unit6");
            else if (unitNum == 6) unitString = Res2Str("unit7");
            else if (unitNum == 7) unitString = Res2Str("unit8");
            else unitString = "";

            // Example text: the unit3 label, the defrost label, a colon, then run or stop
            // according to the requested state.
            string setting = String.Format("{0} {1} : {2}", unitString, Res2Str("defrost"), bRun ? Res2Str("run") : Res2Str("stop"));

            // Handler index 2 is passed here, where PowerControl passes 1.
            if (XProtocolManager.Instance().SetValueForController(controller,
                defrostControlAddress, //modbus address
                setValue, //set value
                setting, //content
                "",
                bRun ? 1 : 0,
                2 /*int command_handler_index*/))
            {
                // The record is keyed by register 231, the register that was written, not by 230.
                XProtocolManager.Instance().InsertControllingData(controller.ConverterID, controller.ID, defrostControlAddress, setting);
                MessageBox.Show(Res2Str("applied"),
                     Res2Str("notify"),
                      MessageBoxButton.OK,
                     MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Unit 0 (label unit1) forced-defrost image: bit 0 (0x01) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_0MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(0);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_0MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 0. Clicks are ignored without a message unless the model
        /// reports individual control.
        /// </summary>
        private void btnIndividualSetTemp_0Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 0;
            // 259 + 0 = 259; the eight units use registers 259 to 266.
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            // With the F1 format the comment reads the range label, a colon, then -50.0~50.0 and
            // the degree sign.
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            // Factor 10.0 and the ±50.0 bounds go to the private SetupControllerValue, which puts
            // the unit1 label in front of the button caption.
            SetupControllerValue(Res2Str("unit1"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 0, under the same individual-control guard as the set
        /// temperature.
        /// </summary>
        private void btnIndividualCoolingDev_0Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 0;
            // 267 + 0 = 267; the deviation registers 267 to 274 follow straight after the set
            // temperatures.
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            // The F1 format shows the bounds as 0.1~10.0 with the degree sign.
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit1"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 0. No individual-control guard here, so it works in both
        /// modes.
        /// </summary>
        private void btnDefrostRunTime_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            // 283 + 0 * 10 = 283. Each unit's defrost block is ten registers wide, so unit 1 uses
            // 293.
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            // Without an F1 format the double bounds print as 1~60, followed by the minute label.
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            // Factor 1.0, against 10.0 for the temperature settings.
            SetupControllerValue(Res2Str("unit1"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost start delay for unit 0: 282 + 0 * 10 = 282, one register below the run time in
        /// the same block.
        /// </summary>
        private void btnDefrostStartDelay_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            // false lets the change go ahead while the controller runs. 0 is the single matched
            // value, labelled unused, and the last argument is true when slot 82 currently holds
            // 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("unit1"), sender, unit, address, 1.0, comment, lower, upper, 
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay after the compressor for unit 0: 284 + 0 = 284, the top register of the unit's
        /// block, with the same 1 to 250 second range and the same 0-as-unused handling.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit1"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// The step-use flags share one register per unit, 275 + unitnum * 10, here 275. Steps 1 to
        /// 6 sit on bits 0 to 5. bit and mask are equal, so only the chosen bit is cleared before
        /// it is set again or left clear.
        /// </summary>
        private void btnUseDefrostStep1_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step 2 of unit 0 toggles bit 1 (0x02) of register 275.
        /// </summary>
        private void btnUseDefrostStep2_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step 3 of unit 0 toggles bit 2 (0x04) of register 275.
        /// </summary>
        private void btnUseDefrostStep3_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step 4 of unit 0 toggles bit 3 (0x08) of register 275.
        /// </summary>
        private void btnUseDefrostStep4_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step 5 of unit 0 toggles bit 4 (0x10) of register 275.
        /// </summary>
        private void btnUseDefrostStep5_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step 6 of unit 0 toggles bit 5 (0x20) of register 275.
        /// </summary>
        private void btnUseDefrostStep6_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit1"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Step start times use one register per step, 276 to 281 for unit 0. The hour and minute
        /// offered come from index 0 to 5 of DefrostStepStartHour1 and DefrostStepStartMin1.
        /// </summary>
        private void btnDefrostStepStartTime1_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(276 + unitnum * 10);

            // The caption joins the unit label and the step label. The model's current hour and
            // minute go to the base 24-hour time setup together with register 276.
            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step1_2")), model.DefrostStepStartHour1[0], model.DefrostStepStartMin1[0], address);
        }
        /// <summary>
        /// Step 2 of unit 0: register 277, index 1 of the unit-1 arrays.
        /// </summary>
        private void btnDefrostStepStartTime2_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step2_2")), model.DefrostStepStartHour1[1], model.DefrostStepStartMin1[1], address);
        }
        /// <summary>
        /// Step 3 of unit 0: register 278, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step3_2")), model.DefrostStepStartHour1[2], model.DefrostStepStartMin1[2], address);
        }
        /// <summary>
        /// Step 4 of unit 0: register 279, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step4_2")), model.DefrostStepStartHour1[3], model.DefrostStepStartMin1[3], address);
        }
        /// <summary>
        /// Step 5 of unit 0: register 280, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step5_2")), model.DefrostStepStartHour1[4], model.DefrostStepStartMin1[4], address);
        }
        /// <summary>
        /// Step 6 of unit 0: register 281, index 5, the last time slot before the delay registers
        /// at 282.
        /// </summary>
        private void btnDefrostStepStartTime6_0Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 0;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("step6_2")), model.DefrostStepStartHour1[5], model.DefrostStepStartMin1[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 1 (label unit2): bit 1 (0x02) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_1MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(1);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_1MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 1: 259 + 1 = 260, with the individual-control guard.
        /// </summary>
        private void btnIndividualSetTemp_1Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 1;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit2"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 1: 267 + 1 = 268.
        /// </summary>
        private void btnIndividualCoolingDev_1Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 1;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit2"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 1: 283 + 1 * 10 = 293.
        /// </summary>
        private void btnDefrostRunTime_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit2"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 1: 282 + 10 = 292. The unused flag is read from slot 92 before the
        /// helper runs.
        /// </summary>
        private void btnDefrostStartDelay_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit2"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 1: 284 + 10 = 294, flag from slot 94.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit2"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 1 live in 275 + 10 = 285; step 1 is bit 0 (0x01).
        /// </summary>
        private void btnUseDefrostStep1_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step 2: bit 1 (0x02) of register 285.
        /// </summary>
        private void btnUseDefrostStep2_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step 3: bit 2 (0x04) of register 285.
        /// </summary>
        private void btnUseDefrostStep3_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step 4: bit 3 (0x08) of register 285.
        /// </summary>
        private void btnUseDefrostStep4_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step 5: bit 4 (0x10) of register 285.
        /// </summary>
        private void btnUseDefrostStep5_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step 6: bit 5 (0x20) of register 285.
        /// </summary>
        private void btnUseDefrostStep6_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit2"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 1 step times use registers 286 to 291 and the DefrostStepStartHour2 and Min2
        /// arrays; array numbers run one above unitnum.
        /// </summary>
        private void btnDefrostStepStartTime1_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step1_2")), model.DefrostStepStartHour2[0], model.DefrostStepStartMin2[0], address);
        }
        /// <summary>
        /// Unit 1 step 2 time: register 287, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step2_2")), model.DefrostStepStartHour2[1], model.DefrostStepStartMin2[1], address);
        }
        /// <summary>
        /// Unit 1 step 3 time: register 288, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step3_2")), model.DefrostStepStartHour2[2], model.DefrostStepStartMin2[2], address);
        }
        /// <summary>
        /// Unit 1 step 4 time: register 289, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step4_2")), model.DefrostStepStartHour2[3], model.DefrostStepStartMin2[3], address);
        }
        /// <summary>
        /// Unit 1 step 5 time: register 290, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step5_2")), model.DefrostStepStartHour2[4], model.DefrostStepStartMin2[4], address);
        }
        /// <summary>
        /// Unit 1 step 6 time: register 291, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_1Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 1;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("step6_2")), model.DefrostStepStartHour2[5], model.DefrostStepStartMin2[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 2 (label unit3): bit 2 (0x04) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_2MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(2);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_2MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 2: 259 + 2 = 261.
        /// </summary>
        private void btnIndividualSetTemp_2Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 2;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit3"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 2: 267 + 2 = 269.
        /// </summary>
        private void btnIndividualCoolingDev_2Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 2;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit3"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 2: 283 + 20 = 303.
        /// </summary>
        private void btnDefrostRunTime_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit3"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 2: 282 + 20 = 302, unused flag from slot 102.
        /// </summary>
        private void btnDefrostStartDelay_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit3"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 2: 284 + 20 = 304, flag from slot 104.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit3"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 2 sit in 275 + 20 = 295; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step 2: bit 1 (0x02) of 295.
        /// </summary>
        private void btnUseDefrostStep2_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step 3: bit 2 (0x04) of 295.
        /// </summary>
        private void btnUseDefrostStep3_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step 4: bit 3 (0x08) of 295; if 295 held 0x0B, the bit is set and 0x03 would be
        /// written.
        /// </summary>
        private void btnUseDefrostStep4_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step 5: bit 4 (0x10) of 295.
        /// </summary>
        private void btnUseDefrostStep5_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step 6: bit 5 (0x20) of 295.
        /// </summary>
        private void btnUseDefrostStep6_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit3"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 2 step times use registers 296 to 301 with the DefrostStepStartHour3 and Min3
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step1_2")), model.DefrostStepStartHour3[0], model.DefrostStepStartMin3[0], address);
        }
        /// <summary>
        /// Unit 2 step 2 time: register 297, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step2_2")), model.DefrostStepStartHour3[1], model.DefrostStepStartMin3[1], address);
        }
        /// <summary>
        /// Unit 2 step 3 time: register 298, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step3_2")), model.DefrostStepStartHour3[2], model.DefrostStepStartMin3[2], address);
        }
        /// <summary>
        /// Unit 2 step 4 time: register 299, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step4_2")), model.DefrostStepStartHour3[3], model.DefrostStepStartMin3[3], address);
        }
        /// <summary>
        /// Unit 2 step 5 time: register 300, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step5_2")), model.DefrostStepStartHour3[4], model.DefrostStepStartMin3[4], address);
        }
        /// <summary>
        /// Unit 2 step 6 time: register 301, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_2Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 2;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("step6_2")), model.DefrostStepStartHour3[5], model.DefrostStepStartMin3[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 3 (label unit4): bit 3 (0x08) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_3MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(3);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_3MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 3: 259 + 3 = 262.
        /// </summary>
        private void btnIndividualSetTemp_3Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 3;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit4"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 3: 267 + 3 = 270.
        /// </summary>
        private void btnIndividualCoolingDev_3Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 3;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit4"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 3: 283 + 30 = 313.
        /// </summary>
        private void btnDefrostRunTime_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit4"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 3: 282 + 30 = 312, unused flag from slot 112.
        /// </summary>
        private void btnDefrostStartDelay_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit4"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 3: 284 + 30 = 314, flag from slot 114.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit4"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 3 sit in 275 + 30 = 305; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step 2: bit 1 (0x02) of 305.
        /// </summary>
        private void btnUseDefrostStep2_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step 3: bit 2 (0x04) of 305.
        /// </summary>
        private void btnUseDefrostStep3_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step 4: bit 3 (0x08) of 305.
        /// </summary>
        private void btnUseDefrostStep4_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step 5: bit 4 (0x10) of 305.
        /// </summary>
        private void btnUseDefrostStep5_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step 6: bit 5 (0x20) of 305.
        /// </summary>
        private void btnUseDefrostStep6_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit4"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 3 step times use registers 306 to 311 with the DefrostStepStartHour4 and Min4
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step1_2")), model.DefrostStepStartHour4[0], model.DefrostStepStartMin4[0], address);
        }
        /// <summary>
        /// Unit 3 step 2 time: register 307, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step2_2")), model.DefrostStepStartHour4[1], model.DefrostStepStartMin4[1], address);
        }
        /// <summary>
        /// Unit 3 step 3 time: register 308, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step3_2")), model.DefrostStepStartHour4[2], model.DefrostStepStartMin4[2], address);
        }
        /// <summary>
        /// Unit 3 step 4 time: register 309, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step4_2")), model.DefrostStepStartHour4[3], model.DefrostStepStartMin4[3], address);
        }
        /// <summary>
        /// Unit 3 step 5 time: register 310, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step5_2")), model.DefrostStepStartHour4[4], model.DefrostStepStartMin4[4], address);
        }
        /// <summary>
        /// Unit 3 step 6 time: register 311, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_3Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 3;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit4"), Res2Str("step6_2")), model.DefrostStepStartHour4[5], model.DefrostStepStartMin4[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 4 (label unit5): bit 4 (0x10) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_4MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(4);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_4MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 4: 259 + 4 = 263.
        /// </summary>
        private void btnIndividualSetTemp_4Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 4;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit5"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 4: 267 + 4 = 271.
        /// </summary>
        private void btnIndividualCoolingDev_4Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 4;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit5"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 4: 283 + 40 = 323.
        /// </summary>
        private void btnDefrostRunTime_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit5"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 4: 282 + 40 = 322, unused flag from slot 122.
        /// </summary>
        private void btnDefrostStartDelay_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit5"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 4: 284 + 40 = 324, flag from slot 124.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit5"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 4 sit in 275 + 40 = 315; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step 2: bit 1 (0x02) of 315.
        /// </summary>
        private void btnUseDefrostStep2_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step 3: bit 2 (0x04) of 315.
        /// </summary>
        private void btnUseDefrostStep3_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step 4: bit 3 (0x08) of 315.
        /// </summary>
        private void btnUseDefrostStep4_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step 5: bit 4 (0x10) of 315.
        /// </summary>
        private void btnUseDefrostStep5_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step 6: bit 5 (0x20) of 315.
        /// </summary>
        private void btnUseDefrostStep6_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit5"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 4 step times use registers 316 to 321 with the DefrostStepStartHour5 and Min5
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step1_2")), model.DefrostStepStartHour5[0], model.DefrostStepStartMin5[0], address);
        }
        /// <summary>
        /// Unit 4 step 2 time: register 317, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step2_2")), model.DefrostStepStartHour5[1], model.DefrostStepStartMin5[1], address);
        }
        /// <summary>
        /// Unit 4 step 3 time: register 318, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step3_2")), model.DefrostStepStartHour5[2], model.DefrostStepStartMin5[2], address);
        }
        /// <summary>
        /// Unit 4 step 4 time: register 319, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step4_2")), model.DefrostStepStartHour5[3], model.DefrostStepStartMin5[3], address);
        }
        /// <summary>
        /// Unit 4 step 5 time: register 320, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step5_2")), model.DefrostStepStartHour5[4], model.DefrostStepStartMin5[4], address);
        }
        /// <summary>
        /// Unit 4 step 6 time: register 321, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_4Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 4;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit5"), Res2Str("step6_2")), model.DefrostStepStartHour5[5], model.DefrostStepStartMin5[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 5 (label unit6): bit 5 (0x20) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_5MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(5);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_5MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 5: 259 + 5 = 264.
        /// </summary>
        private void btnIndividualSetTemp_5Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 5;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit6"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 5: 267 + 5 = 272.
        /// </summary>
        private void btnIndividualCoolingDev_5Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 5;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit6"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 5: 283 + 50 = 333.
        /// </summary>
        private void btnDefrostRunTime_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit6"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 5: 282 + 50 = 332, unused flag from slot 132.
        /// </summary>
        private void btnDefrostStartDelay_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit6"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 5: 284 + 50 = 334, flag from slot 134.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit6"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 5 sit in 275 + 50 = 325; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step 2: bit 1 (0x02) of 325.
        /// </summary>
        private void btnUseDefrostStep2_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step 3: bit 2 (0x04) of 325.
        /// </summary>
        private void btnUseDefrostStep3_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step 4: bit 3 (0x08) of 325.
        /// </summary>
        private void btnUseDefrostStep4_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step 5: bit 4 (0x10) of 325.
        /// </summary>
        private void btnUseDefrostStep5_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step 6: bit 5 (0x20) of 325.
        /// </summary>
        private void btnUseDefrostStep6_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit6"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 5 step times use registers 326 to 331 with the DefrostStepStartHour6 and Min6
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step1_2")), model.DefrostStepStartHour6[0], model.DefrostStepStartMin6[0], address);
        }
        /// <summary>
        /// Unit 5 step 2 time: register 327, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step2_2")), model.DefrostStepStartHour6[1], model.DefrostStepStartMin6[1], address);
        }
        /// <summary>
        /// Unit 5 step 3 time: register 328, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step3_2")), model.DefrostStepStartHour6[2], model.DefrostStepStartMin6[2], address);
        }
        /// <summary>
        /// Unit 5 step 4 time: register 329, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step4_2")), model.DefrostStepStartHour6[3], model.DefrostStepStartMin6[3], address);
        }
        /// <summary>
        /// Unit 5 step 5 time: register 330, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step5_2")), model.DefrostStepStartHour6[4], model.DefrostStepStartMin6[4], address);
        }
        /// <summary>
        /// Unit 5 step 6 time: register 331, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_5Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 5;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit6"), Res2Str("step6_2")), model.DefrostStepStartHour6[5], model.DefrostStepStartMin6[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 6 (label unit7): bit 6 (0x40) of registers 230 and 231.
        /// </summary>
        private void imgForcedDefrost_6MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(6);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_6MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 6: 259 + 6 = 265.
        /// </summary>
        private void btnIndividualSetTemp_6Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 6;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit7"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 6: 267 + 6 = 273.
        /// </summary>
        private void btnIndividualCoolingDev_6Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 6;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit7"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 6: 283 + 60 = 343.
        /// </summary>
        private void btnDefrostRunTime_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit7"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 6: 282 + 60 = 342, unused flag from slot 142.
        /// </summary>
        private void btnDefrostStartDelay_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit7"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 6: 284 + 60 = 344, flag from slot 144.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit7"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 6 sit in 275 + 60 = 335; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step 2: bit 1 (0x02) of 335.
        /// </summary>
        private void btnUseDefrostStep2_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step 3: bit 2 (0x04) of 335.
        /// </summary>
        private void btnUseDefrostStep3_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step 4: bit 3 (0x08) of 335.
        /// </summary>
        private void btnUseDefrostStep4_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step 5: bit 4 (0x10) of 335.
        /// </summary>
        private void btnUseDefrostStep5_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step 6: bit 5 (0x20) of 335.
        /// </summary>
        private void btnUseDefrostStep6_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit7"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 6 step times use registers 336 to 341 with the DefrostStepStartHour7 and Min7
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step1_2")), model.DefrostStepStartHour7[0], model.DefrostStepStartMin7[0], address);
        }
        /// <summary>
        /// Unit 6 step 2 time: register 337, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step2_2")), model.DefrostStepStartHour7[1], model.DefrostStepStartMin7[1], address);
        }
        /// <summary>
        /// Unit 6 step 3 time: register 338, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step3_2")), model.DefrostStepStartHour7[2], model.DefrostStepStartMin7[2], address);
        }
        /// <summary>
        /// Unit 6 step 4 time: register 339, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step4_2")), model.DefrostStepStartHour7[3], model.DefrostStepStartMin7[3], address);
        }
        /// <summary>
        /// Unit 6 step 5 time: register 340, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step5_2")), model.DefrostStepStartHour7[4], model.DefrostStepStartMin7[4], address);
        }
        /// <summary>
        /// Unit 6 step 6 time: register 341, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_6Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 6;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit7"), Res2Str("step6_2")), model.DefrostStepStartHour7[5], model.DefrostStepStartMin7[5], address);
        }
        /// <summary>
        /// Forced defrost for unit 7 (label unit8): bit 7 (0x80) of registers 230 and 231, the
        /// highest unit bit DefrostControl labels.
        /// </summary>
        private void imgForcedDefrost_7MouseUp(object sender, MouseButtonEventArgs e)
        {
            ushort unitNum = (ushort)(7);
            DefrostControl(controller, unitNum);
        }

        private void imgPower_7MouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Set temperature for unit 7: 259 + 7 = 266, the last of the set-temperature registers.
        /// </summary>
        private void btnIndividualSetTemp_7Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 7;
            ushort address = (ushort)(259 + unitnum);
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit8"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Cooling deviation for unit 7: 267 + 7 = 274, right below the first step-flag register
        /// 275.
        /// </summary>
        private void btnIndividualCoolingDev_7Click(object sender, RoutedEventArgs e)
        {
            if (!model.Individualcontrol) return;

            ushort unitnum = 7;
            ushort address = (ushort)(267 + unitnum);
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit8"), sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Defrost run time for unit 7: 283 + 70 = 353.
        /// </summary>
        private void btnDefrostRunTime_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(283 + unitnum * 10);
            double lower = 1.0;
            double upper = 60.0;
            string unit = Res2Str("minute");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(Res2Str("unit8"), sender, unit, address, 1.0, comment, lower, upper);
        }

        /// <summary>
        /// Start delay for unit 7: 282 + 70 = 352, unused flag from slot 152.
        /// </summary>
        private void btnDefrostStartDelay_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(282 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit8"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// End delay for unit 7: 284 + 70 = 354, the highest per-unit register, below the shared
        /// parameters that start at 356.
        /// </summary>
        private void btnDefrostEndAfterCompDelay_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(284 + unitnum * 10);
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(Res2Str("unit8"), sender, unit, address, 1.0, comment, lower, upper,
                false, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Step flags for unit 7 sit in 275 + 70 = 345; step 1 is bit 0.
        /// </summary>
        private void btnUseDefrostStep1_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 0);
            ushort mask = (ushort)(0x01 << 0);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step 2: bit 1 (0x02) of 345.
        /// </summary>
        private void btnUseDefrostStep2_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 1);
            ushort mask = (ushort)(0x01 << 1);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step 3: bit 2 (0x04) of 345.
        /// </summary>
        private void btnUseDefrostStep3_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 2);
            ushort mask = (ushort)(0x01 << 2);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step 4: bit 3 (0x08) of 345.
        /// </summary>
        private void btnUseDefrostStep4_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 3);
            ushort mask = (ushort)(0x01 << 3);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step 5: bit 4 (0x10) of 345.
        /// </summary>
        private void btnUseDefrostStep5_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 4);
            ushort mask = (ushort)(0x01 << 4);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step 6: bit 5 (0x20) of 345.
        /// </summary>
        private void btnUseDefrostStep6_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(275 + unitnum * 10);
            ushort bit = (ushort)(0x01 << 5);
            ushort mask = (ushort)(0x01 << 5);

            SettingBitValue(Res2Str("unit8"), sender, address, bit, mask, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Unit 7 step times use registers 346 to 351 with the DefrostStepStartHour8 and Min8
        /// arrays.
        /// </summary>
        private void btnDefrostStepStartTime1_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(276 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step1_2")), model.DefrostStepStartHour8[0], model.DefrostStepStartMin8[0], address);
        }
        /// <summary>
        /// Unit 7 step 2 time: register 347, index 1.
        /// </summary>
        private void btnDefrostStepStartTime2_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(277 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step2_2")), model.DefrostStepStartHour8[1], model.DefrostStepStartMin8[1], address);
        }
        /// <summary>
        /// Unit 7 step 3 time: register 348, index 2.
        /// </summary>
        private void btnDefrostStepStartTime3_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(278 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step3_2")), model.DefrostStepStartHour8[2], model.DefrostStepStartMin8[2], address);
        }
        /// <summary>
        /// Unit 7 step 4 time: register 349, index 3.
        /// </summary>
        private void btnDefrostStepStartTime4_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(279 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step4_2")), model.DefrostStepStartHour8[3], model.DefrostStepStartMin8[3], address);
        }
        /// <summary>
        /// Unit 7 step 5 time: register 350, index 4.
        /// </summary>
        private void btnDefrostStepStartTime5_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(280 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step5_2")), model.DefrostStepStartHour8[4], model.DefrostStepStartMin8[4], address);
        }
        /// <summary>
        /// Unit 7 step 6 time: register 351, index 5.
        /// </summary>
        private void btnDefrostStepStartTime6_7Click(object sender, RoutedEventArgs e)
        {
            ushort unitnum = 7;
            ushort address = (ushort)(281 + unitnum * 10);

            SetupControllerTwoBytesTimeValue24(String.Format("{0} {1}", Res2Str("unit8"), Res2Str("step6_2")), model.DefrostStepStartHour8[5], model.DefrostStepStartMin8[5], address);
        }
        /// <summary>
        /// Shared set temperature in register 257. Its guard is the reverse of the per-unit
        /// buttons, so exactly one of the two groups accepts clicks at any time.
        /// </summary>
        private void btnINormalSetTemp_Click(object sender, RoutedEventArgs e)
        {
            if (model.Individualcontrol) return;

            ushort address = 257;
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            // Calls the overload without a unit label, so the caption is the button label alone.
            SetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }

        /// <summary>
        /// Shared cooling deviation in register 258, under the same reversed guard and the same 0.1
        /// to 10.0 range as the per-unit deviations.
        /// </summary>
        private void btnNormalCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            if (model.Individualcontrol) return;

            ushort address = 258;
            double lower = 0.1;
            double upper = 10.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Power-recovery delay in register 356, 1 to 250 seconds, with 0 offered as unused.
        /// </summary>
        private void btnRecoverPower_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 356;
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            // Uses the overload without a unit label and passes true for the flag that, in the
            // labelled overload shown here, blocks changes while the controller runs.
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Compressor delay in register 357, handled the same way as register 356; the unused flag
        /// comes from slot 157.
        /// </summary>
        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 357;
            double lower = 1.0;
            double upper = 250.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Control-sensor choice in register 358, whose current value is read from slot 158.
        /// </summary>
        private void btnControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 358;

            // Ten choices: 0 to 7 name inputs AI1 to AI8, 8 is the average label and 9 the
            // individual label.
            ListValueItems list = new ListValueItems();
            list.Add(0, "AI1");
            list.Add(1, "AI2");
            list.Add(2, "AI3");
            list.Add(3, "AI4");
            list.Add(4, "AI5");
            list.Add(5, "AI6");
            list.Add(6, "AI7");
            list.Add(7, "AI8");
            list.Add(8, Res2Str("avg"));
            list.Add(9, Res2Str("indivisual"));

            // The list setup receives the current value and true along with the register.
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, list);
        }
        /// <summary>
        /// Compressor-use bit 0 (0x01) of register 359, the same word PowerControl toggles per
        /// unit; it shows run when the bit is set and stop when clear.
        /// </summary>
        private void btnUseComp_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 0);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 1 (0x02) of register 359.
        /// </summary>
        private void btnUseComp_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 1);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 2 (0x04) of register 359.
        /// </summary>
        private void btnUseComp_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 2);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 3 (0x08) of register 359.
        /// </summary>
        private void btnUseComp_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 3);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 4 (0x10) of register 359.
        /// </summary>
        private void btnUseComp_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 4);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 5 (0x20) of register 359.
        /// </summary>
        private void btnUseComp_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 5);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 6 (0x40) of register 359.
        /// </summary>
        private void btnUseComp_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 6);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor-use bit 7 (0x80) of register 359, the last of the eight unit bits.
        /// </summary>
        private void btnUseComp_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            ushort bit = (ushort)(0x01 << 7);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("run"), Res2Str("stop"));
        }
        /// <summary>
        /// Compressor switching mode in register 360: 0 sequential, 1 runtime, 2 simultaneous, per
        /// the labels added below.
        /// </summary>
        private void btnCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 360;

            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));
            list.Add(2, Res2Str("simultaneous"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, list);
        }
        /// <summary>
        /// Low-temperature alarm in register 361, -50.0 to 50.0 with factor 10.0.
        /// </summary>
        private void btnLowTempAlram_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 361;
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            // -501 is the single matched value shown with the unused label, and the last argument
            // is true when slot 161 holds -501.
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0, comment, lower, upper, 
                true, -501, Res2Str("unused"), controller.recent_data[address - 200] == -501);
        }
        /// <summary>
        /// High-temperature alarm in register 362, with the same range, factor and -501 unused
        /// value as the low alarm; the flag comes from slot 162.
        /// </summary>
        private void btnHighTempAlram_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 362;
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0, comment, lower, upper,
                true, -501, Res2Str("unused"), controller.recent_data[address - 200] == -501);
        }
        /// <summary>
        /// Input-use flags: bit 0 (0x01) of register 363, shown as used when set and unused when
        /// clear.
        /// </summary>
        private void btnUseAI_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 0);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 1 (0x02) of register 363.
        /// </summary>
        private void btnUseAI_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 1);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 2 (0x04) of register 363.
        /// </summary>
        private void btnUseAI_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 2);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 3 (0x08) of register 363.
        /// </summary>
        private void btnUseAI_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 3);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 4 (0x10) of register 363.
        /// </summary>
        private void btnUseAI_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 4);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 5 (0x20) of register 363.
        /// </summary>
        private void btnUseAI_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 5);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 6 (0x40) of register 363.
        /// </summary>
        private void btnUseAI_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 6);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Input-use bit 7 (0x80) of register 363.
        /// </summary>
        private void btnUseAI_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            ushort bit = (ushort)(0x01 << 7);

            SettingParameterBitValueOR(sender, address, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Calibration offsets take one register per input, 364 to 371, range -9.9 to 9.9 with
        /// factor 10.0. They go through ParameterSetupControllerValue rather than the plain setup.
        /// </summary>
        private void btnAICal_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 364;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            // The F1 format prints the bounds as -9.9~9.9 followed by the degree sign.
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 1 calibration in register 365.
        /// </summary>
        private void btnAICal_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 365;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 2 calibration in register 366.
        /// </summary>
        private void btnAICal_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 366;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 3 calibration in register 367.
        /// </summary>
        private void btnAICal_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 367;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 4 calibration in register 368.
        /// </summary>
        private void btnAICal_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 368;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 5 calibration in register 369.
        /// </summary>
        private void btnAICal_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 369;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 6 calibration in register 370.
        /// </summary>
        private void btnAICal_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 370;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Input 7 calibration in register 371, the last of the eight.
        /// </summary>
        private void btnAICal_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 371;
            double lower = -9.9;
            double upper = 9.9;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Analog output 1 type in register 372: 0 unused, 1 cooling, 2 the temper label; the
        /// current choice comes from slot 172.
        /// </summary>
        private void btnAOType1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 372;

            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, list);
        }
        /// <summary>
        /// Analog output 2 type in register 373, with the same three choices read from slot 173.
        /// </summary>
        private void btnAOType2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 373;

            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, list);
        }
        /// <summary>
        /// Analog output 1 calibration in register 374, -20 to 20 percent with factor 1.0.
        /// </summary>
        private void btnAOCal1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 374;
            double lower = -20.0;
            double upper = 20.0;
            string unit = "%";
            // Without F1 the doubles print as -20~20 followed by the percent sign.
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 1.0, comment, lower, upper);
        }
        /// <summary>
        /// Analog output 2 calibration in register 375, with the same range and factor.
        /// </summary>
        private void btnAOCal2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 375;
            double lower = -20.0;
            double upper = 20.0;
            string unit = "%";
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 1.0, comment, lower, upper);
        }
        /// <summary>
        /// Lower temperature limit for recording in register 376, -50.0 to 50.0 with factor 10.0.
        /// </summary>
        private void btnRecordTempLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 376;
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit);

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Upper temperature limit for recording in register 377, with the same range and factor.
        /// </summary>
        private void btnRecordTempHighLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 377;
            double lower = -50.0;
            double upper = 50.0;
            string unit = "℃";
            string comment = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), lower, upper, unit); 

            ParameterSetupControllerValue(sender, unit, address, 10.0, comment, lower, upper);
        }
        /// <summary>
        /// Register 378 packs sixteen input-polarity bits, fan and compressor alternating: unit n's
        /// fan is bit 2n and its compressor bit 2n+1. A set bit is shown as N.C and a clear bit as
        /// N.O. Unit 0 fan is bit 0 (0x0001).
        /// </summary>
        private void btnDIFan_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 0);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 0 compressor input: bit 1 (0x0002) of register 378.
        /// </summary>
        private void btnDIComp_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 1);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 1 fan input: bit 2 (0x0004).
        /// </summary>
        private void btnDIFan_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 2);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 1 compressor input: bit 3 (0x0008).
        /// </summary>
        private void btnDIComp_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 3);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 2 fan input: bit 4 (0x0010).
        /// </summary>
        private void btnDIFan_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 4);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 2 compressor input: bit 5 (0x0020).
        /// </summary>
        private void btnDIComp_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 5);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 3 fan input: bit 6 (0x0040).
        /// </summary>
        private void btnDIFan_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 6);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 3 compressor input: bit 7 (0x0080).
        /// </summary>
        private void btnDIComp_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 7);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 4 fan input: bit 8 (0x0100), the first bit of the upper byte.
        /// </summary>
        private void btnDIFan_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 8);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 4 compressor input: bit 9 (0x0200).
        /// </summary>
        private void btnDIComp_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 9);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 5 fan input: bit 10 (0x0400).
        /// </summary>
        private void btnDIFan_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 10);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 5 compressor input: bit 11 (0x0800).
        /// </summary>
        private void btnDIComp_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 11);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 6 fan input: bit 12 (0x1000).
        /// </summary>
        private void btnDIFan_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 12);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 6 compressor input: bit 13 (0x2000).
        /// </summary>
        private void btnDIComp_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 13);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 7 fan input: bit 14 (0x4000).
        /// </summary>
        private void btnDIFan_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            ushort bit = (ushort)(0x01 << 14);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Unit 7 compressor input: bit 15 (0x8000), the top bit of the register.
        /// </summary>
        private void btnDIComp_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            // 0x01 << 15 is 32768, which still fits in a ushort, so the cast keeps the value.
            ushort bit = (ushort)(0x01 << 15);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Remote input polarity lives on its own register, 379, as bit 0.
        /// </summary>
        private void btnDIRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 379;
            ushort bit = (ushort)(0x01 << 0);

            SettingParameterBitValueOR(sender, address, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Input delay times take one register each, fan and compressor alternating: unit n's fan
        /// is 380 + 2n and its compressor 381 + 2n. The range is 1 to 600 seconds, with 0 shown as
        /// unused.
        /// </summary>
        private void btnDITimeFan_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 380;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 0 compressor input delay in register 381, unused flag from slot 181.
        /// </summary>
        private void btnDITimeComp_0_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 381;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 1 fan input delay in register 382.
        /// </summary>
        private void btnDITimeFan_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 382;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 1 compressor input delay in register 383.
        /// </summary>
        private void btnDITimeComp_1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 383;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 2 fan input delay in register 384.
        /// </summary>
        private void btnDITimeFan_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 384;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 2 compressor input delay in register 385.
        /// </summary>
        private void btnDITimeComp_2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 385;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 3 fan input delay in register 386.
        /// </summary>
        private void btnDITimeFan_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 386;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 3 compressor input delay in register 387.
        /// </summary>
        private void btnDITimeComp_3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 387;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 4 fan input delay in register 388.
        /// </summary>
        private void btnDITimeFan_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 388;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 4 compressor input delay in register 389.
        /// </summary>
        private void btnDITimeComp_4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 389;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 5 fan input delay in register 390.
        /// </summary>
        private void btnDITimeFan_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 390;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 5 compressor input delay in register 391.
        /// </summary>
        private void btnDITimeComp_5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 391;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 6 fan input delay in register 392.
        /// </summary>
        private void btnDITimeFan_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 392;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 6 compressor input delay in register 393.
        /// </summary>
        private void btnDITimeComp_6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 393;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 7 fan input delay in register 394.
        /// </summary>
        private void btnDITimeFan_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 394;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Unit 7 compressor input delay in register 395: 381 + 2 * 7.
        /// </summary>
        private void btnDITimeComp_7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 395;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Remote input delay in register 396, slot 196, the highest address this view reads.
        /// </summary>
        private void btnDITimeRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 396;
            double lower = 1.0;
            double upper = 600.0;
            string unit = Res2Str("sec");
            string comment = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), lower, upper, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1.0, comment, lower, upper, 
                true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Toggles one bit of a shared parameter register after confirmation. Unlike
        /// SettingBitValue, it also refuses while the controller runs, and it clears only bit
        /// itself rather than a separate mask. The prompt names the state the bit will move to: a
        /// set bit offers off_value and a clear bit offers on_value.
        /// </summary>
        private void SettingParameterBitValueOR(object sender, ushort address, ushort bit, string on_value, string off_value)
        {
            // Authority is checked before the controller here, the reverse of PowerControl and
            // DefrostControl.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // IsRunning blocks every parameter-bit change, including the compressor-use bits in
            // register 359.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Kept as int so it can index recent_data directly; register 378 becomes slot 178.
            int addr = address - 200;
            // bOff starts out meaning the bit is currently set; after the answer it is flipped and
            // then means the bit will be set.
            bool bOff = (controller.recent_data[addr] & bit) > 0;

            // The caption comes from a Button whose content is a StackPanel: the label TextBlock
            // first, the value TextBlock last. Any other layout returns without a message.
            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            // Fewer than two children ends the click quietly. txt is only null-checked here, never
            // read.
            if (sp.Children.Count < 2) return;
            TextBlock lab = sp.Children[0] as TextBlock;
            TextBlock txt = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (lab == null || txt == null) return;

            // Colons are removed from the label so the prompt reads as label, changed word, colon,
            // new value.
            string content = lab.Text.Replace(":", "");

            MessageBoxResult result;
            if (bOff) result = MessageBox.Show(String.Format("{0} {1} : {2}", content, Res2Str("changed"), off_value),
                content,
               MessageBoxButton.YesNo,
              MessageBoxImage.Question);
            else result = MessageBox.Show(String.Format("{0} {1} : {2}", content, Res2Str("changed"), on_value),
               content,
               MessageBoxButton.YesNo,
              MessageBoxImage.Question);

            // No leaves the register as it was.
            if (result == MessageBoxResult.No) return;

            bOff = !bOff;

            // Example: register 0x0005 with bit 0x0002 clear. The prompt offers on_value, bOff
            // becomes true, 0x0005 & ~0x0002 stays 0x0005 and the OR gives 0x0007. From 0x0007 the
            // same steps write 0x0005 and log off_value.
            ushort newVal = (ushort)(controller.recent_data[addr] & ~bit);
            if (bOff) newVal |= bit;

            // The log text names the new state, on_value when the bit ends up set.
            string setting = String.Format("{0} {1} : {2}", content, Res2Str("changed"), bOff ? on_value : off_value);

            // The three-argument base SetValueForController sends the word; its boolean result
            // picks the applied notice or the manager's error text.
            if (SetValueForController(address, newVal, setting))
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Runs the same confirm-and-toggle flow for per-unit registers. The unit label addstr is
        /// put in front of the caption, and a separate mask_bit is cleared before bit is applied.
        /// It does not check IsRunning, so defrost step flags can change while the controller runs.
        /// Every caller shown passes bit equal to mask_bit.
        /// </summary>
        private void SettingBitValue(string addstr, object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Unlike SetupControllerValue_SingleMatchedValue, a missing controller is reported
            // here with the invalid-controller error.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Example: unit 2 step 4 uses address 295, slot 95.
            int addr = address - 200;
            bool bOff = (controller.recent_data[addr] & bit) > 0;

            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;
            TextBlock lab = sp.Children[0] as TextBlock;
            TextBlock txt = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (lab == null || txt == null) return;

            // The caption is the unit label, a space, then the button label without colons, so the
            // prompt names both the unit and the step.
            string content = addstr + " " + lab.Text.Replace(":", "");

            MessageBoxResult result;
            if (bOff) result = MessageBox.Show(String.Format("{0} {1} : {2}", content, Res2Str("changed"), off_value),
                content,
               MessageBoxButton.YesNo,
              MessageBoxImage.Question);
            else result = MessageBox.Show(String.Format("{0} {1} : {2}", content, Res2Str("changed"), on_value),
               content,
               MessageBoxButton.YesNo,
              MessageBoxImage.Question);

            // No leaves the step flags as they were.
            if (result == MessageBoxResult.No) return;

            bOff = !bOff;

            // 0xffff - mask_bit is the 16-bit complement of the mask; with mask 0x08 it is 0xFFF7,
            // so only bit 3 is cleared. A mask wider than bit would clear the extra bits as well,
            // and they would stay clear.
            ushort newVal = (ushort)(controller.recent_data[addr] & (0xffff - mask_bit));
            // Example: a word of 0x0B with bit and mask 0x08. The bit was set, bOff becomes false,
            // 0x03 is written and off_value is logged.
            if (bOff) newVal |= bit;

            string setting = String.Format("{0} {1} : {2}", content, Res2Str("changed"), bOff ? on_value : off_value);

            // The same three-argument base write as the parameter helper, with the unit-prefixed
            // text as the log entry.
            if (SetValueForController(address, newVal, setting))
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Builds the caption from the unit label and the button label, then hands the button's
        /// current text, unit, address, factor, comment and range to the base SetupControllerValue.
        /// It makes no authority, controller or running check of its own.
        /// </summary>
        private void SetupControllerValue(string addstr, object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;
            TextBlock lab = sp.Children[0] as TextBlock;
            // The last TextBlock's text is passed on as the value currently shown.
            TextBlock txt = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (lab == null || txt == null) return;

            // base. is needed here: both methods take eight arguments and a string converts to
            // object, so an unqualified call would bind to this private method and call itself.
            base.SetupControllerValue(addstr + " " + lab.Text.Replace(":",""), txt.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }
        /// <summary>
        /// Per-unit numeric setup in which one raw value, singleMatchedValue, is offered as a named
        /// choice such as unused. bSingleMatchedValue says whether the register holds that value
        /// now. Authority is checked first with a message, but a missing controller or an
        /// unexpected button layout returns silently. The request goes to
        /// XProtocolManager.ChangeControllerSetup_SingleMatchedValue together with the controller
        /// and the built caption.
        /// </summary>
        private void SetupControllerValue_SingleMatchedValue(string addstr, object sender, string itemUnit, ushort address, double multiply, string comment, 
            double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"),
                    Res2Str("notify"),
                     MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }
            // This return is silent, unlike the bit helpers, which show the invalid-controller
            // error.
            if (controller == null) return;
            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;
            TextBlock lab = sp.Children[0] as TextBlock;
            TextBlock txt = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (lab == null || txt == null) return;

            // IsRunning matters only when the flag is true; every per-unit delay handler passes
            // false, so those calls go straight to the manager.
            if (bUncontrollableOnPower)
            {
                // With a running controller only the notice is shown and nothing is forwarded.
                if (controller.IsRunning) MessageBox.Show(Res2Str("cant_change_on_running"),
                                                 Res2Str("notify"),
                                                 MessageBoxButton.OK,
                                                 MessageBoxImage.Hand);
                else XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, addstr + " " + lab.Text.Replace(":", ""), txt.Text.ToString(),
                    itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);
            }
            else XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, addstr + " " + lab.Text.Replace(":", ""), txt.Text.ToString(), 
                itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);
        }
    }
}
