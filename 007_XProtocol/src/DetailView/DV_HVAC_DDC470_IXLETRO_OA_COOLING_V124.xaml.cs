/*
 * Shows a controller's live HVAC state through a model declared in XAML and turns each setup
 * button into a bounded write to a numbered controller register. UpdateUI passes each received
 * data block to the model, then reapplies the main-display mode stored in the controller's
 * additional_List. Click handlers read current values from controller.recent_data to pre-fill
 * dialogs or derive bounds, then hand off to base-class helpers. Where a handler reads the value
 * it is about to change, index n pairs with register n + 200, for example recent_data[73] with
 * register 273. Init sets Ver130 from the controller's protocol key, which adds one analog-output
 * choice, and starts a one-second timer that blinks the STOP panel.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView {
    /// <summary>
    /// Interaction logic for DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124.xaml
    /// </summary>
    public partial class DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124 : BaseDetailView {
        /// <summary>
        /// Bound view model taken from the XAML resource named "model" in Init; UpdateUI, the list
        /// builders and the schedule dialog all go through it, so it is null until Init has run.
        /// </summary>
        DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124Model model;

        /// <summary>
        /// Kept as a field so the Loaded and Unloaded handlers attached in Init start and stop this
        /// same instance rather than a new one.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Builds the view without assigning controller itself, then runs the same Init as the
        /// other constructor.
        /// </summary>
        public DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124() {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Assigns controller before Init because Init reads controller.ProtocolKey. ControllerName
        /// is set afterwards because model is only fetched inside Init.
        /// </summary>
        public DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124(Controller ctrl) {
            InitializeComponent();
            controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }

        void Init() {
            // The model instance is the one declared in the XAML resources, so bindings and
            // code-behind share it; the as-cast yields null if the resource has another type.
            model = Resources["model"] as DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124Model;
            // Ver130 is decided once here by exact string equality with the protocol key; any
            // other key leaves it false. AOSetting reads it each time an output dialog opens.
            if(controller.ProtocolKey == "HVDDC470GAYOONOACOOLINGV130001")
                model.Ver130 = true;
            else
                model.Ver130 = false;

            // The timer toggles the STOP banner once per second, so it blinks with a 2-second
            // period. It is started unconditionally and runs while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1); // 1초
            stopFlickerTimer.Start();
            // Restarting on Loaded and stopping on Unloaded lets the same timer survive the view
            // being removed and re-added, with no ticks touching stkStop while the view is out of
            // the tree.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Toggles between Visible and Hidden rather than Collapsed, so the panel keeps its layout
        /// space and nearby controls do not shift on each blink. Any state other than Visible,
        /// including Collapsed, becomes Visible on the next tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e) {
            if(stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs for each received data block. The model parses the bytes first, then the
        /// main-display mode is reapplied from additional_List, so a change made through
        /// btnMainDisplay_Click shows up on the next update.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            model.Update(data);
            int mainDisplay = Convert.ToInt32(controller.additional_List["MainDisplay"]);
            string mainDisplayStr = string.Empty;
            // 1 selects OA cooling and 2 selects heat pump; every other value, including 0, falls
            // through to AHU. In each branch exactly one of the three flags ends up true.
            if(mainDisplay == 1) {
                model.MainDisplay_AHU = false;
                model.MainDisplay_OACooling = true;
                model.MainDisplay_Heatpump = false;
                mainDisplayStr = Res2Str("oa_cooling");
            }
            else if(mainDisplay == 2) {
                model.MainDisplay_AHU = false;
                model.MainDisplay_OACooling = false;
                model.MainDisplay_Heatpump = true;
                mainDisplayStr = Res2Str("heatpump");
            }
            else {
                model.MainDisplay_AHU = true;
                model.MainDisplay_OACooling = false;
                model.MainDisplay_Heatpump = false;
                mainDisplayStr = Res2Str("ahu");
            }
            // The label text is chosen in the same branch as the flags, so it always matches the
            // mode set above.
            UpdateTextBlock(txtMainDisplay, mainDisplayStr);
        }

        /// <summary>
        /// Choices for the AI1–AI4 sensor-type dialogs, with keys 0 to 14. Each label is a resource
        /// string followed directly by a one-letter suffix, so key 1 is the oa_temper text plus "N"
        /// while key 3 is the same text plus "A". Keys are the codes that each handler pairs with
        /// the current reading from recent_data.
        /// </summary>
        SetupWindows.ListValueItems AiSetting() {
            return new SetupWindows.ListValueItems() {
                { 0, Res2Str("unused")},
                { 1, string.Format("{0}N", Res2Str("oa_temper"))},
                { 2, string.Format("{0}N", Res2Str("sa_temper"))},
                { 3, string.Format("{0}A", Res2Str("oa_temper"))},
                { 4, string.Format("{0}A", Res2Str("oa_humi"))},
                { 5, string.Format("{0}A", Res2Str("ra_temp"))},
                { 6, string.Format("{0}A", Res2Str("ra_humi2"))},
                { 7, string.Format("{0}A", Res2Str("mix_temp"))},
                { 8, string.Format("{0}A", Res2Str("sa_temper"))},
                { 9, string.Format("{0}A", Res2Str("sa_humi"))},
                { 10,string.Format("{0}A", Res2Str("dp1"))},
                { 11,string.Format("{0}A", Res2Str("dp2"))},
                { 12,string.Format("{0}A", Res2Str("inlet_temper"))},
                { 13,string.Format("{0}A", Res2Str("outlet_temper"))},
                { 14,string.Format("{0}N", Res2Str("pre_temper"))},
            };
        }

        /// <summary>
        /// Choices for the AO1–AO4 output dialogs. Keys 0 to 15 are always present. Key 16,
        /// labelled BMS, is added only when Ver130 is true, so controllers with other protocol keys
        /// never see it. Keys 12 and 13 join the dp label and a fan label with no separator.
        /// </summary>
        SetupWindows.ListValueItems AOSetting() {
            var list = new SetupWindows.ListValueItems();

            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, Res2Str("oa_damper2"));
            list.Add(6, Res2Str("exhaust_damper"));
            list.Add(7, Res2Str("ra_damper2"));
            list.Add(8, Res2Str("sa_damper2"));
            list.Add(9, Res2Str("mix_damper"));
            list.Add(10, Res2Str("sa_fan"));
            list.Add(11, Res2Str("ea_fan"));
            list.Add(12, string.Format("{0}{1}", Res2Str("dp"), Res2Str("sa_fan")));
            list.Add(13, string.Format("{0}{1}", Res2Str("dp"), Res2Str("ea_fan")));
            list.Add(14, Res2Str("pre_cooling2"));
            list.Add(15, Res2Str("pre_heating2"));
            if(model.Ver130)
                list.Add(16, "BMS");

            return list;
        }

        /// <summary>
        /// Three condition codes, 0 to 2, shared by all four AO condition dialogs.
        /// </summary>
        SetupWindows.ListValueItems AOCondition() {
            return new SetupWindows.ListValueItems() {
                { 0, Res2Str("oa_operation")},
                { 1, Res2Str("normal_op")},
                { 2, Res2Str("auto_run")},
            };
        }

        /// <summary>
        /// Two-way alternation choice shared by the cooling, heating and humidify alternation
        /// dialogs.
        /// </summary>
        SetupWindows.ListValueItems Switching() {
            return new SetupWindows.ListValueItems() {
                { 0, Res2Str("sequencial_switching")},
                { 1, Res2Str("integral_shift")},
            };
        }

        /// <summary>
        /// Step-mode choices. The same labels get different codes in each variant: direct_prop is 2
        /// and inverse_prop is 3 when bHumi is true, but 5 and 6 otherwise, because the
        /// non-humidify list puts steps 2 to 4 first. The humidify dialog passes true; the cooling
        /// and heating dialogs pass false.
        /// </summary>
        SetupWindows.ListValueItems StepSetting(bool bHumi = false) {
            var list = new SetupWindows.ListValueItems();
            if(bHumi == true) {
                list.Add(0, Res2Str("unused"));
                // Step labels put the count in front of the resource text, giving "1" followed by
                // the step text.
                list.Add(1, string.Format("1{0}", Res2Str("step")));
                list.Add(2, Res2Str("direct_prop"));
                list.Add(3, Res2Str("inverse_prop"));
            }
            else {
                list.Add(0, Res2Str("unused"));
                list.Add(1, string.Format("1{0}", Res2Str("step")));
                list.Add(2, string.Format("2{0}", Res2Str("step")));
                list.Add(3, string.Format("3{0}", Res2Str("step")));
                list.Add(4, string.Format("4{0}", Res2Str("step")));
                list.Add(5, Res2Str("direct_prop"));
                list.Add(6, Res2Str("inverse_prop"));
            }

            return list;
        }

        /// <summary>
        /// Day codes run from 1 for Sunday to 7 for Saturday, with no key 0. Only the schedule
        /// day-of-week dialog uses this list.
        /// </summary>
        SetupWindows.ListValueItems DayOfWeek() {
            return new SetupWindows.ListValueItems() {
                { 1, Res2Str("sun")},
                { 2, Res2Str("mon")},
                { 3, Res2Str("tue")},
                { 4, Res2Str("wed")},
                { 5, Res2Str("thu")},
                { 6, Res2Str("fri")},
                { 7, Res2Str("sat")},
            };
        }

        /// <summary>
        /// Two-value choice, 0 unused and 1 used, reused by the schedule, heating-compensation,
        /// cooling-humidify and sensor-enable dialogs.
        /// </summary>
        SetupWindows.ListValueItems Useing() {
            return new SetupWindows.ListValueItems() {
                { 0, Res2Str("unused")},
                { 1, Res2Str("used")},
            };
        }

        #region Setup

        /// <summary>
        /// Operation mode codes run from 0 to 3 for register 273, and the dialog starts from
        /// recent_data[73]. Every list dialog in this view passes true in the same argument
        /// position.
        /// </summary>
        void btnSetupMode_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("constant_temp"));
            list.Add(3, Res2Str("oa_cooling"));

            SetupControllerListValue(sender, controller.recent_data[73], 273, true, list);
        }

        /// <summary>
        /// Value dialogs here pair a factor of 10 with one-decimal range text and a factor of 1
        /// with whole-number text. For register 274 the bounds are -20.0 to 80.0 ℃.
        /// </summary>
        void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 274, 10, Range2Str("-20.0~80.0", "℃"), -20, 80.0);
        }

        void btnSetupHumid_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 275, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The upper OA limit, register 276, cannot be set below the current lower limit: min is
        /// the reading for register 277, recent_data[77], divided by 10. A raw 150 gives the range
        /// text 15.0~80.0 ℃.
        /// </summary>
        void btnSetupOA_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[77] / 10;
            double max = 80;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 276, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Mirror of the handler above. The lower limit, 277, is capped by the current upper limit
        /// from recent_data[76], so these two dialogs cannot be used to make the limits cross.
        /// </summary>
        void btnSetupOAMin_Click(object sender, RoutedEventArgs e) {
            double min = -20;
            double max = controller.recent_data[76] / 10;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 277, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Same cross-bounding for humidity: the minimum for register 278 is the current value of
        /// 279, read from recent_data[79] and divided by 10.
        /// </summary>
        void btnSetupOAMaxHumi_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[79] / 10;
            double max = 100;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 278, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Register 279 is capped by the current value of 278; a raw 800 gives the range text
        /// 0.0~80.0 %.
        /// </summary>
        void btnSetupOAMinHumi_Click(object sender, RoutedEventArgs e) {
            double min = 0;
            double max = controller.recent_data[78] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 279, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Register 439 uses the same fixed -20.0 to 80.0 ℃ bounds as the main temperature setpoint
        /// at 274.
        /// </summary>
        void btnSetupPreTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 439, 10, Range2Str("-20.0~80.0", "℃"), -20, 80.0);
        }

        /// <summary>
        /// Used/unused flag for register 437, starting from the reading at recent_data[237].
        /// </summary>
        void btnSetupHeatingCompensationMode_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[237], 437, true, list);
        }

        /// <summary>
        /// Deviation settings 280 to 284 and 440 share a 0.1 to 9.9 range with one decimal at
        /// factor 10. Only the unit differs between ℃ and %.
        /// </summary>
        void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 280, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 281, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        void btnSetupOADev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 282, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        void btnSetupHumidifyDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 283, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        void btnSetupDehumidifyDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 284, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        void btnSetupPreTempDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 440, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Four whole-percent settings at registers 424 to 427, each with factor 1 and a range of 0
        /// to 100 %.
        /// </summary>
        void btnSetupAO1Damper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 424, 1, Range2Str("0~100", "%"), 0, 100);
        }

        void btnSetupAO2Damper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 425, 1, Range2Str("0~100", "%"), 0, 100);
        }

        void btnSetupAO3Damper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 426, 1, Range2Str("0~100", "%"), 0, 100);
        }

        void btnSetupAO4Damper_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "%", 427, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Defrost type codes 0 to 2 for register 391, starting from recent_data[191].
        /// </summary>
        void btnDefrostType_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("hotgas"));
            list.Add(2, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[191], 391, true, list);
        }

        /// <summary>
        /// Defrost method codes 0 to 3 for register 392, starting from recent_data[192].
        /// </summary>
        void btnDefrostOP_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cycle"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("temp_cycle"));
            list.Add(3, Res2Str("t_c_i"));

            SetupControllerListValue(sender, controller.recent_data[192], 392, true, list);
        }

        /// <summary>
        /// Minute values for 393 (1 to 1440) and 394 (1 to 60) use factor 1, so only whole minutes
        /// can be entered. The unit label comes from resources and is used both as the unit and
        /// inside the range text.
        /// </summary>
        void btnDefrostCycle_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("minute"), 393, 1, Range2Str("1~1440", Res2Str("minute")), 1, 1440);
        }

        void btnDefrostTime_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("minute"), 394, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Has the widest temperature range in this view, -50.0 to 150.0 ℃ at factor 10, for
        /// register 395.
        /// </summary>
        void btnDefrostSetTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", 395, 10, Range2Str("-50.0~150.0", "℃"), -50, 150.0);
        }

        /// <summary>
        /// Prohibit/permit flag for register 396, with 0 meaning prohibit.
        /// </summary>
        void btnDefrostHeating_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("prohibit"));
            list.Add(1, Res2Str("permit"));

            SetupControllerListValue(sender, controller.recent_data[196], 396, true, list);
        }

        /// <summary>
        /// Register 397 takes whole minutes from 1 to 120.
        /// </summary>
        void btnDefrostDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("minute"), 397, 1, Range2Str("1~120", Res2Str("minute")), 1, 120);
        }

        /// <summary>
        /// Two second-based delays share the 1 to 240 range. The second one lives at register 419,
        /// not next to 398.
        /// </summary>
        void btnDefrostDHDelay1_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("sec"), 398, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        void btnDefrostDHDelay2_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, Res2Str("sec"), 419, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// Group/total choice for register 428, starting from recent_data[228].
        /// </summary>
        void btnDefrostOPGroup_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("group"));
            list.Add(1, Res2Str("total"));

            SetupControllerListValue(sender, controller.recent_data[228], 428, true, list);
        }

        /// <summary>
        /// Stop/run choice for register 436. Code 0 is the stop label here.
        /// </summary>
        void btnDefrostAirblow_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("stop2"));
            list.Add(1, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[236], 436, true, list);
        }

        /// <summary>
        /// Uses the single-matched-value helper. The normal range is 1 to 250 s, and the extra
        /// arguments add one out-of-range value, 0, shown with the unused label. The last argument
        /// tells the helper whether the current reading, recent_data[63], already equals that
        /// value.
        /// </summary>
        void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Registers 264 to 268 and 272 repeat this pattern, each checking its own reading at index
        /// register − 200 against 0.
        /// </summary>
        void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        void btnSetupEFDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        /// <summary>
        /// At factor 10 the range is 0.1 to 30.0 ℃, so raw 0 (0.0 ℃) lies just below the minimum
        /// and is used as the unused value.
        /// </summary>
        void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 270, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        /// <summary>
        /// Cooling/heating selection for register 271, using codes 0 and 1.
        /// </summary>
        void btnSetup4WAY_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[71], 271, true, list);
        }

        void btnSetupTransferTime_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 272, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        /// <summary>
        /// Output type for register 438: 0 is water supply and 1 is dehumidify.
        /// </summary>
        void btnSetupDO18Type_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("water_supply"));
            list.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, controller.recent_data[238], 438, true, list);
        }

        /// <summary>
        /// Cooling and heating use the seven-entry step list (bHumi false) and humidify uses the
        /// four-entry list. The same stored code therefore means different things across 285, 286
        /// and 287: code 2 is two steps for cooling but direct_prop for humidify.
        /// </summary>
        void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e) {
            var list = StepSetting(false);

            SetupControllerListValue(sender, controller.recent_data[85], 285, true, list);
        }

        void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e) {
            var list = StepSetting(false);

            SetupControllerListValue(sender, controller.recent_data[86], 286, true, list);
        }

        void btnSetupHumidStep_Click(object sender, RoutedEventArgs e) {
            var list = StepSetting(true);

            SetupControllerListValue(sender, controller.recent_data[87], 287, true, list);
        }

        /// <summary>
        /// Alternation modes for registers 288 to 290 all use the shared two-way list.
        /// </summary>
        void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e) {
            var list = Switching();

            SetupControllerListValue(sender, controller.recent_data[88], 288, true, list);
        }

        void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e) {
            var list = Switching();

            SetupControllerListValue(sender, controller.recent_data[89], 289, true, list);
        }

        void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e) {
            var list = Switching();

            SetupControllerListValue(sender, controller.recent_data[90], 290, true, list);
        }

        /// <summary>
        /// Dehumidify alternation, register 291, offers only unused or cooling-dehumidify.
        /// </summary>
        void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();

            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_dehumi"));

            SetupControllerListValue(sender, controller.recent_data[91], 291, true, list);
        }

        /// <summary>
        /// Used/unused flag for register 292.
        /// </summary>
        void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[92], 292, true, list);
        }

        /// <summary>
        /// OA operation for register 293: code 0 is manual and 1 is auto.
        /// </summary>
        void btnSetupOAOP_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[93], 293, true, list);
        }

        /// <summary>
        /// For register 269 code 0 is auto and code 1 is interlock. This is the reverse of the OA
        /// operation dialog, where 0 is manual.
        /// </summary>
        void btnSetupEF_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("auto"));
            list.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(sender, controller.recent_data[69], 269, true, list);
        }

        /// <summary>
        /// Register 433 chooses between smoke control (0) and OA cooling (1).
        /// </summary>
        void btnSetupSmoke_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("smoke_control"));
            list.Add(1, Res2Str("oa_cooling"));

            SetupControllerListValue(sender, controller.recent_data[233], 433, true, list);
        }

        /// <summary>
        /// Heating priority for register 435: 0 gives the compressor priority and 1 gives the
        /// heater priority.
        /// </summary>
        void btnSetupHeatingMode_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("comp_priority"));
            list.Add(1, Res2Str("heater_priority"));

            SetupControllerListValue(sender, controller.recent_data[235], 435, true, list);
        }

        /// <summary>
        /// Register 294 is the same schedule-use flag that btnSchedule_Click writes from its
        /// checkbox, so either path changes it.
        /// </summary>
        void btnSetupSchedule_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[94], 294, true, list);
        }

        /// <summary>
        /// Day-of-week setting for register 295, using codes 1 to 7. The schedule dialog below does
        /// not write this register.
        /// </summary>
        void btnSetupScheduleDayOfWeek_Click(object sender, RoutedEventArgs e) {
            var list = DayOfWeek();

            SetupControllerListValue(sender, controller.recent_data[95], 295, true, list);
        }

        #endregion

        /// <summary>
        /// Each of these handlers edits one bit of a bit-field register. Register 317 carries
        /// sixteen settings at masks 1 through 32768, and register 318 continues with masks 1 and
        /// 2. Changes are refused with a message while controller.IsRunning is true. The mask is
        /// passed twice, together with the labels N.C and N.O for the two states.
        /// </summary>
        void btnCPD11_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 1;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        /// <summary>
        /// Mask 2 is bit 1. Each following handler doubles the mask, so bit k uses 2 to the power
        /// k.
        /// </summary>
        void btnCPD12_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 2;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPComp1_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 4;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPComp2_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 8;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPComp3_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 16;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPComp4_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 32;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPRH_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 64;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPHH_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 128;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPDPWPS_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 256;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPWL1_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 512;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPWL2_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 1024;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPDi12_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 2048;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPRMLOCAL_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 4096;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPRM_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 8192;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }
        /// <summary>
        /// Masks 16384 and 32768 are bits 14 and 15, the top of register 317; the next handlers
        /// move on to register 318.
        /// </summary>
        void btnCPDefrostHP1_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 16384;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPDefrostHP2_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 317;
            ushort bitvalue = 32768;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        /// <summary>
        /// Register 318 starts again at bit 0, mask 1.
        /// </summary>
        void btnCPOACooling_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 318;
            ushort bitvalue = 1;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        void btnCPFD_Click(object sender, RoutedEventArgs e) {
            ushort startReg = 318;
            ushort bitvalue = 2;

            if(controller.IsRunning == true) {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SettingBitValue3(sender, startReg, bitvalue, bitvalue, "N.C", "N.O");
        }

        /// <summary>
        /// Alarm delays at registers 319 to 336 follow the same pattern as the power-return delay:
        /// 1 to 250 s, with raw 0 shown as unused, each comparing recent_data[register − 200] to 0.
        /// </summary>
        void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 319, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 320, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 321, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 323, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        void btnSetupComp4Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 324, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        void btnSetupRHAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 325, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        void btnSetupHHAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 326, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        void btnSetupWL1Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 327, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        void btnSetupWL2Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 328, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[128] == 0);
        }

        void btnSetupDI9Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 329, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        void btnSetupDI12Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 330, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[130] == 0);
        }

        void btnSetupRMLocalAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 331, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[131] == 0);
        }

        void btnSetupRMAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 332, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[132] == 0);
        }

        void btnSetupDfrostHP1Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 333, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        void btnSetupDfrostHP2Alarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 334, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        void btnSetupOACoolingAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 335, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }

        void btnSetupFDAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 336, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[136] == 0);
        }

        /// <summary>
        /// Temperature alarms use -201 as the unused value. Divided by the factor 10 that is -20.1,
        /// just below the -20.0 minimum, so it cannot coincide with an in-range setting. The low
        /// alarm is register 338 and the high alarm is 337.
        /// </summary>
        void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 338, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[138] == -201);
        }

        void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 337, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[137] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1, which is -0.1 % after scaling and below the 0.0 minimum. The low
        /// alarm is register 340 and the high alarm is 339.
        /// </summary>
        void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "%", 340, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[140] == -1);
        }

        void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "%", 339, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[139] == -1);
        }

        /// <summary>
        /// The upper temperature limit, 342, is bounded below by the current lower limit, 341, read
        /// from recent_data[141]. Limit and calibration settings go through
        /// ParameterSetupControllerValue rather than SetupControllerValue.
        /// </summary>
        void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e) {
           double min = controller.recent_data[141] / 10;
            double max = 100.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 342, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e) {
            double min = -50.0;
            double max = controller.recent_data[142] / 10;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 341, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Humidity limits cross-bound each other the same way: 344 starts at the value of 343, and
        /// 343 ends at the value of 344.
        /// </summary>
        void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[143] / 10;
            double max = 100.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 344, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e) {
            double min = 0;
            double max = controller.recent_data[144] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 343, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Calibration offsets for the fixed sensors allow ±20.0 at factor 10. Temperature offsets
        /// use the odd registers 377 to 385 and humidity offsets the even registers 378 to 386, one
        /// pair per sensor in the order RA, OA, EA, Mix, SA.
        /// </summary>
        void btnSetupRATempCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 377, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupOATempCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 379, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupEATempCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 381, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupMixTempCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 383, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupSATempCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 385, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupRAHumiCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 378, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupOAHumiCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 380, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupEAHumiCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 382, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupMixHumiCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 384, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupSAHumiCal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 386, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// AI offsets at 387 to 390 take their unit from the model at click time, and the range
        /// text uses the same unit.
        /// </summary>
        void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = model.SensorUnit_AI1;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 387, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = model.SensorUnit_AI2;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 388, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = model.SensorUnit_AI3;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 389, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI4Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = model.SensorUnit_AI4;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 390, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Output function for AO1 to AO4 at registers 365 to 368. The list is rebuilt on each
        /// click, so the BMS entry follows the current Ver130 value.
        /// </summary>
        void btnSetupAO1Output_Click(object sender, RoutedEventArgs e) {
            var list = AOSetting();

            SetupControllerListValue(sender, controller.recent_data[165], 365, true, list);
        }

        void btnSetupAO2Output_Click(object sender, RoutedEventArgs e) {
            var list = AOSetting();

            SetupControllerListValue(sender, controller.recent_data[166], 366, true, list);
        }

        void btnSetupAO3Output_Click(object sender, RoutedEventArgs e) {
            var list = AOSetting();

            SetupControllerListValue(sender, controller.recent_data[167], 367, true, list);
        }

        void btnSetupAO4Output_Click(object sender, RoutedEventArgs e) {
            var list = AOSetting();

            SetupControllerListValue(sender, controller.recent_data[168], 368, true, list);
        }

        /// <summary>
        /// Output conditions for AO1 to AO4 at registers 369 to 372, all using the shared
        /// three-code list.
        /// </summary>
        void btnSetupAO1Condition_Click(object sender, RoutedEventArgs e) {
            var list = AOCondition();

            SetupControllerListValue(sender, controller.recent_data[169], 369, true, list);
        }

        void btnSetupAO2Condition_Click(object sender, RoutedEventArgs e) {
            var list = AOCondition();

            SetupControllerListValue(sender, controller.recent_data[170], 370, true, list);
        }

        void btnSetupAO3Condition_Click(object sender, RoutedEventArgs e) {
            var list = AOCondition();

            SetupControllerListValue(sender, controller.recent_data[171], 371, true, list);
        }

        void btnSetupAO4Condition_Click(object sender, RoutedEventArgs e) {
            var list = AOCondition();

            SetupControllerListValue(sender, controller.recent_data[172], 372, true, list);
        }

        /// <summary>
        /// AO calibration offsets at 373 to 376 allow ±20.0 %. The integer literals used for AO1
        /// and AO2 convert to the same double bounds as the -20.0 and 20.0 used for AO3 and AO4.
        /// </summary>
        void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20;
            double max = 20;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 373, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20;
            double max = 20;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 374, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 375, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e) {
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            ParameterSetupControllerValue(sender, unit, 376, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Control sensor codes 0 to 4 for register 345 follow the same order, RA, OA, EA, Mix, SA,
        /// as the enable registers 346 to 350 below.
        /// </summary>
        void btnSetupControlSensor_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("ra_sensor"));
            list.Add(1, Res2Str("oa_sensor"));
            list.Add(2, Res2Str("ea_sensor"));
            list.Add(3, Res2Str("mix_sensor"));
            list.Add(4, Res2Str("sa_sensor"));

            SetupControllerListValue(sender, controller.recent_data[145], 345, true, list);
        }

        /// <summary>
        /// Sensor enable flags for registers 346 to 350, each starting from its own reading.
        /// </summary>
        void btnSetupRASensor_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[146], 346, true, list);
        }

        void btnSetupOASensor_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[147], 347, true, list);
        }

        void btnSetupEASensor_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[148], 348, true, list);
        }

        void btnSetupMixSensor_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[149], 349, true, list);
        }

        void btnSetupSASensor_Click(object sender, RoutedEventArgs e) {
            var list = Useing();

            SetupControllerListValue(sender, controller.recent_data[150], 350, true, list);
        }

        /// <summary>
        /// AI sensor types for registers 351 to 354, all using the fifteen-entry AiSetting list.
        /// </summary>
        void btnSetupAI1Sensor_Click(object sender, RoutedEventArgs e) {
            var list = AiSetting();

            SetupControllerListValue(sender, controller.recent_data[151], 351, true, list);
        }

        void btnSetupAI2Sensor_Click(object sender, RoutedEventArgs e) {
            var list = AiSetting();

            SetupControllerListValue(sender, controller.recent_data[152], 352, true, list);
        }

        void btnSetupAI3Sensor_Click(object sender, RoutedEventArgs e) {
            var list = AiSetting();

            SetupControllerListValue(sender, controller.recent_data[153], 353, true, list);
        }

        void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e) {
            var list = AiSetting();

            SetupControllerListValue(sender, controller.recent_data[154], 354, true, list);
        }

        /// <summary>
        /// AI high limits at 407 to 410 are bounded below by the matching low limit at 411 to 414
        /// and above by a fixed 150.0. AI1, for example, reads recent_data[211], the value for
        /// register 411.
        /// </summary>
        void btnSetupAI1High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[211] / 10;
            double max = 150.0;
            string unit = model.SensorUnit_AI1;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 407, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI2High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[212] / 10;
            double max = 150.0;
            string unit = model.SensorUnit_AI2;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 408, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI3High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[213] / 10;
            double max = 150.0;
            string unit = model.SensorUnit_AI3;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 409, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI4High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[214] / 10;
            double max = 150.0;
            string unit = model.SensorUnit_AI4;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 410, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// AI low limits at 411 to 414 have a fixed minimum of -50.0. Their maximum is the matching
        /// high limit, read from recent_data[207] to recent_data[210].
        /// </summary>
        void btnSetupAI1Low_Click(object sender, RoutedEventArgs e) {
            double min = -50.0;
            double max = controller.recent_data[207] / 10;
            string unit = model.SensorUnit_AI1;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 411, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI2Low_Click(object sender, RoutedEventArgs e) {
            double min = -50.0;
            double max = controller.recent_data[208] / 10;
            string unit = model.SensorUnit_AI2;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 412, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI3Low_Click(object sender, RoutedEventArgs e) {
            double min = -50.0;
            double max = controller.recent_data[209] / 10;
            string unit = model.SensorUnit_AI3;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 413, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAI4Low_Click(object sender, RoutedEventArgs e) {
            double min = -50.0;
            double max = controller.recent_data[210] / 10;
            string unit = model.SensorUnit_AI4;
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 414, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// AO high limits at 399 to 402 are percentages bounded below by the matching low limit at
        /// 403 to 406 and above by 100.0. A raw low-limit reading of 200 gives the range text
        /// 20.0~100.0 %.
        /// </summary>
        void btnSetupAO1High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[203] / 10;
            double max = 100.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 399, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO2High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[204] / 10;
            double max = 100.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 400, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO3High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[205] / 10;
            double max = 100.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 401, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO4High_Click(object sender, RoutedEventArgs e) {
            double min = controller.recent_data[206] / 10;
            double max = 100.0;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 402, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// AO low limits at 403 to 406 run from 0.0 up to the matching high limit, read from
        /// recent_data[199] to recent_data[202].
        /// </summary>
        void btnSetupAO1Low_Click(object sender, RoutedEventArgs e) {
            double min = 0.0;
            double max = controller.recent_data[199] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 403, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO2Low_Click(object sender, RoutedEventArgs e) {
            double min = 0.0;
            double max = controller.recent_data[200] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 404, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO3Low_Click(object sender, RoutedEventArgs e) {
            double min = 0.0;
            double max = controller.recent_data[201] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 405, 10, Range2Str(range, unit), min, max);
        }

        void btnSetupAO4Low_Click(object sender, RoutedEventArgs e) {
            double min = 0.0;
            double max = controller.recent_data[202] / 10;
            string unit = "%";
            string range = string.Format("{0:F1}~{1:F1}", min, max);
            SetupControllerValue(sender, unit, 406, 10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// DI1 function for register 415, with fixed, untranslated labels for codes 0 to 2.
        /// </summary>
        void btnSetupDI1_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, "S/F");
            list.Add(1, "PUMP1");
            list.Add(2, "FAN1");

            SetupControllerListValue(sender, controller.recent_data[215], 415, true, list);
        }

        /// <summary>
        /// DI2 function for register 416, mirroring DI1 with the second fan and pump labels.
        /// </summary>
        void btnSetupDI2_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, "E/F");
            list.Add(1, "PUMP2");
            list.Add(2, "FAN2");

            SetupControllerListValue(sender, controller.recent_data[216], 416, true, list);
        }

        /// <summary>
        /// DI9 function for register 417: code 0 uses the dp resource label and code 1 a fixed
        /// label.
        /// </summary>
        void btnSetupDI9_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("dp"));
            list.Add(1, "WFS");

            SetupControllerListValue(sender, controller.recent_data[217], 417, true, list);
        }

        /// <summary>
        /// DI12 function for register 418, choosing between smoke control and the rp label.
        /// </summary>
        void btnSetupDI12_Click(object sender, RoutedEventArgs e) {
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("smoke_control"));
            list.Add(1, Res2Str("rp"));

            SetupControllerListValue(sender, controller.recent_data[218], 418, true, list);
        }
        
        /// <summary>
        /// Checks controller before recent_data is touched. The word currently held for register
        /// 259 goes to SetupChangePowerValue with the value 1. The two forced-defrost handlers use
        /// the same register with values 2 and 4, so these three actions share one word and differ
        /// only in the value passed.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort startReg = 259; // 260번
            ushort notionValue = (ushort)controller.recent_data[59];
            ushort value = 1;

            SetupChangePowerValue(startReg, notionValue, value);
        }

        /// <summary>
        /// Runs on mouse-up over an image rather than a button click, and passes 2 to
        /// SetupChangeDefrostValue together with the current register 259 word.
        /// </summary>
        private void imgForcedDefrost_MouseUp1(object sender, MouseButtonEventArgs e) {
            if(controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort startReg = 259; // 260번
            ushort notionValue = (ushort)controller.recent_data[59];
            byte value = 2;

            SetupChangeDefrostValue(startReg, notionValue, value);
        }

        /// <summary>
        /// Second forced-defrost action: same register and current word as above, with value 4.
        /// </summary>
        private void imgForcedDefrost_MouseUp2(object sender, MouseButtonEventArgs e) {
            if(controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort startReg = 259; // 260번
            ushort notionValue = (ushort)controller.recent_data[59];
            byte value = 4;

            SetupChangeDefrostValue(startReg, notionValue, value);
        }

        /// <summary>
        /// Copies the model's schedule into a new dialog and, on OK, writes every field back.
        /// Checkboxes are only set when the model flag is true; otherwise they keep the dialog's
        /// own initial state. The model's start and finish values are assigned directly as
        /// combo-box indices.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e) {
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            // 보여줄 데이터 셋팅
            // index 값을 직접 넣어주면 됨!
            if(model.Schedule_Use)
                wnd.chkUseSchedule.IsChecked = true;

            if(model.Schedule_Use_Sunday)
                wnd.chkSundayUse.IsChecked = true;

            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if(model.Schedule_Use_Monday)
                wnd.chkMondayUse.IsChecked = true;

            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if(model.Schedule_Use_Tuesday)
                wnd.chkTuesdayUse.IsChecked = true;

            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if(model.Schedule_Use_Wednesday)
                wnd.chkWednsdayUse.IsChecked = true;

            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if(model.Schedule_Use_Thursday)
                wnd.chkThursdayUse.IsChecked = true;

            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if(model.Schedule_Use_Friday)
                wnd.chkFridayUse.IsChecked = true;

            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if(model.Schedule_Use_Saturday)
                wnd.chkSaturdayUse.IsChecked = true;

            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog returns a nullable bool, and .Value reads it directly. Only a true result
            // goes on to the writes; cancelling writes nothing.
            var result = wnd.ShowDialog();
            if(result.Value) {
                // This running check reads bit 0 of recent_data[44] instead of
                // controller.IsRunning. When the bit is set, the edits made in the dialog are
                // dropped.
                int notionValue = controller.recent_data[44];
                bool isRunning = (notionValue & 0x01) > 0;
                if(isRunning == true) {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort zeroValue = 0;

                // Write order is the use flag at 294, start times for Sunday to Saturday at 296 to
                // 302, end times at 303 to 309, then per-day enable flags at 310 to 316. Register
                // 295 is not written.
                SetValueForController(294, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                zeroValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(296, zeroValue);
                zeroValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(297, zeroValue);
                zeroValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(298, zeroValue);
                zeroValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(299, zeroValue);
                zeroValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(300, zeroValue);
                zeroValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(301, zeroValue);
                zeroValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(302, zeroValue);
                zeroValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(303, zeroValue);
                zeroValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(304, zeroValue);
                zeroValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(305, zeroValue);
                zeroValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(306, zeroValue);
                zeroValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(307, zeroValue);
                zeroValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(308, zeroValue);
                zeroValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(309, zeroValue);

                zeroValue = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(310, zeroValue);
                zeroValue = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(311, zeroValue);
                zeroValue = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(312, zeroValue);
                zeroValue = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(313, zeroValue);
                zeroValue = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(314, zeroValue);
                zeroValue = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(315, zeroValue);
                zeroValue = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the changed_schedule message, so any notice the
                // helper shows comes once, after all twenty-two writes.
                SetValueForController(316, zeroValue, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Main display is kept in additional_List under the key MainDisplay rather than in a
        /// numbered register. Its codes 0 to 2 match the branches in UpdateUI: 0 AHU, 1 OA cooling,
        /// 2 heat pump.
        /// </summary>
        private void btnMainDisplay_Click(object sender, RoutedEventArgs e) {
            int mainDisplay = Convert.ToInt32(controller.additional_List["MainDisplay"]);
            var list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("ahu"));
            list.Add(1, Res2Str("oa_cooling"));
            list.Add(2, Res2Str("heatpump"));

            SetupControllerAdditionalInfoListValue(sender, mainDisplay, true, list, "MainDisplay");
        }

        /// <summary>
        /// Delegates to the model. The blink timer and the main-display flags are left alone here;
        /// the flags are recomputed on the next UpdateUI.
        /// </summary>
        public override void InitializeUI() {
            model.Init();
        }
    }
}
