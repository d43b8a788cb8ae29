/*
 * Shows and edits the operating-mode settings of one controller. Data frames arrive through
 * UpdateUI and go to the model held in the XAML resources. A one-second timer flashes two warning
 * labels from that model's Halon and remote-stop flags. Each click handler gets the current value
 * from the model or from controller.recent_data and passes a title, unit, range and target number
 * to a base-class setup helper. Whenever a handler reads the value it edits from recent_data, the
 * number it writes to is that index plus 200. The schedule handler fills a dialog from recent_data
 * and, unless the running bit is set, writes every field back one call at a time.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470_OPMode_V230 : BaseDetailView
    {
        /// <summary>
        /// Not created here: Init takes it from the resource named "model". Timer ticks, UpdateUI
        /// and most setup handlers read through it, so it has to be non-null before the timer first
        /// fires.
        /// </summary>
        DV_HVACDDC470_OPMode_V230Model model = null;
        /// <summary>
        /// Drives the flashing of the Halon and remote-stop warnings. It runs while the view is
        /// loaded, whether or not either warning is active.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Leaves controller as the base class sets it. Init copies the controller's Name into the
        /// model only when controller is non-null.
        /// </summary>
        public DV_HVACDDC470_OPMode_V230()
        {
            // InitializeComponent must run before Init. It loads the XAML resources that hold the
            // model and creates txtHaronStop and txtRemoteStop, which the timer toggles.
            InitializeComponent();
            Init();
        }

        public DV_HVACDDC470_OPMode_V230(Controller ctrl)
        {
            InitializeComponent();

            // The controller is assigned before Init so that Init can copy its Name into the
            // model.
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Binds the model and starts the warning timer. Both constructors call it once, after
        /// InitializeComponent.
        /// </summary>
        private void Init()
        {
            // The as-cast gives null if the resource is missing or has another type. The first
            // tick or UpdateUI would then throw a NullReferenceException.
            model = this.Resources["model"] as DV_HVACDDC470_OPMode_V230Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // With a one-second interval, each active warning spends one second visible and one
            // second hidden, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starting here lets the timer run before the first Loaded event, because the
            // constructor finishes before the view is shown.
            stopFlickerTimer.Start();
            // Loaded and Unloaded tie the timer to the view's presence in the visual tree. A view
            // that is removed and added again starts flashing again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// DispatcherTimer ticks run on the dispatcher thread, so this handler can set the text
        /// elements directly. Each active flag flips its label between Visible and Hidden. Hidden,
        /// unlike Collapsed, keeps the label's layout space, so nearby controls do not move while
        /// it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (model.System_Halon)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // When the flag clears, the label is forced hidden. Otherwise it could stay lit
                // from its last Visible phase.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // This label flips from its own current state, not from a shared phase. If Halon is
            // raised on one tick and remote stop on the next, the Halon label goes Hidden as the
            // remote-stop label goes Visible, and the two blink out of step.
            if (model.System_RemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // This mirrors the Halon branch: a cleared remote-stop flag always leaves its
                // label hidden.
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Null or zero-length frames are dropped before they reach the model, so the model keeps
        /// its previous values. Any non-empty frame goes to model.Update unchanged, with no length
        /// check here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            model.Update(data);
        }

        /// <summary>
        /// Only calls model.Init. The timer and the controller are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region ----- Setup -----

        /// <summary>
        /// This is the only setup handler that checks for a null controller; the others read
        /// controller.recent_data directly. With no controller it shows a localized error and
        /// writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // 244 is status index 44 plus 200. The current status entry goes along as the present
            // value; the schedule handler treats bit 0x01 of that entry as the running flag.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// The 10 pairs with a range written to one decimal place, and whole-number settings such
        /// as the fan rate pass 1. Min and max repeat the range text as numbers, here -20 to 80.
        /// The shown current value comes from the model.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), model.Setting_Temp, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Relative humidity setpoint, written to 260 and limited to 0 to 100.
            SetupControllerValue(Res2Str("set_humi"), model.Setting_Humi, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation settings share the range 0.1 to 9.9 and the factor 10, and use
            // consecutive numbers 261 to 264. Cooling and heating take ℃, humidify and dehumidify
            // take %.
            SetupControllerValue(Res2Str("cooling_dev"), model.Setting_CoolingDev, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), model.Setting_HeatingDev, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), model.Setting_HumiDev, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), model.Setting_DehumiDev, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan rate is a whole percent, so it passes 1. Its number, 374, lies outside the 259
            // to 264 setpoint block.
            SetupControllerValue(Res2Str("fan_rate"), model.Setting_FanRate, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupOpMode_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 4 are the values the list offers; each is shown with its localized label.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow_mode"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("constant_temp_mode"));
            items.Add(4, Res2Str("user_mode"));

            // The current mode comes from recent_data[178] and the choice goes to 378. This call
            // and the bit controls pass false in the fourth argument, where every other list setup
            // passes true.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[178], 378, false, items);
        }

        private void btnSetupUserCooling_Click(object sender, RoutedEventArgs e)
        {
            // The four user-mode flags share entry 179, with one bit each: 0x01 cooling, 0x02
            // heating, 0x04 humidify, 0x08 dehumidify. All of them are written to 379.
            bool used = (controller.recent_data[179] & 0x01) > 0;

            // The fourth argument is the opposite of the current bit. With recent_data[179] =
            // 0x05, cooling (0x01 set) passes false and heating (0x02 clear) passes true.
            SetupBitControl(Res2Str("user_cooling"), 379, 0x01, used == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHeating_Click(object sender, RoutedEventArgs e)
        {
            bool used = (controller.recent_data[179] & 0x02) > 0;

            // Same pattern as user cooling, with mask 0x02 on entry 179.
            SetupBitControl(Res2Str("user_heating"), 379, 0x02, used == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHumi_Click(object sender, RoutedEventArgs e)
        {
            bool used = (controller.recent_data[179] & 0x04) > 0;

            // Same pattern, with mask 0x04 on entry 179.
            SetupBitControl(Res2Str("user_humi"), 379, 0x04, used == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserDehumi_Click(object sender, RoutedEventArgs e)
        {
            bool used = (controller.recent_data[179] & 0x08) > 0;

            // Same pattern, with mask 0x08, the highest of the four bits used here.
            SetupBitControl(Res2Str("user_dehumi"), 379, 0x08, used == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The current-value text is built from the raw entry, not a model property: 35 becomes
            // "35%". The damper entries are OA 145, RA 146, EA 147 and SA 148, so the button order
            // OA, EA, RA, SA differs from index order.
            SetupControllerValue(Res2Str("oa_damper"), String.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA damper: reads 147, writes 347.
            SetupControllerValue(Res2Str("ea_damper"), String.Format("{0}%", controller.recent_data[147]), "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // RA damper: reads 146, writes 346.
            SetupControllerValue(Res2Str("ra_damper"), String.Format("{0}%", controller.recent_data[146]), "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // SA damper: reads 148, writes 348.
            SetupControllerValue(Res2Str("sa_damper"), String.Format("{0}%", controller.recent_data[148]), "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper sits apart from the 145 to 148 block, at entry 177 and target 377.
            SetupControllerValue(Res2Str("mix_damper"), String.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The last four arguments mark 0 as a special value labelled "unused". The final one
            // tells the helper whether recent_data[48] currently holds it. The normal range of 1
            // to 250 seconds excludes that 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.SettingParam_OutageRecovery, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay: entry 49, target 249. It uses the same 0-means-unused convention.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.SettingParam_StopDelay, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump down uses 253 from entry 53. It sits after the cooling, heating and humidity
            // delays (250 to 252) although its button comes before them.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), model.SettingParam_PumpDown, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay: entry 50, target 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), model.SettingParam_CoolingDelay, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay: entry 51, target 251.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), model.SettingParam_HeatingDelay, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // Humidity delay: entry 52, target 252.
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), model.SettingParam_HumiDelay, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay uses 375 from entry 175, outside the 248 to 253 delay block.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), model.SettingParam_DamperDelay, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The only delay-style setting with tenths: factor 10, range 0.1 to 30.0 ℃. It keeps 0
            // as its "unused" value.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), model.SettingParam_DehumiStopTemp, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupUsingRF_Click(object sender, RoutedEventArgs e)
        {
            // Two-entry list, 0 unused and 1 used. It reads entry 180 and writes 380.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("using_rf"), controller.recent_data[180], 380, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Seven keys, 0 to 6: four steps, then the two proportional modes. The heating list
            // adds a fifth step, so its proportional keys are 6 and 7.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));

            // Cooling step: entry 65, target 265.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));

            // Heating step: entry 67, target 267. Keys run 0 to 7.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Humidify offers only two steps, so its proportional modes are keys 3 and 4.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, items);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            // Both branches read entry 176 and write 376, and differ only in the list offered. The
            // cooling branch has four steps, like the cooling-step list.
            if (model.DehumiType == DV_HVACDDC470_OPMode_V230Model.DEHUMI_TYPE.COOLING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
            }
            else
            {
                // Any DehumiType other than COOLING gets the heating-style list with five steps,
                // where direct and inverse proportional become keys 6 and 7.
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
            }
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The three alternation settings share this two-entry list. They read entries 139, 140
            // and 141 and write 339, 340 and 341.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // Heating alternation: entry 140, target 340.
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // Humidify alternation: entry 141, target 341.
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, items);
        }

        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 unused, 1 cooling, 2 heating. It reads entry 66 and writes 266.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity control during cooling, on or off. It reads entry 69 and writes 269.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            // The title is the literal output name, not a localized string. Key 0 and key 1 choose
            // between the two listed functions of that output. It reads entry 137 and writes 337.
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, items);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // The two source names are literals, not localized. The choice reads entry 173 and
            // writes 373.
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");

            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 373, true, items);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Eleven keys, 0 to 10. Keys 0 to 4 are localized, and the damper and fan sources 5 to
            // 10 are literal text.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");

            // AO1 through AO4 use the same list on consecutive entries 125 to 128, with targets
            // 325 to 328.
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");

            // AO2: entry 126, target 326.
            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");

            // AO3: entry 127, target 327.
            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");

            // AO4: entry 128, target 328.
            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The title joins the output's current function name from the model with the localized
            // calibration word, with one space between them. Offsets are whole percent from -20 to
            // 20. AO1 to AO4 write 329 to 332.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO1, Res2Str("calibration")), model.SettingAO_AO1Cal, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO2 calibration: target 330, titled from SettingAO_AO2.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO2, Res2Str("calibration")), model.SettingAO_AO2Cal, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO3 calibration: target 331.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO3, Res2Str("calibration")), model.SettingAO_AO3Cal, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO4 calibration: target 332.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO4, Res2Str("calibration")), model.SettingAO_AO4Cal, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Within each pair the lower limit takes the lower number. Control temperature is 333
            // lower and 334 upper; humidity is 335 lower and 336 upper. The current value shown
            // comes from the model.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), model.SettingRecord_ControlTempUpper, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Control temperature lower limit, 333, with the same -50.0 to 100.0 range as the
            // upper limit.
            ParameterSetupControllerValue(Res2Str("control_temper_min"), model.SettingRecord_ControlTempLower, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Control humidity upper limit: 336, 0.0 to 100.0, factor 10.
            ParameterSetupControllerValue(Res2Str("control_humi_max"), model.SettingRecord_ControlHumiUpper, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Control humidity lower limit: 335.
            ParameterSetupControllerValue(Res2Str("control_humi_min"), model.SettingRecord_ControlHumiLower, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits follow the same lower-then-upper numbering: temperature 365 and
            // 366, humidity 367 and 368.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), model.SettingRecord_MonitorTempUpper, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring temperature lower limit: 365.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), model.SettingRecord_MonitorTempLower, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring humidity upper limit: 368.
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), model.SettingRecord_MonitorHumiUpper, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring humidity lower limit: 367.
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), model.SettingRecord_MonitorHumiLower, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The three sensor enables are on or off. Outdoor, exhaust and mix read entries 153,
            // 154 and 155 and write 353, 354 and 355.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Exhaust sensor: entry 154, target 354.
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Mix sensor: entry 155, target 355.
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The AI3 and AI4 enables are labelled as monitoring temperature and humidity. They
            // read entries 151 and 152 and write 351 and 352.
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // AI4: entry 152, target 352.
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 352, true, items);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Control sensor calibrations use one decimal (factor 10) within ±20.0. Temperature
            // goes to 312 and humidity to 313.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SetttingSC_ControlTemp, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Control humidity calibration: target 313.
            ParameterSetupControllerValue(Res2Str("humi_cal"), model.SetttingSC_ControlHumi, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor, exhaust and mix calibrations take 356 to 361 in temperature-then-humidity
            // pairs: OA 356 and 357, EA 358 and 359, Mix 360 and 361.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), model.SetttingSC_OATemp, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // OA humidity calibration: 357.
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), model.SetttingSC_OAHumi, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // EA temperature calibration: 358.
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), model.SetttingSC_EATemp, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // EA humidity calibration: 359.
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), model.SetttingSC_EAHumi, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Mix temperature calibration: 360.
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), model.SetttingSC_MixTemp, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Mix humidity calibration: 361.
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), model.SetttingSC_MixHumi, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring sensor calibrations write 371 and 372, next to the sensor-type setting at
            // 373.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), model.SetttingSC_MonitorTemp, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), model.SetttingSC_MonitorHumi, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delay times use whole seconds from 1 to 250, with 0 as "unused". Each one
            // reads entry n and writes n plus 200, here 94 and 294.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), model.SettingAlarm_SF, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Return-fan alarm: entry 95, target 295.
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), model.SettingAlarm_RF, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm: entry 96, target 296.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), model.SettingAlarm_Comp, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Heating alarm: entry 100, target 300. It is shown from SettingAlarm_RH.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), model.SettingAlarm_RH, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidify alarm: entry 101, target 301.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), model.SettingAlarm_Humi, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Water-leak alarm: entry 102, target 302.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), model.SettingAlarm_WaterLeak, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // DP alarm: entry 103, target 303.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), model.SettingAlarm_DP, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Halon alarm: entry 106, target 306.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), model.SettingAlarm_Halon, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm: entry 107, target 307.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.SettingAlarm_Remote, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Here the "unused" value is -201, not 0, and lies outside the -20 to 90 range. The
            // high-temperature alarm takes 254 and the low one 255, the opposite of the
            // control-limit numbering.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.SettingAlarm_TempLow, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High-temperature alarm: entry 54, target 254, with the same -201 marker.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.SettingAlarm_TempHigh, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarms mark "unused" with -1, just below the 0 to 100 range. Low is 257
            // and high is 256.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), model.SettingAlarm_HumiLow, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High-humidity alarm: entry 56, target 256.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), model.SettingAlarm_HumiHigh, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new dialog is built on every click. Only values stored in recent_data seed it.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            // Checkboxes are only ever set to true here. An entry of 0 leaves the box in whatever
            // state the window starts with.
            if (controller.recent_data[162] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            // Time combos take raw entries as indexes. Start times for Sunday to Saturday are
            // entries 71 to 77, end times 78 to 84, and the use flags 85 to 91.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Writes happen only when ShowDialog returns true. A cancelled or closed dialog
            // changes nothing.
            if (wnd.ShowDialog() == true)
            {
                // 현재 동작중이라면
                int system_status = controller.recent_data[44];
                // The running check comes after the dialog closes, so edits made while running are
                // discarded with a message. For example, status 0x03 has bit 0x01 set and blocks
                // the save.
                bool running = ((system_status & 0x01) > 0);

                if (running)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // One variable is reused for every write. Each value is computed just before the
                // call that sends it.
                ushort data = 0;

                // --- Use
                SetValueForController(362, wnd.chkUseSchedule.IsChecked == true ? 1 : 0);

                // --- 시간
                // Start Times
                data = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                // Each target is its read index plus 200: Sunday's start comes from 71 and goes to
                // 271.
                SetValueForController(271, data);

                // If a combo has no selection, SelectedIndex is -1 and the ushort cast turns it
                // into 65535.
                data = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, data);

                data = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, data);

                data = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, data);

                data = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, data);

                data = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, data);

                data = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, data);

                // End Times
                data = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                // End times go to 278 to 284, matching entries 78 to 84.
                SetValueForController(278, data);

                data = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, data);

                data = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, data);

                data = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, data);

                data = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, data);

                data = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, data);

                data = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, data);

                // Use
                data = (ushort)(wnd.chkSundayUse.IsChecked == true ? 1 : 0);
                // Day enables are sent as 1 or 0, to 285 to 291.
                SetValueForController(285, data);

                data = (ushort)(wnd.chkMondayUse.IsChecked == true ? 1 : 0);
                SetValueForController(286, data);

                data = (ushort)(wnd.chkTuesdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(287, data);

                data = (ushort)(wnd.chkWednsdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(288, data);

                data = (ushort)(wnd.chkThursdayUse.IsChecked == true ? 1 : 0);
                SetValueForController(289, data);

                data = (ushort)(wnd.chkFridayUse.IsChecked == true ? 1 : 0);
                SetValueForController(290, data);

                data = (ushort)(wnd.chkSaturdayUse.IsChecked == true ? 1 : 0);
                // Only this last write carries the localized "changed_schedule" text, so that
                // message follows the final schedule write.
                SetValueForController(291, data, Res2Str("changed_schedule"));
            }
        }
        #endregion
    }
}
