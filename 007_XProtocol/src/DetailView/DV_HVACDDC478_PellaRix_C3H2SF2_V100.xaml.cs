/*
 * Shows the live state of one HVAC controller and lets the operator change its settings. The
 * Controller constructor takes the model from the XAML resources and starts a one-second timer
 * that blinks a message panel. Each UpdateUI call hands the raw data to the model, then drives the
 * ani control's stage lamps and fan animation from the model's outputs and configured step modes.
 * The click handlers pass a register address, unit, scale, range and, where needed, the current
 * value from controller.recent_data to base-class setup helpers; in every handler that reads
 * recent_data, the index equals the address minus 200. The schedule handler alone builds a raw
 * write frame with a CRC, then sets the schedule-enable register separately.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using System.Windows.Threading;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC478_PellaRix_C3H2SF2_V100.xaml에 대한 상호 작용 논리
    /// </summary>

    public partial class DV_HVACDDC478_PellaRix_C3H2SF2_V100 : BaseDetailView
    {
        /// <summary>
        /// Comes from the view's resources in Init rather than from new, and stays null when the
        /// parameterless constructor is used. UpdateUI, InitializeUI and the schedule handler
        /// therefore need the Controller constructor to have run.
        /// </summary>
        private DV_HVACDDC478_PellaRix_C3H2SF2_V100Model model;

        #region 20221219 add Flicker modify

        /// <summary>
        /// Created in Init and flipped once a second by stopFlickerTimer_Tick. It is started at
        /// once in Init, stopped on each Unloaded and started again on each Loaded.
        /// </summary>
        private DispatcherTimer flickerTimer = null;

        #endregion 20221219 add Flicker modify

        /// <summary>
        /// Leaves controller and model unset because Init is not called here. A view built this way
        /// must not receive UpdateUI, InitializeUI or clicks that read model or controller.
        /// </summary>
        public DV_HVACDDC478_PellaRix_C3H2SF2_V100()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must come first so the "model" resource exists when Init looks it
        /// up. controller must be set before Init because Init copies its Name into the model.
        /// </summary>
        public DV_HVACDDC478_PellaRix_C3H2SF2_V100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Takes the model from the XAML resources rather than creating a new one, so the bindings
        /// in the view see the values UpdateUI writes. It also starts the blink timer, which runs
        /// while the view is loaded.
        /// </summary>
        private void Init()
        {
            // The as cast gives null if the resource is missing or of another type, and the next
            // use of model would then throw. The XAML must declare a resource keyed "model" of
            // this model type.
            model = this.Resources["model"] as DV_HVACDDC478_PellaRix_C3H2SF2_V100Model;

            // A null controller only skips the name copy; the timer setup below still runs.
            if (controller != null)
                model.ControllerName = controller.Name;
            #region 20221219 add Flicker modify
            // A DispatcherTimer raises Tick on the UI thread, so the tick handler can set
            // Visibility on stkFlickerMessage directly.
            flickerTimer = new DispatcherTimer();
            flickerTimer.Tick += new System.EventHandler(stopFlickerTimer_Tick);
            // One second visible and one second hidden gives a full blink every two seconds.
            flickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started before the view is loaded, so blinking begins at once; the Loaded handler
            // starts it again on later loads.
            flickerTimer.Start();
            // Paired with the Unloaded handler, so leaving and re-entering the visual tree stops
            // and resumes the blinking.
            Loaded += (s, e) => flickerTimer.Start();
            Unloaded += (s, e) => flickerTimer.Stop();
            #endregion 20221219 add Flicker modify

        }
        #region 20221219 add Flicker modify
        /// <summary>
        /// Flips stkFlickerMessage between Visible and Hidden. Hidden, unlike Collapsed, keeps the
        /// panel's layout space, so nearby controls do not shift on each tick. A panel that is
        /// Collapsed counts as not Visible and becomes Visible on the next tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkFlickerMessage.Visibility == Visibility.Visible)
                stkFlickerMessage.Visibility = Visibility.Hidden;
            else
                stkFlickerMessage.Visibility = Visibility.Visible;
        }
        #endregion 20221219 add Flicker modify
        /// <summary>
        /// Called with each new data block. The model is refreshed first. The animation is then
        /// updated from the model's output flags, which show what is running now, and from the
        /// configured step modes, which set how many stages are drawn.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must run before every ani call below, because those calls read model properties that
            // Update recomputes from data. Reversing the order would show the previous block's
            // state.
            model.Update(data);

            #region 냉방OP 상태
            // Stage numbers start at 1. The three compressor outputs map to cooling stages 1 to 3,
            // the two heaters to heating 1 and 2, and the two humidifier outputs to humidifying 1
            // and 2.
            ani.OperatingCoolingStep(1, model.Output_Comp1);
            ani.OperatingCoolingStep(2, model.Output_Comp2);
            ani.OperatingCoolingStep(3, model.Output_Comp3);
            #endregion
            #region 난방OP 상태
            ani.OperatingHeatingStep(1, model.Output_Heater1);
            ani.OperatingHeatingStep(2, model.Output_Heater2);
            #endregion
            #region 가습OP 상태
            ani.OperatingHumiStep(1, model.Output_Humi1);
            ani.OperatingHumiStep(2, model.Output_Humi2);
            #endregion
            #region Fan OP 상태
            // The fan animates when any of Output_SF1, Output_SF2 or Output_RF is on. For example,
            // SF1 off, SF2 off and RF on still animates it.
            UpdateAnimation(ani, "Fan", model.Output_SF1 || model.Output_SF2 || model.Output_RF);
            #endregion

            #region Setting mode logic           
            // Chooses how many cooling stages are drawn. Values 0 to 3 are the items keyed
            // "unused" and step1 to step3 in btnSetupCoolingStep and are drawn as that many
            // stages. Values 4 and 5 are the proportional items and draw one stage. Any other
            // value, such as 7, draws none.
            if (model.SettingOS_CoolingStep_Numeric >= 0 && model.SettingOS_CoolingStep_Numeric <= 3) //setting mode로 step설정된 경우
            {
                // Example: a setting of 2 draws two cooling stages.
                ani.SetCoolingStep(model.SettingOS_CoolingStep_Numeric);
            }
            else if(model.SettingOS_CoolingStep_Numeric >= 4 && model.SettingOS_CoolingStep_Numeric <= 5)
            {
                // Both proportional modes show as a single stage, so 4 (direct_prop) and 5
                // (inverse_prop) both give 1.
                ani.SetCoolingStep(1);
            }
            else
            {
                // A setting outside 0 to 5 hides all cooling stages rather than passing an
                // unlisted count to the animation.
                ani.SetCoolingStep(0);
            }

            // Heating has one fewer step item than cooling, so its bounds shift down by one.
            // Values 0 to 2 are drawn as they are, and 3 or 4, the proportional items in
            // btnSetupHeatingStep, are drawn as one stage.
            if (model.SettingOS_HeatingStep_Numeric >= 0 && model.SettingOS_HeatingStep_Numeric <= 2) //setting mode로 step설정된 경우
            {
                ani.SetHeatingStep(model.SettingOS_HeatingStep_Numeric);
            }
            else if(model.SettingOS_HeatingStep_Numeric >= 3 && model.SettingOS_HeatingStep_Numeric <= 4)
            {
                // Example: 4 (inverse_prop) gives one heating stage.
                ani.SetHeatingStep(1);
            }
            else
            {
                ani.SetHeatingStep(0);
            }

            // Same rule as heating, matching the five keys in btnSetupHumidStep: 0 to 2 as they
            // are, 3 or 4 as one stage, anything else as none.
            if (model.SettingOS_HumiStep_Numeric >= 0 && model.SettingOS_HumiStep_Numeric <= 2) //setting mode로 step설정된 경우
            {
                ani.SetHumiStep(model.SettingOS_HumiStep_Numeric);
            }
            else if (model.SettingOS_HumiStep_Numeric >= 3 && model.SettingOS_HumiStep_Numeric <= 4)
            {
                ani.SetHumiStep(1);
            }
            else
            {
                ani.SetHumiStep(0);
            }
            #endregion
        }

        /// <summary>
        /// Resets the model and shows the fullest picture: three cooling, two heating and two
        /// humidifying stages drawn, with the operating lamps switched on. A fresh view starts with
        /// every indicator lit until UpdateUI replaces them with real values.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            ani.SetCoolingStep(3);
            ani.SetHeatingStep(2);
            ani.SetHumiStep(2);

            // The same 0 to 5 index span is used for cooling, heating and humidifying alike.
            for (int i = 0; i < 6; ++i)
            {
                ani.OperatingCoolingStep(i, true);
                ani.OperatingHeatingStep(i, true);
                ani.OperatingHumiStep(i, true);
            }
        }

        /// <summary>
        /// The 10.0 factor goes with a range written to one decimal place. The damper and fan
        /// handlers pass 1.0 with whole-number ranges. The bounds -20 and 80 match the range text
        /// shown to the user.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x107, 10.0, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Humidity set point: 0.0 to 100.0 % with factor 10.0 at address 0x108, the register right
        /// after the temperature set point.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x108, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The four deviation handlers share the 0.1 to 9.9 range. They differ only in address,
        /// 0x109 to 0x10C in order, and in unit: ℃ for cooling and heating, % for humidifying and
        /// dehumidifying.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x109, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x10A, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x10B, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x10C, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// The damper handlers take whole percentages from 0 to 100 with factor 1.0. Their
        /// addresses do not follow button order: RA is 0x15E, EA is 0x15F and Mix is 0x184.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15D, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15F, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15E, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x160, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x184, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The SF1, SF2 and RF proportion addresses are scattered (0x17A, 0x18D, 0x185). Each
        /// address must be copied on its own rather than counted up from a neighbouring handler.
        /// </summary>
        private void btnSetupSF1Proportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x17A, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSF2Proportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x18D, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x185, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The SingleMatchedValue variant adds one special value: 0 is offered as "unused" beside
        /// the 1 to 250 range. The last argument tells the helper whether the controller currently
        /// holds that value. Here recent_data[52] belongs to address 0xFC, since 252 − 200 = 52.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0xFC, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Same pattern one register on: address 0xFD (253) with recent_data[53].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0xFD, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[53] == 0);
        }

        /// <summary>
        /// 0xFE is 254, so its current value is at recent_data[54].
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0xFE, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[54] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0xFF, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[55] == 0);
        }

        /// <summary>
        /// 0x100 is 256, so its current value is at recent_data[56].
        /// </summary>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x100, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[56] == 0);
        }

        /// <summary>
        /// 0x101 (257) reads recent_data[57]. Addresses 0xFC to 0x101 map in order onto indices 52
        /// to 57.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x101, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[57] == 0);
        }

        /// <summary>
        /// Unlike the seconds-based delays, this uses factor 10 and a one-decimal ℃ range. It still
        /// keeps 0 as the "unused" value, which lies below the 0.1 minimum and so cannot match a
        /// valid entry.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃"
                                                          , 0x106, 10,
                                                          Range2Str("0.1~30.0", "℃"), 0.1, 30,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[62] == 0);
        }

        /// <summary>
        /// 0x17B is 379, so index 179 follows the same address-minus-200 rule even though this
        /// register sits far from the other delays.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x17B, 1.0, Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[179] == 0);
        }

        /// <summary>
        /// The list keys are the raw values written to 0x10D, and UpdateUI's cooling branch relies
        /// on them: keys 1 to 3 are drawn as that many stages, and 4 and 5 as one stage. Any change
        /// to these keys must be made there too.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("direct_prop"));
            list.Add(5, Res2Str("inverse_prop"));
            // recent_data[69] supplies the current value the helper is given alongside the list.
            // 0x10D is 269, and 269 − 200 = 69.
            SetupControllerListValue(sender, controller.recent_data[69], (ushort)0x10D, true, list);
        }

        /// <summary>
        /// Keys 3 and 4 are the proportional modes that UpdateUI shows as a single heating stage.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[71], (ushort)0x10F, true, list);
        }

        /// <summary>
        /// Same five keys as the heating list. UpdateUI's humidifying branch relies on exactly this
        /// numbering.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[72], (ushort)0x110, true, list);
        }

        /// <summary>
        /// Three choices keyed 0 to 2 for address 0x10E. Index 70 sits between the cooling-step
        /// (69) and heating-step (71) indices, in address order.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(sender, controller.recent_data[70], (ushort)0x10E, true, list);
        }

        /// <summary>
        /// A two-way switch, 0 for "unused" and 1 for "used", the same shape as the sensor and
        /// monitoring handlers further down.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[73], (ushort)0x111, true, list);
        }

        /// <summary>
        /// Two items keyed 0 and 1 for address 0x155, whose current value is at index 141 (341 −
        /// 200).
        /// </summary>
        private void btnSetupDO14_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("damper"));
            SetupControllerListValue(sender, controller.recent_data[141], (ushort)0x155, true, list);
        }

        /// <summary>
        /// The three alternation handlers share one two-item list and use consecutive addresses
        /// 0x157 to 0x159 with indices 143 to 145.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[143], (ushort)0x157, true, list);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[144], (ushort)0x158, true, list);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[145], (ushort)0x159, true, list);
        }

        /// <summary>
        /// Both item texts are literal strings, not resource keys passed to Res2Str, so they are
        /// shown the same in every language.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "STH-CR5N");
            list.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[177], (ushort)0x179, true, list);
        }

        /// <summary>
        /// Key 0 is a resource string, while keys 1 and 2 are literal labels. The written value is
        /// the key number at address 0x186 (index 190).
        /// </summary>
        private void btnSetupFanOut_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("using_all"));
            list.Add(1, "S/F");
            list.Add(2, "R/F");
            SetupControllerListValue(sender, controller.recent_data[190], (ushort)0x186, true, list);
        }

        /// <summary>
        /// The alarm-delay handlers from here to Comp3 share one shape: a 1 to 250 second range
        /// with 0 as "unused". They use addresses 0x12A to 0x135 in steps of one, with indices 98
        /// to 109.
        /// </summary>
        private void btnSetupSF1Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12A, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[98] == 0);
        }

        /// <summary>
        /// 0x12B is 299, so the current value is at recent_data[99].
        /// </summary>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12B, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[99] == 0);
        }

        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12C, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[100] == 0);
        }

        /// <summary>
        /// Comp2 sits at 0x12D and index 101, between Comp1 (0x12C) and the RH handler (0x12E).
        /// Comp3 is placed last at 0x135.
        /// </summary>
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12D, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[101] == 0);
        }

        private void btnSetupRHAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12E, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[102] == 0);
        }

        private void btnSetupHHAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x12F, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[103] == 0);
        }

        private void btnSetupSF2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x130, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[104] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x131, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[105] == 0);
        }

        /// <summary>
        /// This handler and the high-water one below fill addresses 0x132 and 0x133 in the alarm
        /// sequence.
        /// </summary>
        private void btnSetupLowWaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x132, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[106] == 0);
        }

        private void btnSetupHighWaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x133, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[107] == 0);
        }

        /// <summary>
        /// 0x134 is 308, so recent_data[108].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x134, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[108] == 0);
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec")
                                                          , 0x135, 1.0,
                                                          Range2Str("1~250", Res2Str("sec")), 1, 250,
                                                          true,
                                                          0, Res2Str("unused"),
                                                          controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Temperature alarms use −201 as the "unused" value, compared with the raw recent_data
        /// value. It lies outside −20 to 90 whether read as a plain number or divided by the factor
        /// 10 (−20.1), so it cannot match a valid setting.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃"
                                                          , 0x103, 10,
                                                          Range2Str("-20.0~90.0", "℃"), -20, 90,
                                                          true,
                                                          -201, Res2Str("unused"),
                                                          controller.recent_data[59] == -201);
        }

        /// <summary>
        /// The high alarm has the lower address: high is 0x102 with index 58, and low is 0x103 with
        /// index 59.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃"
                                                          , 0x102, 10,
                                                          Range2Str("-20.0~90.0", "℃"), -20, 90,
                                                          true,
                                                          -201, Res2Str("unused"),
                                                          controller.recent_data[58] == -201);
        }

        /// <summary>
        /// Humidity alarms use −1 as "unused", just under the 0 minimum. The low alarm is 0x105
        /// with index 61, and the high alarm is 0x104 with index 60.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%"
                                                          , 0x105, 10,
                                                          Range2Str("0.0~100.0", "%"), 0, 100,
                                                          true,
                                                          -1, Res2Str("unused"),
                                                          controller.recent_data[61] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%"
                                                          , 0x104, 10,
                                                          Range2Str("0.0~100.0", "%"), 0, 100,
                                                          true,
                                                          -1, Res2Str("unused"),
                                                          controller.recent_data[60] == -1);
        }

        /// <summary>
        /// The three sensor enables use addresses 0x165 to 0x167 with indices 157 to 159. The two
        /// monitoring enables below use 0x163 and 0x164 with indices 155 and 156.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[157], (ushort)0x165, true, list);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[158], (ushort)0x166, true, list);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[159], (ushort)0x167, true, list);
        }

        /// <summary>
        /// Same 0/1 list as the sensor enables. The index is again the address minus 200: 0x163 is
        /// 355, so 155.
        /// </summary>
        private void btnSetupEnableMonitoringTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], (ushort)0x163, true, list);
        }

        private void btnSetupEnableMonitoringHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[156], (ushort)0x164, true, list);
        }

        /// <summary>
        /// The correction handlers call ParameterSetupControllerValue rather than
        /// SetupControllerValue. They accept offsets from −20.0 to 20.0 with factor 10.0, so
        /// negative values are valid here.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x13C, 10.0, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x13D, 10.0, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The outdoor, exhaust and mix corrections run in temperature/humidity pairs through 0x168
        /// to 0x16D.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x168, 10.0, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x169, 10.0, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x16A, 10.0, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x16B, 10.0, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x16C, 10.0, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x16D, 10.0, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The observe-sensor corrections use 0x177 and 0x178, apart from the other correction
        /// addresses.
        /// </summary>
        private void btnSetupObserveTempSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x177, 10.0, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupObserveHumidSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x178, 10.0, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Shared by the eight AO output handlers. It builds the same 13-item list keyed 0 to 12
        /// and passes item_name where other handlers pass sender. idx_recent_data must be the index
        /// of address's current value; every caller passes the address minus 200.
        /// </summary>
        private void SettingAO(ushort address, int idx_recent_data, string item_name)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "S/F1");
            list.Add(10, "Mix");
            list.Add(11, "R/F");
            list.Add(12, "S/F2");
            SetupControllerListValue(item_name, controller.recent_data[idx_recent_data], address, true, list);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // AO1 to AO4 use 0x149 to 0x14C with indices 129 to 132.
            SettingAO(0x149, 129, "AO1");
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x14A, 130, "AO2");
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x14B, 131, "AO3");
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x14C, 132, "AO4");
        }

        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            // AO5 to AO8 jump to 0x17C to 0x17F. 0x17C is 380, so index 180.
            SettingAO(0x17C, 180, "AO5");
        }

        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x17D, 181, "AO6");
        }

        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x17E, 182, "AO7");
        }

        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(0x17F, 183, "AO8");
        }

        /// <summary>
        /// AO corrections take whole percentages from −20 to 20 with factor 1.0. AO1 to AO4 use
        /// 0x14D to 0x150, each block following its output-select addresses; AO5 to AO8 use 0x180
        /// to 0x183.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x14D, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x14E, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x14F, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x150, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x180, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x181, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x182, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x183, 1.0, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// The proportional max/min pairs take 0 to 100 with factor 1.0 at addresses 0x187 to
        /// 0x18C. Each pair puts max before min, for cooling, heating and humidifying in turn.
        /// </summary>
        private void btnSetupCoolingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x187, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupCoolingPropMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x188, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupHeatingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x189, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupHeatingPropMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x18A, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupHumiPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x18B, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupHumiPropMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x18C, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Each upper limit sits one address above its lower limit. Temperature lower is 0x151 and
        /// upper is 0x152; humidity lower is 0x153 and upper is 0x154. Temperature allows −50.0 to
        /// 100.0.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x152, 10.0, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x151, 10.0, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x154, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x153, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The observe limits repeat the same pattern and ranges at 0x171 to 0x174, lower before
        /// upper.
        /// </summary>
        private void btnSetupObserveTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x172, 10.0, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupObserveTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)0x171, 10.0, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupObserveHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x174, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupObserveHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)0x173, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Changes run state through SetupChangePowerValue on address 0xF8. It passes the current
        /// power word from recent_data[48] (248 − 200 = 48) and mask 0x01, the bit that btnSchedule
        /// reads as the running flag.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller there is no power word to read, so an error is shown instead of
            // indexing recent_data.
            if (controller is null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(0xF8, (ushort)controller.recent_data[48], 0x01);
        }

        /// <summary>
        /// Opens the schedule dialog loaded from the model. On OK, it writes all 21 schedule words
        /// in one frame, then the separate use-schedule flag.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            var form = new ScheduleWndForHVAC();

            // The start and end combo boxes are set by the stored value itself as SelectedIndex.
            // Each stored value must therefore be a valid index, and the same index is written
            // back below.
            form.chkUseSchedule.IsChecked = model.Schedule_Enable;

            form.chkSundayUse.IsChecked = model.Schedule_Enable_Sunday;
            form.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            form.cmbSundayEndTime.SelectedIndex = model.Schedule_Stop_Sunday;

            form.chkMondayUse.IsChecked = model.Schedule_Enable_Monday;
            form.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            form.cmbMondayEndTime.SelectedIndex = model.Schedule_Stop_Monday;

            form.chkTuesdayUse.IsChecked = model.Schedule_Enable_Tuesday;
            form.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            form.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Stop_Tuesday;

            form.chkWednsdayUse.IsChecked = model.Schedule_Enable_Wednesday;
            form.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            form.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Stop_Wednesday;

            form.chkThursdayUse.IsChecked = model.Schedule_Enable_Thursday;
            form.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            form.cmbThursdayEndTime.SelectedIndex = model.Schedule_Stop_Thursday;

            form.chkFridayUse.IsChecked = model.Schedule_Enable_Friday;
            form.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            form.cmbFridayEndTime.SelectedIndex = model.Schedule_Stop_Friday;

            form.chkSaturdayUse.IsChecked = model.Schedule_Enable_Saturday;
            form.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            form.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Stop_Saturday;

            // Only an accepted dialog continues; cancelling leaves the controller untouched.
            if (form.ShowDialog().Value)
            {
                // Bit 0 of the power word is the running flag, and changes are refused while it is
                // set. For example, a power word of 0x0003 has bit 0 set and blocks the write.
                int power = controller.recent_data[48];
                bool bRunning = ((power & 0x0001) > 0) ? true : false;

                if (bRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // 51 bytes: ID (1), function byte 0x10 (1), start address (2), word count (2),
                // byte count (1), 21 data words (42) and CRC (2). That gives 1 + 1 + 2 + 2 + 1 +
                // 42 + 2 = 51.
                byte[] cmd = new byte[51];
                cmd[0] = controller.ID;
                cmd[1] = 0x10;
                int i = 2;

                // The words run from 0x113 to 0x127 (0x113 + 20). They are seven start times, then
                // seven end times, then seven enable flags, each group Sunday to Saturday.
                CalAddress.UInt16ToBytes(0x113, cmd, i);
                i += 2;

                // The word count must match the 21 data writes below.
                CalAddress.UInt16ToBytes(21, cmd, i);
                i += 2;

                // 0x2A is 42, the data byte count, twice the word count of 21.
                cmd[i++] = 0x2A;

                // Each value is a combo-box index, the same kind of number the dialog was loaded
                // with from the model.
                CalAddress.UInt16ToBytes((ushort)form.cmbSundayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbMondayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbTuesdayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbWednsdayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbThursdayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbFridayStartTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbSaturdayStartTime.SelectedIndex, cmd, i);
                i += 2;

                // End times follow all seven start times rather than being interleaved per day, so
                // the order of these calls fixes which word each value lands in.
                CalAddress.UInt16ToBytes((ushort)form.cmbSundayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbMondayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbTuesdayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbWednsdayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbThursdayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbFridayEndTime.SelectedIndex, cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)form.cmbSaturdayEndTime.SelectedIndex, cmd, i);
                i += 2;

                // Day flags go out as full words, 1 or 0. IsChecked.Value needs the check box not
                // to be in the indeterminate state.
                CalAddress.UInt16ToBytes((ushort)(form.chkSundayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkMondayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkTuesdayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkWednsdayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkThursdayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkFridayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;
                CalAddress.UInt16ToBytes((ushort)(form.chkSaturdayUse.IsChecked.Value ? 1 : 0), cmd, i);
                i += 2;

                //크기 계산할때 마지막 2바이트는 빼고 계산한다. CRC가 들어갈 위치이니까!
                ushort crc = CRC.GetCRC16(cmd, cmd.Length - 2);
                // Here i is 49 (7 header bytes + 42 data bytes), exactly cmd.Length − 2, so the
                // CRC fills the last two bytes.
                CalAddress.UInt16ToBytes(crc, cmd, i);

                // Sends the whole frame, CRC included. The use-schedule flag at 0x16E is sent
                // afterwards by a separate call, not inside this frame.
                SetCommandForController(cmd, cmd.Length);

                //20210429 add UseSchedule    
                SetValueForController(0x16E, (form.chkUseSchedule.IsChecked.Value ? 1 : 0), Res2Str("changed_schedule"));
            }
        }
    }
}
