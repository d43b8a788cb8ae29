/*
 * Hosts the WPF detail view for one controller model. It shows live data through a model declared
 * in the XAML resources and lets the user write setpoints, options and flags back to numbered
 * controller addresses. Incoming frames pass through UpdateUI into the model. Each handler picks a
 * fixed address, range, unit and scale, reads the present raw value from controller.recent_data at
 * index address minus 200, and hands everything to a shared setup helper. Numeric items either
 * accept a value in range or also offer an "unused" choice tied to one raw sentinel; option items
 * offer an indexed list; flag items change one bit of a shared word. A modal fifteen-step window
 * is loaded with this view's address table and calls back into it for each address the user picks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_BRCOILTYPEDDC470V223.xaml
    /// </summary>
    public partial class DV_BRCOILTYPEDDC470V223 : BaseDetailView
    {
        /// <summary>
        /// View model looked up from the XAML resource named "model". UpdateUI and InitializeUI
        /// both dereference it. If that resource is absent or of another type, the `as` cast leaves
        /// this null and those calls throw.
        /// </summary>
        DetailView.Models.DV_BRCOILTYPEDDC470V223Model model;
        /// <summary>
        /// Holds the step window only while it is open. The show handler tests it for null before
        /// creating one and sets it back to null after ShowDialog returns.
        /// </summary>
        SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
        /// <summary>
        /// Parameterless constructor: it does not assign controller. Handlers that read
        /// controller.recent_data, which is most of them, need a controller in place before they
        /// are clicked.
        /// </summary>
        public DV_BRCOILTYPEDDC470V223()
        {
            // Must run before the resource lookup below, because the "model" resource only exists
            // once the XAML has been loaded.
            InitializeComponent();
            this.Init();
            // Reads the resource after Init. Init has an empty body, so this order and the reverse
            // order in the other constructor behave the same.
            model = this.Resources["model"] as DetailView.Models.DV_BRCOILTYPEDDC470V223Model;
        }
        // 팝업을 띄우기 위한 생성자
        public DV_BRCOILTYPEDDC470V223(Common.Controller ctrl, string controllerName)
        {
            // Loads the XAML first so that both txtDetailController and the "model" resource exist
            // for the next steps.
            InitializeComponent();
            // Puts the name passed by the opener into the header text block of the popup.
            UpdateTextBlock(this.txtDetailController, controllerName);
            // Gives every handler the source of its current values. The power and defrost handlers
            // also check this reference for null before using it.
            this.controller = ctrl;
            // Same lookup as in the parameterless constructor; it stays null if the resource is
            // missing or has another type.
            model = this.Resources["model"] as DetailView.Models.DV_BRCOILTYPEDDC470V223Model;
            this.Init();
        }
        private void Init()
        {

        }
        /// <summary>
        /// Passes each received frame to model.Update. Null or zero-length frames return early, so
        /// the displayed values stay as they were and the model never sees an empty buffer.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            model.Update(data);
        }
        /// <summary>
        /// Delegates resetting the displayed values entirely to model.Init; the view itself keeps
        /// no copy of them.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        /// <summary>
        /// Changes run state through the word at address 243. With no controller there is no
        /// recent_data to read, so it shows the localized invalid-controller error and stops.
        /// Otherwise it passes the address, that word's present value from recent_data[43] (243 −
        /// 200) and the mask 0x0001 to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The defrost handler reads the same word, recent_data[43], with masks 0x0020 and
            // 0x2000, so power and defrost must keep using different bits.
            SetupChangePowerValue((ushort)243, (ushort)this.controller.recent_data[43], (ushort)0x0001);
        }
        /// <summary>
        /// Setpoint at 248 with scale 10 and limits −90 to 50 ℃. The range text comes from a
        /// literal through Range2Str, so changing the limits means editing both the literal and the
        /// two numbers.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // The literal "-90.0~50.0" and the numeric limits −90 and 50 state the same range
            // twice and must be kept equal.
            SetupControllerValue(sender, "℃", (ushort)248, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
        }
        /// <summary>
        /// Item at 249 with scale 10 and limits 0.2 to 20 ℃. Its range literal "0.2~20.0" repeats
        /// those limits in the same way as the setpoint above.
        /// </summary>
        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)249, 10, this.Range2Str("0.2~20.0", "℃"), 0.2, 20);
        }
        /// <summary>
        /// Seconds item at 251, range 1–250, scale 1. The matched-value variant adds an "unused"
        /// choice stored as raw 0, which is one below the minimum. The last argument is true when
        /// recent_data[51] currently equals 0.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            // Formats the localized range label, a colon, min~max and the unit. Doubles 1 and 250
            // print without decimals, giving the label, ":1~250" and the seconds text.
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            // The index addr − 200 maps register 251 to recent_data[51]. Every handler in this
            // view relies on recent_data position 0 standing for address 200.
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 252, 1–250, with the same "unused" choice stored as raw 0.
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 252;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 253. Its upper limit is 600 rather than the 250 used by its neighbours;
        /// raw 0 still means "unused".
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 253;
            Double min = 1;
            Double max = 600;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 254, 1–250, with 0 as the "unused" raw value.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 254;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 255, 1–250, with 0 as the "unused" raw value.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 255;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 256, 1–250, with 0 as the "unused" raw value.
        /// </summary>
        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 256;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Minutes item at 257, 1–60. Unlike its neighbours it goes through
        /// ParameterSetupControllerValue, so no "unused" choice mapped to 0 is offered.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 257;
            Double min = 1;
            Double max = 60;
            string strUnit = this.Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Hours item at 258, 1–24, where raw 0 is offered as "unused" and is flagged when
        /// recent_data[58] equals 0.
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 258;
            Double min = 1;
            Double max = 24;
            string strUnit = this.Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Seconds item at 259. Its upper limit is 360; raw 0 is the "unused" choice.
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 259;
            Double min = 1;
            Double max = 360;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Pressure item at 356, 0.0–50.0 kgf/㎠. It uses scale 10, which this view pairs with every
        /// one-decimal item, and has no "unused" choice because 0 lies inside the range.
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 356;
            Double min = 0.0;
            Double max = 50.0;
            string strUnit = "kgf/㎠";
            // The {1:F1} and {2:F1} specifiers force one decimal, so the limits print as 0.0~50.0
            // even though they are whole numbers.
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure item at 357 with the same 0.0–50.0 limits and scale 10 as the item at 356.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 357;
            Double min = 0.0;
            Double max = 50.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Two-entry option list at 360. The keys 0 and 1 are the raw values written, and
        /// recent_data[160] is passed as the current raw value.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 360;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("pump_down"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Pressure item at 363, 0.0–15.0 kgf/㎠, scale 10.
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 363;
            Double min = 0.0;
            Double max = 15.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure deviation at 364. Its minimum is 0.1, so the range text reads 0.1~10.0.
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;
            Double min = 0.1;
            Double max = 10.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Option list at 373 with raw values 0 and 1. The current value comes from
        /// recent_data[173].
        /// </summary>
        private void btnParamDO7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 373;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_pressure"));
            items.Add(1, Res2Str("expansion_tank"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }
        /// <summary>
        /// Option list at 260 with raw values 0 and 1.
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 260;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("coil_type"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Three-entry option list at 261. The step window's callback builds the same three entries
        /// for 261, so both lists must change together.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 261;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("step_2"));
            items.Add(2, Res2Str("general_operation_after_step"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Three-entry option list at 262 with raw values 0, 1 and 2.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 262;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Minutes item at 263. Its minimum is 0, so 0 is an ordinary value here and not an
        /// "unused" marker.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            Double min = 0;
            Double max = 60;
            string strUnit = this.Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }

        /// <summary>
        /// Minutes item at 264, 0–60, handled the same way as the item at 263.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 264;
            Double min = 0;
            Double max = 60;
            string strUnit = this.Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Pressure setpoint at 265, 0.0–35.0 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            Double min = 0;
            Double max = 35.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Deviation at 266 with whole-number limits 1 and 5. The F1 format still shows them as
        /// 1.0~5.0.
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 266;
            Double min = 1;
            Double max = 5;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Setpoint at 271. It is paired with the deviation at 272 and uses the same limits as
        /// 265/266.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            Double min = 0;
            Double max = 35.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Deviation at 272, 1.0–5.0 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            Double min = 1;
            Double max = 5;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Setpoint at 361. It is paired with 362, so this pair sits apart from 271/272 in the
        /// address map.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 361;
            Double min = 0;
            Double max = 35.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Deviation at 362, 1.0–5.0 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 362;
            Double min = 1;
            Double max = 5;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Temperature setpoint at 269, −90.0 to 50.0 ℃, scale 10. These are the same limits as the
        /// main setpoint at 248, but here the range text is built by string.Format.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            Double min = -90;
            Double max = 50;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Temperature deviation at 270, 0.2–20.0 ℃, matching the limits of the item at 249.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 270;
            Double min = 0.2;
            Double max = 20;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure item at 374. Its minimum is −1, so the range text reads −1.0~50.0.
        /// </summary>
        private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 374;
            Double min = -1;
            Double max = 50;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Deviation at 375, 0.1–10.0 kgf/㎠, scale 10.
        /// </summary>
        private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 375;
            Double min = 0.1;
            Double max = 10;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Three-entry option list at 273. In this list raw 0 is a listed "unused" entry rather
        /// than a sentinel outside a numeric range.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Minutes item at 274, 1–60. It has no "unused" choice because it goes through
        /// ParameterSetupControllerValue.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;
            Double min = 1;
            Double max = 60;
            string strUnit = this.Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Two-entry option list at 275 with raw values 0 and 1.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_cycle"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Hours item at 276, 1–24, scale 1.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;
            Double min = 1;
            Double max = 24;
            string strUnit = this.Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Hours item at 277 with the same 1–24 limits as 276.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;
            Double min = 1;
            Double max = 24;
            string strUnit = this.Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Minutes item at 278, 1–250. Raw 0 is the "unused" choice and is flagged when
        /// recent_data[78] equals 0.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("minute");
            // Builds the text as "1~250" and lets Range2Str add the unit. This matches the
            // setpoint buttons' style rather than the label:min~max style used by most handlers.
            string strRange = this.Range2Str(string.Format("{0}~{1}", min, max), strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Flag in the word at 279. The literal 00001 is decimal 1, the same mask as 0x0001. The
        /// mask is passed twice, followed by the two labels with "used" first.
        /// </summary>
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort bit = 00001;
            this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 0x0002 of the word at 279. The three sensor flags share this word, so each handler
        /// must keep its own distinct mask.
        /// </summary>
        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort bit = 0x0002;
            this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 0x0004 of the word at 279, the third flag sharing that word.
        /// </summary>
        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ushort bit = 0x0004;
            this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Option list at 281. Here the choice is stored as a whole value, 0 or 1, rather than as a
        /// bit of the word at 279.
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 281;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Calibration offset at 286, −9.9 to 9.9 ℃, scale 10. It has no "unused" choice, since 0
        /// lies inside the range.
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Offset at 288, ±9.9 ℃. The evaporator offset sits between these at 287, further down.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 292, ±9.9 kgf/㎠, scale 10.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 292;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 293, ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 293;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 294, ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 294;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 295, ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 295;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 358, ±9.9 kgf/㎠. It sits outside the 292–295 block.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 358;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Pressure offset at 359, ±9.9 kgf/㎠.
        /// </summary>
        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 359;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Temperature offset at 287, ±9.9 ℃, scale 10.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            Double min = -9.9;
            Double max = 9.9;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Option list at 296. Entries 1 and 2 use fixed text, not Res2Str, so only entry 0 is
        /// localized.
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Option list at 297 with the same three entries as 296.
        /// </summary>
        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 297;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Percent offset at 300, −20 to 20 with scale 1, so whole percentages only.
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 300;
            Double min = -20;
            Double max = 20;
            string strUnit = "%";
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Percent offset at 301, −20 to 20, scale 1.
        /// </summary>
        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 301;
            Double min = -20;
            Double max = 20;
            string strUnit = "%";
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 1, strRange, min, max);
        }
        /// <summary>
        /// Three fixed, unlocalized choices at 298 with raw values 0, 1 and 2.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 298;
            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Same three choices at 299.
        /// </summary>
        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;
            ListValueItems items = new ListValueItems();
            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);

        }
        /// <summary>
        /// Temperature limit at 302, −90 to 80 ℃, scale 10. The "unused" raw value −901 lies just
        /// below the scaled minimum (−90 × 10 = −900), outside the valid range. The last argument
        /// is true when recent_data[102] equals −901.
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 302;
            Double min = -90;
            Double max = 80;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }
        /// <summary>
        /// Temperature limit at 303 with the same −90 to 80 ℃ range and −901 sentinel.
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 303;
            Double min = -90;
            Double max = 80;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }
        /// <summary>
        /// Pressure limit at 365, −1.0 to 35.0, scale 10. The "unused" raw value −11 is one step
        /// below −1 × 10 = −10.
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 365;
            Double min = -1;
            Double max = 35.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Pressure limit at 366 with the same range and −11 sentinel as 365.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 366;
            Double min = -1;
            Double max = 35.0;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Temperature limit at 367, −40 to 40 ℃. The sentinel −401 follows the same rule: one step
        /// below −40 × 10 = −400.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 367;
            Double min = -40;
            Double max = 40;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -401, Res2Str("unused"), controller.recent_data[addr - 200] == -401);
        }
        /// <summary>
        /// Deviation at 368, 1.0–10.0 ℃, with no sentinel.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 368;
            Double min = 1;
            Double max = 10;
            string strUnit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }
        /// <summary>
        /// Contact-type flag: each handler of this group writes one bit of the word at 304,
        /// labelled N.C and N.O.
        /// </summary>
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0001;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0002 of the word at 304.
        /// </summary>
        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0002;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 0x0004 of the word at 304.
        /// </summary>
        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0004;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0008 of the word at 304.
        /// </summary>
        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0008;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 0x0010 of the word at 304.
        /// </summary>
        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0010;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0020 of the word at 304.
        /// </summary>
        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0020;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 0x0040 of the word at 304.
        /// </summary>
        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0040;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0080 of the word at 304.
        /// </summary>
        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0080;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 0x0100 of the word at 304.
        /// </summary>
        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0100;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 0x0400 of the word at 304. Every flag in this word needs a mask distinct from the
        /// others listed above.
        /// </summary>
        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ushort bit = 0x0400;
            this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Delay at 305, 1–250 s, with 0 as "unused". Addresses 305–313 and 315 carry the delay
        /// times for the contact flags above.
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 306, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 306;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 307, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 307;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 308, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 308;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Delay at 309, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 309;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 310, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 310;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Delay at 311, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 311;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 312, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 312;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Delay at 313, 1–250 s, with 0 as "unused".
        /// </summary>
        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 313;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Delay at 315, 1–250 s, with 0 as "unused"; recent_data[115] holds its current value.
        /// </summary>
        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 315;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);

        }
        /// <summary>
        /// Opens the step window modally. The null test on the field keeps a second instance from
        /// being built while one is open. The window gets the shared model, its owner, an address
        /// table, and a callback that runs this view's editors.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                this.Setup15step = new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
                // Taking the owner from XProtocolManager ties the dialog to the application's
                // owner window rather than to this control.
                this.Setup15step.Owner = XProtocolManager.Instance().Owner;

                // Temperature and run-time addresses interleave in pairs: step i uses 317 + 2i and
                // 318 + 2i. For example, i = 0 gives 317/318, i = 2 gives 321/322, and with
                // fifteen entries the last is 345/346, matching the callback's cases.
                ushort tempAddr = 317, timeAddr = 318;
                for (int i = 0; i < this.Setup15step.setTempAddr.Length; i++)
                {
                    this.Setup15step.setTempAddr[i] = tempAddr;
                    // The loop is bounded by setTempAddr.Length but also writes setRunTimeAddr, so
                    // the run-time array must be at least as long.
                    this.Setup15step.setRunTimeAddr[i] = timeAddr;
                    tempAddr += 2;
                    timeAddr += 2;
                }

                // The run-type address 261 and step-count address 316 must match the cases handled
                // in btnSetup15step_Click.
                this.Setup15step.setTypeAddr = 261;
                this.Setup15step.setStepAddr = 316;
                // The window calls btnSetup15step_Click with the address behind whichever of its
                // buttons was pressed.
                this.Setup15step.SetBtnHandler += new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
                // ShowDialog blocks until the window closes. Clearing the field afterwards lets
                // the next click build a fresh window with its own subscription.
                this.Setup15step.ShowDialog();
                Setup15step = null;
            }
        }
        /// <summary>
        /// Dispatches a step-window request by address. Apart from 261, these use the title-text
        /// overloads and take current values from the model's properties rather than recent_data.
        /// An address without a case does nothing.
        /// </summary>
        private void btnSetup15step_Click(ushort addr)
        {
            switch (addr)
            {
                case 261:
                    {
                        ListValueItems items = new ListValueItems();
                        items.Add(0, Res2Str("normal"));
                        items.Add(1, Res2Str("step_2"));
                        items.Add(2, Res2Str("general_operation_after_step"));
                        // Same entries as btnOSRunType_Click, but with a title string instead of
                        // the sender and false instead of true for the flag argument.
                        this.SetupControllerListValue(Res2Str("operation_type"), this.controller.recent_data[addr - 200], addr, false, items);
                        break;
                    }

                case 316:
                    // Step count at 316, 1–15, with "step_2" localized text as the unit; its
                    // current value comes from model.SetRunStep.
                    this.SetupControllerValue(Res2Str("run_step"), this.model.SetRunStep, Res2Str("step_2"), addr, 1, this.Range2Str("1~15", Res2Str("step_2")), 1, 15);
                    break;
                case 317:
                    // Step temperatures sit at 317 + 2(n − 1) for step n; step 1 is at 317 and
                    // step 15 at 345. Each uses scale 10 and −90 to 50 ℃, the same as the main
                    // setpoint.
                    this.SetupControllerValue(Res2Str("step1_2"), this.model.StepSet01Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 319:
                    this.SetupControllerValue(Res2Str("step2_2"), this.model.StepSet02Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 321:
                    this.SetupControllerValue(Res2Str("step3_2"), this.model.StepSet03Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 323:
                    this.SetupControllerValue(Res2Str("step4_2"), this.model.StepSet04Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 325:
                    this.SetupControllerValue(Res2Str("step5_2"), this.model.StepSet05Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 327:
                    this.SetupControllerValue(Res2Str("step6_2"), this.model.StepSet06Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 329:
                    this.SetupControllerValue(Res2Str("step7_2"), this.model.StepSet07Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 331:
                    this.SetupControllerValue(Res2Str("step8_2"), this.model.StepSet08Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 333:
                    this.SetupControllerValue(Res2Str("step9_2"), this.model.StepSet09Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 335:
                    this.SetupControllerValue(Res2Str("step10_2"), this.model.StepSet10Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 337:
                    this.SetupControllerValue(Res2Str("step11_2"), this.model.StepSet11Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 339:
                    this.SetupControllerValue(Res2Str("step12_2"), this.model.StepSet12Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 341:
                    this.SetupControllerValue(Res2Str("step13_2"), this.model.StepSet13Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 343:
                    this.SetupControllerValue(Res2Str("step14_2"), this.model.StepSet14Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 345:
                    this.SetupControllerValue(Res2Str("step15_2"), this.model.StepSet15Temp, "℃", addr, 10, this.Range2Str("-90.0~50.0", "℃"), -90, 50);
                    break;
                case 318:
                    // Step run times sit at 318 + 2(n − 1); step 1 is at 318 and step 15 at 346.
                    // They use 0–999 hours with scale 1 and no "unused" sentinel, so 0 is an
                    // ordinary value.
                    this.SetupControllerValue(Res2Str("step1_2"), this.model.StepSet01RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 320:
                    this.SetupControllerValue(Res2Str("step2_2"), this.model.StepSet02RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 322:
                    this.SetupControllerValue(Res2Str("step3_2"), this.model.StepSet03RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 324:
                    this.SetupControllerValue(Res2Str("step4_2"), this.model.StepSet04RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 326:
                    this.SetupControllerValue(Res2Str("step5_2"), this.model.StepSet05RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 328:
                    this.SetupControllerValue(Res2Str("step6_2"), this.model.StepSet06RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 330:
                    this.SetupControllerValue(Res2Str("step7_2"), this.model.StepSet07RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 332:
                    this.SetupControllerValue(Res2Str("step8_2"), this.model.StepSet08RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 334:
                    this.SetupControllerValue(Res2Str("step9_2"), this.model.StepSet09RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 336:
                    this.SetupControllerValue(Res2Str("step10_2"), this.model.StepSet10RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 338:
                    this.SetupControllerValue(Res2Str("step11_2"), this.model.StepSet11RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 340:
                    this.SetupControllerValue(Res2Str("step12_2"), this.model.StepSet12RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 342:
                    this.SetupControllerValue(Res2Str("step13_2"), this.model.StepSet13RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 344:
                    this.SetupControllerValue(Res2Str("step14_2"), this.model.StepSet14RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
                case 346:
                    this.SetupControllerValue(Res2Str("step15_2"), this.model.StepSet15RunTime, this.Res2Str("hours"), addr, 1, this.Range2Str("0~999", Res2Str("hours")), 0, 999);
                    break;
            }
        }
        /// <summary>
        /// Pressure limit at 369, −1.0 to 50.0, scale 10, with −11 (one step below −10) as
        /// "unused".
        /// </summary>
        private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 369;
            Double min = -1;
            Double max = 50;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Pressure limit at 370 with the same range and −11 sentinel.
        /// </summary>
        private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 370;
            Double min = -1;
            Double max = 50;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Pressure limit at 371 with the same range and −11 sentinel.
        /// </summary>
        private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            Double min = -1;
            Double max = 50;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Pressure limit at 372 with the same range and −11 sentinel.
        /// </summary>
        private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 372;
            Double min = -1;
            Double max = 50;
            string strUnit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", this.Res2Str("range"), min, max, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Changes defrost state through the same word at 243 that the power button uses. Without a
        /// controller it shows the invalid-controller error and stops; otherwise it passes the
        /// present word and the two masks 0x0020 and 0x2000 to SetupChangeDefrostValue.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue((ushort)243, (ushort)this.controller.recent_data[43], (ushort)0x0020, (ushort)0x2000);
        }
        /// <summary>
        /// Two-entry option list at 376 with raw values 0 and 1.
        /// </summary>
        private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 376;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("high_step_stop"));
            items.Add(1, Res2Str("low_high_step_stop"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Minutes item at 377, 1–250, with 0 as "unused"; its range text is built through
        /// Range2Str like the item at 278.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 377;
            Double min = 1;
            Double max = 250;
            string strUnit = this.Res2Str("minute");
            string strRange = this.Range2Str(string.Format("{0}~{1}", min, max), strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Temperature at 379, −50.0 to 150.0 ℃, scale 10. The "unused" raw value −501 lies one
        /// step below −50 × 10 = −500.
        /// </summary>
        private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 379;
            Double min = -50.0;
            Double max = 150.0;
            string strUnit = "℃";
            // "{0:F1}~{1:F1}" gives "-50.0~150.0" before Range2Str adds the unit.
            string strRange = this.Range2Str(string.Format("{0:F1}~{1:F1}", min, max), strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, min, max, true, -501, Res2Str("unused"), controller.recent_data[addr - 200] == -501);
        }
        /// <summary>
        /// Two-entry option list at 378. It sits between 377 and 379 in the address map despite its
        /// place in this class.
        /// </summary>
        private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 378;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indi_op"));
            items.Add(1, Res2Str("high_step_triggered"));
            this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        /// <summary>
        /// Deviation at 380, 0.1–10.0 kgf/㎠, scale 10, with range text from Range2Str.
        /// </summary>
        private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 380;
            Double min = 0.1;
            Double max = 10.0;
            string strUnit = "kgf/㎠";
            string strRange = this.Range2Str(string.Format("{0:F1}~{1:F1}", min, max), strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }

        /// <summary>
        /// Deviation at 381 with the same limits and scale as 380.
        /// </summary>
        private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 381;
            Double min = 0.1;
            Double max = 10.0;
            string strUnit = "kgf/㎠";
            string strRange = this.Range2Str(string.Format("{0:F1}~{1:F1}", min, max), strUnit);
            ParameterSetupControllerValue(sender, strUnit, addr, 10, strRange, min, max);
        }

    }
}
