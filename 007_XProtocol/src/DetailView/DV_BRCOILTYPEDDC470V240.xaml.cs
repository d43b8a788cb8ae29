/*
 * Code-behind for a WPF detail view that shows one controller's live data through a model resource
 * and lets the operator write single settings back to it. UpdateUI hands each received packet to
 * the model. While the defrost schedule dialog is open, it also pushes the current time and the
 * twelve schedule start times into that dialog's chart. Almost every handler follows one pattern:
 * pick a register address written as 200 plus an offset, read the current value from
 * controller.recent_data at that same offset, and pass the address, unit, scale factor, range text
 * and limits to a base-class setup helper. Two modal dialogs call back into this class: the
 * 15-step window reports which address was clicked, and the schedule chart sends a packed byte
 * buffer that becomes a defrost-time write.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Util;

using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_BRCOILTYPEDDC470V240.xaml
    /// </summary>
    public partial class DV_BRCOILTYPEDDC470V240 : BaseDetailView
    {
        /// <summary>
        /// Bound view model, taken from the XAML resource keyed model. UpdateUI and InitializeUI
        /// use this instance, and the same instance is handed to the 15-step dialog.
        /// </summary>
        DV_BRCOILTYPEDDC470V240Model model = null;
        /// <summary>
        /// The open 15-step dialog. It is non-null only while its ShowDialog call is running, and
        /// the null check in its button handler relies on it being cleared after the dialog closes.
        /// </summary>
        private SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
        /// <summary>
        /// The open defrost schedule dialog. UpdateUI feeds its chart only while this is non-null,
        /// which lasts from just before ShowDialog until it returns.
        /// </summary>
        private ScheduleChart12stepWnd defrostScheduleWnd = null;

        /// <summary>
        /// Constructor without a controller: it sets neither the controller nor the name text.
        /// Handlers that read this.controller directly therefore need the other constructor.
        /// </summary>
        public DV_BRCOILTYPEDDC470V240()
        {
            InitializeComponent();
            // Init runs before the model is fetched here, the reverse of the controller
            // constructor; with Init empty the order has no effect.
            Init();

            // The as cast yields null instead of throwing when the resource is missing or of
            // another type, and UpdateUI and InitializeUI would then fail on their first model
            // call.
            this.model = this.Resources["model"] as DV_BRCOILTYPEDDC470V240Model;
        }
        /// <summary>
        /// Constructor used with a live controller. The name is shown in txtDetailController and
        /// the controller is kept in the base field that every setup handler and the two image
        /// handlers read.
        /// </summary>
        public DV_BRCOILTYPEDDC470V240(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            // The model is fetched before Init in this path, so any code later placed in Init can
            // rely on model only when this constructor is used.
            this.model = this.Resources["model"] as DV_BRCOILTYPEDDC470V240Model;
            Init();
        }

        /// <summary>
        /// Empty hook called from both constructors, at different points relative to the model
        /// lookup.
        /// </summary>
        private void Init()
        {
        }

        /// <summary>
        /// Refreshes the view from one received packet. The model decodes it first, and if the
        /// schedule dialog is open, its chart then gets the current clock and all twelve defrost
        /// start times.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty packets are dropped before the model sees them, so model.Update never
            // receives an empty array.
            if (data == null) return;
            if (data.Length == 0) return;

            // The model must be updated first so that Hour, Minute and the schedule properties
            // read below reflect this packet rather than the previous one.
            model.Update(data);

            // True only while the schedule dialog is showing; the field is set and cleared in
            // btnSetupDefrostSchedule_MouseUp.
            if (this.defrostScheduleWnd != null)
            {
                // The (byte) casts assume the model values already fit 0 to 255. Hours and minutes
                // do, but a larger value would not survive the cast intact.
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)this.model.Hour, (byte)this.model.Minute);

                // CalAddress reads a 16-bit value from the packet at byte offset 274, and that one
                // value is passed unchanged as the last argument of all twelve SetDefrostTime
                // calls.
                ushort setTimeAddr = CalAddress.mGetConverterAddrToUInt16(data, 274);
                // Steps 1 to 12 are sent in order, each with its own start hour and minute from
                // the model. The step number in the first argument uses the same 1 to 12 range
                // that SetDefrostTimeForDWController maps to addresses 383 to 394.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1,  (byte)this.model.DefrostSchedule_Step1Start_Hour,  (byte)this.model.DefrostSchedule_Step1Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2,  (byte)this.model.DefrostSchedule_Step2Start_Hour,  (byte)this.model.DefrostSchedule_Step2Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3,  (byte)this.model.DefrostSchedule_Step3Start_Hour,  (byte)this.model.DefrostSchedule_Step3Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4,  (byte)this.model.DefrostSchedule_Step4Start_Hour,  (byte)this.model.DefrostSchedule_Step4Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5,  (byte)this.model.DefrostSchedule_Step5Start_Hour,  (byte)this.model.DefrostSchedule_Step5Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6,  (byte)this.model.DefrostSchedule_Step6Start_Hour,  (byte)this.model.DefrostSchedule_Step6Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7,  (byte)this.model.DefrostSchedule_Step7Start_Hour,  (byte)this.model.DefrostSchedule_Step7Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8,  (byte)this.model.DefrostSchedule_Step8Start_Hour,  (byte)this.model.DefrostSchedule_Step8Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9,  (byte)this.model.DefrostSchedule_Step9Start_Hour,  (byte)this.model.DefrostSchedule_Step9Start_Min,  setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)this.model.DefrostSchedule_Step10Start_Hour, (byte)this.model.DefrostSchedule_Step10Start_Min, setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(11, (byte)this.model.DefrostSchedule_Step11Start_Hour, (byte)this.model.DefrostSchedule_Step11Start_Min, setTimeAddr);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(12, (byte)this.model.DefrostSchedule_Step12Start_Hour, (byte)this.model.DefrostSchedule_Step12Start_Min, setTimeAddr);
            }
        }

        /// <summary>
        /// Resets the model through its Init method; no packet is involved and the schedule dialog
        /// is not touched.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power toggle on the power image. Without a controller it shows the localized
        /// invalid-controller error and returns before recent_data would be read through a null
        /// reference.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // 0x00F3 is 243, which is 200 + 43, so the value passed is the cached word for the
            // same address under the recent_data[addr - 200] convention used everywhere else here.
            // The constant 1 is passed through to the base helper unchanged.
            SetupChangePowerValue((ushort)0x00F3, (ushort)controller.recent_data[43], (ushort)1);
        }

        /// <summary>
        /// Set temperature at address 248 (200 + 48), with factor 10.0 and limits -90.0 to 50.0 ℃.
        /// The range text comes from a literal passed to Range2Str, so it must be edited together
        /// with the numeric limits.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)(200 + 48), 10.0f, Range2Str("-90.0~50.0", "℃"), -90.0f, 50.0f);
        }

        /// <summary>
        /// Same pattern at address 249, with limits 0.2 to 20.0 ℃ and factor 10.0. The literal
        /// range text again duplicates the numeric limits.
        /// </summary>
        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)(200 + 49), 10.0f, Range2Str("0.2~20.0", "℃"), 0.2, 20.0f);
        }

        /// <summary>
        /// Edits address 251 in whole seconds from 1 to 250, with 0 as the value labelled unused.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // Addresses are written as 200 plus an offset because recent_data is indexed by that
            // offset: 251 here reads recent_data[51] in the call below.
            ushort addr = (ushort)(200 + 51);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            // Res2Str returns localized text for a resource key, and that text is used both as the
            // unit label and inside the range text.
            string unitString = Res2Str("sec");

            // The {1} and {2} placeholders print these doubles without decimals, so the text reads
            // as the range label, then ":1~250", then the localized seconds unit.
            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            // Passes factor 1.0, the limits, and then true, 0 and the unused label as the single
            // matched value. The last argument is true only when recent_data[51] currently holds
            // 0, a value below the 1 to 250 range.
            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same single-matched-value pattern at address 252: 1 to 250 seconds, with 0 labelled
        /// unused and matched against recent_data[52].
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 52);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 253 follows the same pattern but allows up to 600 seconds. The range text picks
        /// up 600 automatically because it is formatted from maxValue.
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 53);
            double minValue = 1.0f;
            double maxValue = 600.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 254: 1 to 250 seconds, with 0 as unused, matched against recent_data[54].
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 54);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 255, with the same limits and unused value as the other second-based delays.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 55);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 256, the last of the consecutive second-based entries 251 to 256.
        /// </summary>
        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 56);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 257 uses ParameterSetupControllerValue instead, so no matched unused value is
        /// offered. The range is 1 to 60 in the localized minute unit.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 57);
            double minValue = 1.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 258: 1 to 24 hours, with 0 matched as unused through recent_data[58].
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 58);
            double minValue = 1.0f;
            double maxValue = 24.0f;
            string unitString = Res2Str("hours");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 259: 1 to 360 seconds, with 0 as unused.
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 59);
            double minValue = 1.0f;
            double maxValue = 360.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Pressure entries pair factor 10.0 with {1:F1} formatting, so the range text shows one
        /// decimal. Here, at address 356, it reads "0.0~50.0" followed by kgf/㎠.
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 156);
            double minValue = 0.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 357, with the same 0.0 to 50.0 kgf/㎠ range and factor as the previous handler.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 157);
            double minValue = 0.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// List setting at address 360. The cached recent_data[160] is passed as the current value,
        /// and the list maps 0 to standard and 1 to pump down.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 160);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("pump_down"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 363: 0.0 to 15.0 kgf/㎠ with factor 10.0.
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 163);
            double minValue = 0.0f;
            double maxValue = 15.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 364. The minimum is the double literal 0.1, which F1 formatting shows as
        /// "0.1~10.0".
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 164);
            double minValue = 0.1;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Two-choice list at address 373, with values 0 and 1.
        /// </summary>
        private void btnParamDO7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 173);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_pressure"));
            items.Add(1, Res2Str("expansion_tank"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 260 selects the indoor unit kind, 0 or 1.
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 60);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("coil_type"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 261, the operation type. The 15-step dialog reaches the same address through
        /// btnSetup15step_Click with the same three choices, so the two item lists are duplicates.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 61);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("step_2"));
            items.Add(2, Res2Str("general_operation_after_step"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 262, with three choices: manual, auto and mixing.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 62);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 263: 0 to 60 minutes in whole units. Unlike most minute settings in this view,
        /// the minimum is 0.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 63);
            double minValue = 0.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 264, with the same 0 to 60 minute range as the previous handler.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 64);
            double minValue = 0.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 265: 0.0 to 35.0 kgf/㎠. The set/deviation pairs 265/266, 271/272 and 361/362 all
        /// share these set limits and the 1.0 to 5.0 deviation limits.
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 65);
            double minValue = 0.0f;
            double maxValue = 35.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 266: a 1.0 to 5.0 kgf/㎠ deviation, paired with 265.
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 66);
            double minValue = 1.0f;
            double maxValue = 5.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 271: 0.0 to 35.0 kgf/㎠.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 71);
            double minValue = 0.0f;
            double maxValue = 35.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 272: a 1.0 to 5.0 kgf/㎠ deviation, paired with 271.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 72);
            double minValue = 1.0f;
            double maxValue = 5.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 361. This second set/deviation pair sits at 361/362, far from the 271/272 pair
        /// it resembles.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 161);
            double minValue = 0.0f;
            double maxValue = 35.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 362: a 1.0 to 5.0 kgf/㎠ deviation, paired with 361.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 162);
            double minValue = 1.0f;
            double maxValue = 5.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 269: -90.0 to 50.0 ℃ with factor 10.0, the same limits as the main set
        /// temperature at 248.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 69);
            double minValue = -90.0f;
            double maxValue = 50.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 270: 0.2 to 20.0 ℃, matching the limits used at 249.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 70);
            double minValue = 0.2;
            double maxValue = 20.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 374 allows a negative minimum of -1.0 kgf/㎠, shown as "-1.0~50.0".
        /// </summary>
        private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 174);
            double minValue = -1.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 375: 0.1 to 10.0 kgf/㎠.
        /// </summary>
        private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 175);
            double minValue = 0.1;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 273, with three defrost modes; 0 is the unused entry.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 73);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 274: whole minutes from 1 to 60, without a matched unused value.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 74);
            double minValue = 1.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 275, with three start conditions numbered 0 to 2.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 75);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_cycle"));
            items.Add(2, Res2Str("time_defrost"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 276: 1 to 24 hours.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 76);
            double minValue = 1.0f;
            double maxValue = 24.0f;
            string unitString = Res2Str("hours");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 267: a two-choice list with values 0 and 1.
        /// </summary>
        private void btnDefrostDefrosting_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 67);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("defrost_after_stop"));
            items.Add(1, Res2Str("normal_op"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 277: 1 to 24 hours, the same range as 276.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 77);
            double minValue = 1.0f;
            double maxValue = 24.0f;
            string unitString = Res2Str("hours");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 278 builds its range text with Range2Str from "1~250" and the minute unit
        /// instead of the inline "range:" format. It then uses the single-matched-value pattern
        /// with 0 as unused.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 78);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("minute");

            string rangeValue = Range2Str(
                string.Format("{0}~{1}", minValue, maxValue),
                unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 279 is a bit field. This handler changes only bit value 1, which is passed twice
        /// to SettingBitValue3 with the used and unused labels.
        /// </summary>
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 79);
            ushort bitValue = 1;

            SettingBitValue3(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit value 2 of the same word at 279.
        /// </summary>
        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 79);
            ushort bitValue = 2;

            SettingBitValue3(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit value 4 of word 279. The three sensor bits here are 1, 2 and 4, so each changes an
        /// independent flag in the same word.
        /// </summary>
        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 79);
            ushort bitValue = 4;

            SettingBitValue3(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Address 281 is a plain 0/1 list rather than a bit in word 279.
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 81);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Calibration offsets use -9.9 to 9.9 with factor 10.0; this one is at address 286, in ℃.
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 86);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 288: a ℃ offset with the same ±9.9 range.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 88);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// The pressure offsets at 292 to 295 share the ±9.9 kgf/㎠ range; this one is 292.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 92);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 293: ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 93);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 294: ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 94);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 295: ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 95);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 358: ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 158);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 359: ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 159);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 287: a ℃ offset. It sits between 286 and 288 in address order even though its
        /// handler comes later.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 87);
            double minValue = -9.9;
            double maxValue = 9.9;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 296: 0 is unused, and 1 and 2 carry the fixed, untranslated labels CFM and CFM2.
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 96);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 297, with the same three entries as 296.
        /// </summary>
        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 97);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 300: whole percent from -20 to 20 with factor 1.0. The range text ends in
        /// ":-20~20%".
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 100);
            double minValue = -20.0f;
            double maxValue = 20.0f;
            string unitString = "%";

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 301: the same -20 to 20 percent range as 300.
        /// </summary>
        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 101);
            double minValue = -20.0f;
            double maxValue = 20.0f;
            string unitString = "%";

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 1.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 298: an output signal choice from 0 to 2, using literal, non-localized labels.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 98);
            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 299, with the same three output choices as 298.
        /// </summary>
        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 99);
            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 302: -90.0 to 80.0 ℃ with factor 10.0. The matched value is -901, compared raw
        /// against recent_data[102], so the flag is true only when the cached word is exactly -901.
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 102);
            double minValue = -90.0f;
            double maxValue = 80.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -901,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// Address 303, with the same limits and the same -901 matched value, checked against
        /// recent_data[103].
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 103);
            double minValue = -90.0f;
            double maxValue = 80.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -901,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// Address 365: 0.0 to 10.0 kgf/㎠. Here 0 is both the matched unused value and the range
        /// minimum.
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 165);
            double minValue = 0.0f;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 366, handled exactly like 365.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 166);
            double minValue = 0.0f;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 367: -40.0 to 40.0 ℃, with -401 as the matched unused value.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 167);
            double minValue = -40.0f;
            double maxValue = 40.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -401,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -401);
        }

        /// <summary>
        /// Address 368: 1.0 to 10.0 ℃, without a matched value.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 168);
            double minValue = 1.0f;
            double maxValue = 10.0f;
            string unitString = "℃";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 304 holds one contact-type flag per bit. Each of the following handlers changes
        /// only its own bit and labels the two states N.C and N.O; this one uses bit value 1.
        /// </summary>
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 1;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 2 of word 304.
        /// </summary>
        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 2;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 4 of word 304.
        /// </summary>
        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 4;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 8 of word 304.
        /// </summary>
        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 8;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 16 of word 304.
        /// </summary>
        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 16;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 32 of word 304.
        /// </summary>
        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 32;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 64 of word 304.
        /// </summary>
        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 64;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 128 of word 304.
        /// </summary>
        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 128;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 256 of word 304.
        /// </summary>
        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 256;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Bit value 1024, the highest bit of word 304 used in this view.
        /// </summary>
        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 104);
            ushort bitValue = 1024;

            SettingBitValue3(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// The contact delay times start at 305. Each is 1 to 250 seconds, with 0 as unused.
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 105);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 306, with the same delay pattern.
        /// </summary>
        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 106);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 307.
        /// </summary>
        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 107);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 308.
        /// </summary>
        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 108);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 309.
        /// </summary>
        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 109);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 310.
        /// </summary>
        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 110);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 311.
        /// </summary>
        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 111);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 312.
        /// </summary>
        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 112);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 313.
        /// </summary>
        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 113);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 315. The delay addresses run from 305 to 313 and then continue at 315.
        /// </summary>
        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 115);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("sec");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Opens the 15-step dialog modally. The null check prevents a second instance while one
        /// exists, and the field is cleared after ShowDialog returns so the button works again the
        /// next time.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                // The dialog receives this view's model instance, so it works with the same object
                // that UpdateUI refreshes.
                Setup15step = new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20(this.model);
                // The dialog is owned by the manager's owner window rather than by this view.
                Setup15step.Owner = XProtocolManager.Instance().Owner;

                // Step temperatures and run times are interleaved: step 1 uses 317 and 318, step 2
                // uses 319 and 320, and so on, two apart.
                ushort setTempAddr = (ushort)(200 + 117);
                ushort setRunTimeAddr = (ushort)(200 + 118);
                // The loop covers the length of the dialog's setTempAddr array and indexes
                // setRunTimeAddr with the same i, so that array must be at least as long. With 15
                // slots, the last pair is 345 and 346, which is where the switch in
                // btnSetup15step_Click ends.
                for (int i = 0; i < Setup15step.setTempAddr.Length; i++)
                {
                    Setup15step.setTempAddr[i] = setTempAddr;
                    Setup15step.setRunTimeAddr[i] = setRunTimeAddr;
                    setTempAddr += 2;
                    setRunTimeAddr += 2;
                }
                // The operation type at 261 and the step count at 316 are the dialog's other two
                // addresses, and both are handled in btnSetup15step_Click.
                Setup15step.setTypeAddr = (ushort)(200 + 61);
                Setup15step.setStepAddr = (ushort)(200 + 116);
                // The dialog reports clicks by address through this delegate, and this view opens
                // the matching setup editor.
                Setup15step.SetBtnHandler += new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
                // ShowDialog blocks until the dialog closes, and only then is the field cleared.
                Setup15step.ShowDialog();
                Setup15step = null;
            }
        }

        /// <summary>
        /// Dispatches a click from the 15-step dialog by address. Each case passes a localized
        /// title string instead of a sender, plus the current value from the model or from
        /// recent_data; addresses not listed are ignored.
        /// </summary>
        private void btnSetup15step_Click(ushort addr)
        {
            switch (addr)
            {
                case (ushort)(200 + 61):
                    ListValueItems items1 = new ListValueItems();
                    items1.Add(0, Res2Str("normal"));
                    items1.Add(1, Res2Str("step_2"));
                    items1.Add(2, Res2Str("general_operation_after_step"));

                    // Uses recent_data[61] as the current value and passes false where this view's
                    // own list handlers pass true.
                    SetupControllerListValue(
                        Res2Str("operation_type"),
                        controller.recent_data[addr - 200],
                        addr, false, items1);
                    break;
                case (ushort)(200 + 116):
                    // Step count at 316: whole numbers from 1 to 15, with the current value taken
                    // from model.SetRunStep. The unit label reuses the step_2 resource.
                    SetupControllerValue(Res2Str("run_step"), this.model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1.0, 15.0);
                    break;
                // The odd addresses 317 to 345 are the 15 step temperatures. Each allows -90.0 to
                // 50.0 ℃ with factor 10.0 and takes its current value from the matching model
                // property.
                case (ushort)(200 + 117): SetupControllerValue(Res2Str("step1_2"), this.model.StepSet01Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 119): SetupControllerValue(Res2Str("step2_2"), this.model.StepSet02Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 121): SetupControllerValue(Res2Str("step3_2"), this.model.StepSet03Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 123): SetupControllerValue(Res2Str("step4_2"), this.model.StepSet04Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 125): SetupControllerValue(Res2Str("step5_2"), this.model.StepSet05Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 127): SetupControllerValue(Res2Str("step6_2"), this.model.StepSet06Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 129): SetupControllerValue(Res2Str("step7_2"), this.model.StepSet07Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 131): SetupControllerValue(Res2Str("step8_2"), this.model.StepSet08Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 133): SetupControllerValue(Res2Str("step9_2"), this.model.StepSet09Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 135): SetupControllerValue(Res2Str("step10_2"), this.model.StepSet10Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 137): SetupControllerValue(Res2Str("step11_2"), this.model.StepSet11Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 139): SetupControllerValue(Res2Str("step12_2"), this.model.StepSet12Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 141): SetupControllerValue(Res2Str("step13_2"), this.model.StepSet13Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 143): SetupControllerValue(Res2Str("step14_2"), this.model.StepSet14Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                case (ushort)(200 + 145): SetupControllerValue(Res2Str("step15_2"), this.model.StepSet15Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0); break;
                // The even addresses 318 to 346 are the step run times, in whole hours from 0 to
                // 999 with factor 1.
                case (ushort)(200 + 118):
                    SetupControllerValue(Res2Str("step1_2"), this.model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 120):
                    SetupControllerValue(Res2Str("step2_2"), this.model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 122):
                    SetupControllerValue(Res2Str("step3_2"), this.model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 124):
                    SetupControllerValue(Res2Str("step4_2"), this.model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 126):
                    SetupControllerValue(Res2Str("step5_2"), this.model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 128):
                    SetupControllerValue(Res2Str("step6_2"), this.model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 130):
                    SetupControllerValue(Res2Str("step7_2"), this.model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 132):
                    SetupControllerValue(Res2Str("step8_2"), this.model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 134):
                    SetupControllerValue(Res2Str("step9_2"), this.model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 136):
                    SetupControllerValue(Res2Str("step10_2"), this.model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 138):
                    SetupControllerValue(Res2Str("step11_2"), this.model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 140):
                    SetupControllerValue(Res2Str("step12_2"), this.model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 142):
                    SetupControllerValue(Res2Str("step13_2"), this.model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 144):
                    SetupControllerValue(Res2Str("step14_2"), this.model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                case (ushort)(200 + 146):
                    SetupControllerValue(Res2Str("step15_2"), this.model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0); break;
                // Any other address does nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Address 369: -1.0 to 50.0 kgf/㎠ with factor 10.0 and -11 as the matched unused value,
        /// compared raw against recent_data[169].
        /// </summary>
        private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 169);
            double minValue = -1.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -11,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Address 370, with the same -1.0 to 50.0 range and -11 matched value.
        /// </summary>
        private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 170);
            double minValue = -1.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -11,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Address 371, with the same pattern.
        /// </summary>
        private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 171);
            double minValue = -1.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -11,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Address 372, the last of the four limits at 369 to 372.
        /// </summary>
        private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 172);
            double minValue = -1.0f;
            double maxValue = 50.0f;
            string unitString = "kgf/㎠";

            string rangeValue = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -11,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Defrost toggle on the defrost image, with the same missing-controller guard as the power
        /// image.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // Like the power image, it passes address 0x00F3 (243) and recent_data[43]. The two
            // further constants go unchanged to SetupChangeDefrostValue.
            SetupChangeDefrostValue((ushort)0x00F3, (ushort)controller.recent_data[43], (ushort)0x0020, (ushort)0x2000);
        }

        /// <summary>
        /// Address 376: a two-choice list.
        /// </summary>
        private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 176);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_stop"));
            items.Add(1, Res2Str("low_high_step_stop"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 377: 1 to 250 minutes, with range text built by Range2Str and 0 as unused.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 177);
            double minValue = 1.0f;
            double maxValue = 250.0f;
            string unitString = Res2Str("minute");

            string rangeValue = Range2Str(
                string.Format("{0}~{1}", minValue, maxValue),
                unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 379: -50.0 to 150.0 ℃ with factor 10.0 and -501 as the matched unused value. The
        /// F1 format makes the text "-50.0~150.0".
        /// </summary>
        private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 179);
            double minValue = -50.0f;
            double maxValue = 150.0f;
            string unitString = "℃";

            string rangeValue = Range2Str(
                string.Format("{0:F1}~{1:F1}", minValue, maxValue),
                unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                10.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                -501,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == -501);
        }

        /// <summary>
        /// Address 378: a two-choice list. It sits between 377 and 379 in address order.
        /// </summary>
        private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 178);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indi_op"));
            items.Add(1, Res2Str("high_step_triggered"));

            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 380: 0.1 to 10.0 kgf/㎠.
        /// </summary>
        private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 180);
            double minValue = 0.1;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = Range2Str(string.Format("{0:F1}~{1:F1}", minValue, maxValue), unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 381, with the same range as 380.
        /// </summary>
        private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 181);
            double minValue = 0.1;
            double maxValue = 10.0f;
            string unitString = "kgf/㎠";

            string rangeValue = Range2Str(string.Format("{0:F1}~{1:F1}", minValue, maxValue), unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 395 switches the low-step group on or off with a 0/1 list; 396 and 397 below
        /// hold its set value and delay.
        /// </summary>
        private void btnSetupLSLPOPDP_Use_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 195);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                this.controller.recent_data[addr - 200],
                addr, true, items);
        }

        /// <summary>
        /// Address 396: 0.0 to 20.0 kgf/㎠ with factor 10.0.
        /// </summary>
        private void btnSetupLSLPOPDP_Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 196);
            double minValue = 0.0f;
            double maxValue = 20.0f;
            string unitString = "kgf/㎠";

            string rangeValue = Range2Str(string.Format("{0:F1}~{1:F1}", minValue, maxValue), unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 397: 1 to 60 minutes, with 0 as unused.
        /// </summary>
        private void btnSetupLSLPOPDP_Delaytime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 197);
            double minValue = 1.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 398 is the same 0/1 switch for the high-step group, with 399 and 400 following
        /// it.
        /// </summary>
        private void btnSetupHSLPOPDP_Use_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 198);
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                this.controller.recent_data[addr - 200],
                addr, true, items);
        }

        /// <summary>
        /// Address 399: 0.0 to 20.0 kgf/㎠ with factor 10.0.
        /// </summary>
        private void btnSetupHSLPOPDP_Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 199);
            double minValue = 0.0f;
            double maxValue = 20.0f;
            string unitString = "kgf/㎠";

            string rangeValue = Range2Str(string.Format("{0:F1}~{1:F1}", minValue, maxValue), unitString);

            ParameterSetupControllerValue(sender, unitString, addr, 10.0f, rangeValue, minValue, maxValue);
        }

        /// <summary>
        /// Address 400: 1 to 60 minutes, with 0 as unused.
        /// </summary>
        private void btnSetupHSLPOPDP_Delaytime_Click(object sender, RoutedEventArgs e)
        {
            // 200 + 200 gives 400, which is read back from recent_data[200], the highest offset
            // this view uses.
            ushort addr = (ushort)(200 + 200);
            double minValue = 1.0f;
            double maxValue = 60.0f;
            string unitString = Res2Str("minute");

            string rangeValue = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unitString);

            SetupControllerValue_SingleMatchedValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue,
                true,
                0,
                Res2Str("unused"),
                this.controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Opens the defrost schedule dialog, building a fresh window on each click. Its chart is
        /// addressed with equipment number 0 and the controller's converter and controller IDs, so
        /// a controller must be set.
        /// </summary>
        private void btnSetupDefrostSchedule_MouseUp(object sender, RoutedEventArgs e)
        {
            // The field is assigned before ShowDialog so that UpdateUI can push live times into
            // the chart while the dialog is open.
            defrostScheduleWnd = new ScheduleChart12stepWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // Edits made in the chart come back through ChangeDefrostTime as a packed byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl12step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from touching the closed window.
            defrostScheduleWnd = null;
        }
        /// <summary>
        /// Unpacks the chart's buffer. Bytes 0 and 1 are the converter ID, read by BitConverter in
        /// host byte order, followed by one byte each for controller ID, equipment number, step
        /// count, hour and minute. The buffer needs at least 7 bytes, and a shorter one throws
        /// here, outside the try block of the called method.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Forwards the unpacked fields; the step count selects the target address there.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }
        /// <summary>
        /// Writes one schedule start time to the controller. Steps 1 to 12 map to addresses 383 to
        /// 394, and the hour and minute are packed into one 16-bit value. Exceptions are caught and
        /// logged rather than passed back to the chart.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // Without a controller, nothing is written and no message is shown.
                if (this.controller != null)
                {
                    ushort addr = 0;
                    // Step n maps to 382 + n, so step 1 is 383 and step 12 is 394. Any other count
                    // matches no case, and addr stays 0.
                    switch (count)
                    {
                        case 1: addr = (ushort)(200 + 183); break;
                        case 2: addr = (ushort)(200 + 184); break;
                        case 3: addr = (ushort)(200 + 185); break;
                        case 4: addr = (ushort)(200 + 186); break;
                        case 5: addr = (ushort)(200 + 187); break;
                        case 6: addr = (ushort)(200 + 188); break;
                        case 7: addr = (ushort)(200 + 189); break;
                        case 8: addr = (ushort)(200 + 190); break;
                        case 9: addr = (ushort)(200 + 191); break;
                        case 10: addr = (ushort)(200 + 192); break;
                        case 11: addr = (ushort)(200 + 193); break;
                        case 12: addr = (ushort)(200 + 194); break;
                    }

                    // On a little-endian host, BitConverter reads data[0] as the low byte, so the
                    // value is hour * 256 + minute; for example, 06:30 becomes 0x061E, which is
                    // 1566.
                    byte[] data = new byte[2];
                    data[1] = hour;
                    data[0] = minute;
                    ushort value = BitConverter.ToUInt16(data, 0);

                    // The localized format string receives count, hour and minute as arguments 0,
                    // 1 and 2.
                    string desc = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // Sends the packed value to the chosen address, with the description used as
                    // the text for the change.
                    SetValueForController(
                        addr,
                        value,
                        desc);
                }
            }
            catch (Exception e)
            {
                // Logs the message and stack trace; the caller gets no signal that the write
                // failed.
                Logging.PrintLog("DV_BRCOILTYPEDDC470V231::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);           
            }
        }
        
        /// <summary>
        /// Address 382 holds the number of schedule steps, in whole numbers from 1 to 12. That
        /// matches the twelve start times UpdateUI sends to the chart, and it sits just before the
        /// step addresses 383 to 394.
        /// </summary>
        private void btnDeforstScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)(200 + 182);
            double minValue = 1.0f;
            double maxValue = 12.0f;
            string unitString = Res2Str("step");

            string rangeValue = Range2Str(string.Format("{0}~{1}", minValue, maxValue), unitString);

            ParameterSetupControllerValue(
                sender,
                unitString,
                addr,
                1.0f,
                rangeValue,
                minValue,
                maxValue);
        }
    }
}
