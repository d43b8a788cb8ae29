/*
 * Shows one controller's live state on a detail page and lets the operator change its setpoints,
 * delays, alarm times, I/O assignments, cleaning-mode values and weekly schedule. Incoming byte
 * frames go through UpdateUI to the XAML-resource model, which supplies display strings. Each
 * click handler reads the current raw word from controller.recent_data or a model string, then
 * hands a register address, scale, range and labels to a base-class setup helper. In every handler
 * that reads recent_data, the address written is that index plus 200. A one-second DispatcherTimer
 * blinks two stop warnings while the model's halon or remote-stop flag is set.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300 :BaseDetailView
    {
        /// <summary>
        /// Holds the instance stored under the view's "model" resource; UpdateUI and InitializeUI
        /// forward to it, the timer reads its stop flags, and many handlers take their
        /// current-value text from it.
        /// </summary>
        DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300Model model = null;

        /// <summary>
        /// Runs while the view is loaded and drives the blinking of the two stop warnings.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Does not assign controller, so Init skips ControllerName, and clicking the power image
        /// shows the invalid-controller error instead of writing.
        /// </summary>
        public DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init runs, so the model's ControllerName is filled in;
        /// InitializeComponent must come first because it creates the "model" resource that Init
        /// looks up.
        /// </summary>
        public DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        //초기화
        private void Init()
        {
            //UI 모델 획득
            model = this.Resources["model"] as DV_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300Model;
            // Only the controller name depends on a controller; the model itself and the timer are
            // set up either way.
            if (controller != null)
                model.ControllerName = controller.Name;

            //Stop 메시지 깜빡임 관련
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // The tick handler reads model, so model must be fetched before the timer can fire.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One second per tick means each warning stays visible for one second and hidden for
            // the next, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started here as well as on Loaded, so ticks begin right after construction; calling
            // Start on Loaded while it already runs just restarts the interval.
            stopFlickerTimer.Start();
            // Reloading the view restarts blinking after an Unloaded stop.
            this.Loaded += (s, args) => stopFlickerTimer.Start();
            // Stops ticks while the view is off the visual tree; the handlers stay attached, so
            // Loaded can start it again.
            this.Unloaded += (s, args) => stopFlickerTimer.Stop();
        }

        //스탑메시지 깜빡이를 위해...
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Each warning toggles on its own flag, so when both flags are set the two texts blink
            // in step only if both started from the same visibility.
            if (model.System_Halon)
            {
                // Hidden rather than Collapsed keeps the text's layout space, so blinking does not
                // shift neighbouring elements.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden when the flag clears stops the text from being left visible on
                // whichever phase the last blink ended.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle as the halon warning, driven by the remote-stop flag.
            if (model.System_RemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Clears any leftover visible phase once remote stop ends.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        //UI 업데이트
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, so the model keeps showing the previous values
            // rather than being reset.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // All parsing of the frame into display properties happens in the model.
            model.Update(data);
        }

        //UI 초기화
        public override void InitializeUI()
        {
            // Resets the model's displayed values; the blink timer is left running and hides the
            // warnings on its next tick once the flags read false.
            model.Init();
        }

        #region Setting

        /// <summary>
        /// Writes the run/stop state of the controller through the base helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This handler checks controller before touching recent_data and reports a localized
            // error instead.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes register 244 with the current word from recent_data[44] and mask 0x0001; bit
            // 0x0001 of that same word is what the schedule handler treats as "running".
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x0001);
        }

        /// <summary>
        /// Temperature setpoint; the scale 10 accompanies ranges written with one decimal place,
        /// while scale 1 accompanies whole-number ranges throughout this file.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Current text comes from the model, register 259, allowed -20 to 80.
            SetupControllerValue(Res2Str("set_temp"), model.Setting_Temp, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint, register 260, 0 to 100 with one decimal place.
            SetupControllerValue(Res2Str("set_humi"), model.Setting_Humi, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Cooling and heating deviations share the 0.1 to 9.9 range; a minimum of 0.1 rather
            // than 0 is what the range string and limits both say.
            SetupControllerValue(Res2Str("cooling_dev"), model.Setting_CoolingDev, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), model.Setting_HeatingDev, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidify and dehumidify deviations use the same range in percent, at registers 263
            // and 264.
            SetupControllerValue(Res2Str("humidifi_dev"), model.Setting_HumiDev, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), model.Setting_DehumiDev, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan rate is a whole-number percentage (scale 1) at register 374, read back at
            // recent_data[174] by the +200 rule.
            SetupControllerValue(Res2Str("fan_rate"), model.Setting_FanRate, "%", 374, 1, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Operating mode picker with six options, 0 to 5; the list position is the value written
        /// to register 378.
        /// </summary>
        private void btnSetupOpMode_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("air_blow_mode"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("constant_temp_mode"));
            items.Add(4, Res2Str("user_mode"));
            items.Add(5, Res2Str("cleaning_mode"));


            // The current selection comes straight from recent_data[178]; the boolean argument
            // here is false, unlike most list pickers in this file, which pass true.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[178], 378, false, items);
        }

        /// <summary>
        /// The four user-mode options are single bits in one word: read from recent_data[179],
        /// written to register 379 with masks 1, 2, 4 and 8.
        /// </summary>
        private void btnSetupUserCooling_Click(object sender, RoutedEventArgs e)
        {
            // Example: if recent_data[179] is 0x0005, cooling (0x0001) and humidify (0x0004) read
            // as set while heating and dehumidify read as clear.
            bool bCurOption = ((controller.recent_data[179] & 0x0001) > 0);

            // The negation of the current bit is passed, so the dialog is given the opposite of
            // the present state.
            SetupBitControl(Res2Str("user_cooling"), 379, 1, bCurOption == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHeating_Click(object sender, RoutedEventArgs e)
        {
            // Mask 0x0002 is the heating bit of the same word; the other three bits are untouched
            // by the mask passed to the helper.
            bool bCurOption = ((controller.recent_data[179] & 0x0002) > 0);

            SetupBitControl(Res2Str("user_heating"), 379, 2, bCurOption == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHumi_Click(object sender, RoutedEventArgs e)
        {
            // Mask 0x0004 is the humidify bit.
            bool bCurOption = ((controller.recent_data[179] & 0x0004) > 0);

            SetupBitControl(Res2Str("user_humi"), 379, 4, bCurOption == false, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserDehumi_Click(object sender, RoutedEventArgs e)
        {
            // Mask 0x0008 is the dehumidify bit.
            bool bCurOption = ((controller.recent_data[179] & 0x0008) > 0);

            SetupBitControl(Res2Str("user_dehumi"), 379, 8, bCurOption == false, Res2Str("used"), Res2Str("unused"), false);
        }

        /// <summary>
        /// Damper positions show the raw recent_data word followed by "%" rather than a model
        /// string; with scale 1 the word is already the whole-number percent.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Outside-air damper: read index 145, register 345.
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // Exhaust damper uses index 147 and register 347; the RA and SA dampers that follow
            // use 146/346 and 148/348, so the button order does not follow the address order.
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1, Range2Str("0~100", "%"), 0,  100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper: index 177, register 377.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The single-matched-value dialog adds one special choice: value 0 labelled "unused", and
        /// the last argument tells it whether the controller currently holds that value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Example: if recent_data[48] is 0 the dialog opens on "unused"; any value from 1 to
            // 250 is a delay in seconds, written to register 248.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.SettingParam_OutageRecovery, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay follows the same pattern with index 49 and register 249.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.SettingParam_StopDelay, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down delay is register 253, index 53; it sits out of order among the
            // neighbouring delays 250 to 252.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), model.SettingParam_PumpDown, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), model.SettingParam_CoolingDelay, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), model.SettingParam_HeatingDelay, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), model.SettingParam_HumiDelay, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay lives at register 375 and index 175, far from the other delays, but
            // still obeys the +200 pairing.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), model.SettingParam_DamperDelay, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Uses scale 10 and a 0.1 to 30.0 range, with 0 still meaning "unused", so the special
            // value lies just below the smallest allowed setting.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), model.SettingParam_DehumiStopTemp, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Two-option picker: list position 0 writes "unused", 1 writes "used".
        /// </summary>
        private void btnSetupUsingRF_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Register 380, current value from recent_data[180].
            SetupControllerListValue(Res2Str("using_rf"), controller.recent_data[180], 380, true, items);
        }

        /// <summary>
        /// Cooling step options run 0 to 6, with the two proportional modes at 5 and 6.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));

            // Register 265, read from recent_data[65].
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, items);
        }

        /// <summary>
        /// Heating has one more step than cooling, so its proportional modes sit at 6 and 7; the
        /// same stored number means different options here and in the cooling list.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));

            // Register 267, read from recent_data[67].
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, items);
        }

        /// <summary>
        /// Humidify has only two steps, putting direct_prop at 3 and inverse_prop at 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            // Register 268, read from recent_data[68].
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// The option list depends on the dehumidify type the model currently reports; both
        /// branches write register 376 from recent_data[176].
        /// </summary>
        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            // Example: with type COOLING, stored value 6 appears as inverse_prop; with any other
            // type the list has step5 at 5, so 6 appears as direct_prop.
            if (model.DehumiType == DV_HVACDDC470_OPMode_V230Model.DEHUMI_TYPE.COOLING)
            {
                var items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));

                // Seven options, matching the cooling step list.
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
            }
            else
            {
                var items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));

                // Eight options, matching the heating step list.
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
            }

        }

        /// <summary>
        /// Switching style for cooling stages: 0 sequential, 1 integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // Register 339 from index 139; heating and humidify use 340/140 and 341/141.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, items);
        }

        /// <summary>
        /// Dehumidify type, 0 unused, 1 cooling, 2 heating; this value is what decides which list
        /// the dehumidify step picker shows.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            // Register 266 from index 66.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Register 269 from index 69.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, items);
        }

        /// <summary>
        /// Chooses what digital output DO18 drives: 0, 1 or 2 as listed.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            items.Add(2, Res2Str("damper"));

            // Register 337 from index 137; the dialog title is the literal "DO18" rather than a
            // resource string.
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, items);
        }

        /// <summary>
        /// Sensor source: 0 selects the named sensor model, 1 the analog input; both labels are
        /// literals.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");

            // Register 373 from index 173.
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 373, true, items);
        }

        /// <summary>
        /// The four analog outputs share one 11-entry list, 0 to 10; a change to the options must
        /// be made in all four handlers.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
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
            

            // AO1 assignment: register 325, index 125.
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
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

            // AO2 assignment: register 326, index 126.
            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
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

            // AO3 assignment: register 327, index 127.
            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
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

            // AO4 assignment: register 328, index 128.
            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, items);
        }

        /// <summary>
        /// The title combines the model's current AO1 assignment text with the word "calibration",
        /// so it follows whatever AO1 is set to.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Calibration is a whole-number percent from -20 to 20 at register 329; AO2 to AO4 use
            // 330 to 332.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO1, Res2Str("calibration")), model.SettingAO_AO1Cal, "%", 329, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {

            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO2, Res2Str("calibration")), model.SettingAO_AO2Cal, "%", 330, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO3, Res2Str("calibration")), model.SettingAO_AO3Cal, "%", 331, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO4, Res2Str("calibration")), model.SettingAO_AO4Cal, "%", 332, 1, Range2Str("-20~20", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// Control temperature limits use the parameter-level setup helper rather than the plain
        /// one used for setpoints.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Upper limit is register 334 while the lower limit is 333, so the lower limit has the
            // smaller address.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), model.SettingRecord_ControlTempUpper, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), model.SettingRecord_ControlTempLower, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits follow the same order: upper 336, lower 335.
            ParameterSetupControllerValue(Res2Str("control_humi_max"), model.SettingRecord_ControlHumiUpper, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), model.SettingRecord_ControlHumiLower, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits use registers 365 to 368, again lower before upper for each
            // quantity.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), model.SettingRecord_MonitorTempUpper, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), model.SettingRecord_MonitorTempLower, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), model.SettingRecord_MonitorHumiUpper, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), model.SettingRecord_MonitorHumiLower, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Enables the outside-air sensor: 0 unused, 1 used, register 353 from index 153.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Exhaust sensor enable, register 354 from index 154.
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Mix sensor enable, register 355 from index 155.
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Enables the monitoring temperature input, register 351 from index 151.
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Enables the monitoring humidity input, register 352 from index 152.
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 352, true, items);
        }

        /// <summary>
        /// Sensor calibrations all take -20.0 to 20.0 with one decimal place; only register and
        /// unit differ between the handlers below.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Control temperature calibration, register 312; control humidity follows at 313.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SetttingSC_ControlTemp, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), model.SetttingSC_ControlHumi, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outside, exhaust and mix calibrations take registers 356 to 361, alternating
            // temperature and humidity.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), model.SetttingSC_OATemp, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), model.SetttingSC_OAHumi, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), model.SetttingSC_EATemp, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), model.SetttingSC_EAHumi, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), model.SetttingSC_MixTemp, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), model.SetttingSC_MixHumi, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring calibrations are registers 371 (temperature) and 372 (humidity).
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), model.SetttingSC_MonitorTemp, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), model.SetttingSC_MonitorHumi, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Alarm delays all use 1 to 250 seconds with 0 meaning "unused", checked against the
        /// matching recent_data index.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Supply fan alarm time, register 294 from index 94; the next two handlers use 295/95
            // and 296/96.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), model.SettingAlarm_SF, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), model.SettingAlarm_RF, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), model.SettingAlarm_Comp, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Heating alarm time jumps to register 300, index 100, skipping 297 to 299.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), model.SettingAlarm_RH, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), model.SettingAlarm_Humi, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), model.SettingAlarm_WaterLeak, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), model.SettingAlarm_DP, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Halon and remote alarm times are registers 306 and 307.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), model.SettingAlarm_Halon, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.SettingAlarm_Remote, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Temperature alarms use -201, not 0, as the "unused" value, because 0 lies inside the
        /// allowed -20.0 to 90.0 range.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // -201 appears both as the matched value and in the comparison with recent_data[55];
            // changing one without the other would misreport the current state.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.SettingAlarm_TempLow, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High temperature alarm, register 254 from index 54, same sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.SettingAlarm_TempHigh, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as their "unused" value, just outside the 0 to 100 range.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Register 257 from index 57; the high humidity alarm uses 256/56.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), model.SettingAlarm_HumiLow, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), model.SettingAlarm_HumiHigh, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// The cleaning-mode handlers use overloads that take the clicked button instead of a title
        /// and current-value text.
        /// </summary>
        private void btnSetupCleaningAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Cleaning alarm time, register 308, with 0 meaning "unused" as in the other alarm
            // delays.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Chooses how cleaning mode is triggered: 0 or 1 as listed, written to register 381 from
        /// index 181.
        /// </summary>
        private void btnCleaningSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            var items = new ListValueItems();
            items.Add(0, Res2Str("monitor"));
            items.Add(1, Res2Str("input_port"));

            SetupControllerListValue(sender, controller.recent_data[181], 381, false, items);
        }

        /// <summary>
        /// Cleaning start hour, 0 to 23, register 382.
        /// </summary>
        private void btnCleaningSetupRunTimeHour_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hour2"), 382, 1, Range2Str("0~23", Res2Str("hour2")), 0, 23);
        }

        /// <summary>
        /// Cleaning start minute, 0 to 59; its register is 389, not next to the hour's 382.
        /// </summary>
        private void btnCleaningSetupRunTimeMin_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute2"), 389, 1, Range2Str("0~59", Res2Str("minute2")), 0, 59);
        }

        /// <summary>
        /// Cleaning setpoints and deviations take registers 383 to 387 with scale 10 and the same
        /// ranges as the normal setpoints.
        /// </summary>
        private void btnCleaningSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 383, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnCleaningSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 384, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnCleaningSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 385, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnCleaningSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 386, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnCleaningSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 387, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Opens the weekly schedule dialog preloaded from recent_data and, on OK, writes every
        /// schedule register back.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog's controls are set before it is shown; checkboxes are only ever switched
            // on here, so an unchecked box relies on the window's default state.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            // Schedule enable comes from index 162 and is written back to register 362.
            if (controller.recent_data[162] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            // Start and end times are stored as list indexes, so each word goes straight into
            // SelectedIndex; Sunday reads start 71 and end 78, and each later day adds one.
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


            // Nothing is written unless the dialog returns true.
            if ((bool)wnd.ShowDialog())
            {
                // Bit 0x0001 of recent_data[44] is the same bit the power image writes; if it is
                // set, the whole schedule change is refused before any register is written.
                int bit = controller.recent_data[44];
                bool bRunning = (bit & 0x0001) > 0;
                if(bRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // Reused for each value below; each one is cast from the control's state into an
                // unsigned word.
                ushort state = 0;

                // The enable flag is written first, before any day values.
                SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                state = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                // Start times go to registers 271 to 277, Sunday through Saturday, mirroring read
                // indexes 71 to 77.
                SetValueForController(271, state);

                state = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, state);

                state = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, state);

                state = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, state);

                state = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, state);

                state = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, state);

                state = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, state);

                // End times go to registers 278 to 284, mirroring read indexes 78 to 84.
                state = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, state);

                state = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, state);

                state = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, state);

                state = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, state);

                state = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, state);

                state = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, state);

                state = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, state);

                // Per-day enables go to registers 285 to 291, mirroring read indexes 85 to 91.
                state = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, state);

                state = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, state);
                
                state = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, state);

                state = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, state);

                state = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, state);

                state = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, state);

                state = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // The last of the 22 writes is the only one passing a message, so the confirmation
                // appears once, after all values have been sent.
                SetValueForController(291, state, Res2Str("changed_schedule"));
            }
        }
        #endregion Setting
    }
}
