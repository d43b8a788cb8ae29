/*
 * Shows one HVAC controller on a WPF detail view and lets the user change its settings. UpdateUI
 * hands each incoming data frame to the view model and then sets named animation elements from the
 * model's outputs, step counts and analog percentages. Each click handler opens a setup prompt for
 * a single setting, passing a numeric setting id, a unit, a scale factor, a display range with
 * matching numeric bounds and, for list or optional settings, the controller's current raw value
 * from controller.recent_data. The model is fetched in Init, so Init has to run before anything
 * reads it, and a controller must be assigned before any handler that reads recent_data is
 * clicked. A one-second timer blinks the stop sign while the view is loaded, and the schedule
 * dialog is prefilled from the model and written back value by value only while the unit is not
 * running.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_HH2_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_HH2_V100 : BaseDetailView
    {
        #region Member Variable
        /// <summary>
        /// View model taken from the view's resource dictionary under the key "model" in Init; it
        /// is null until Init runs, and UpdateUI, InitializeUI, the schedule handler and the
        /// dehumidify-step handler all read it.
        /// </summary>
        private XProtocol.DetailView.Models.DV_HVACDDC470_HH2_V100Model model;
        /// <summary>
        /// Blink timer for the stop sign; Init creates and starts it, Loaded starts it again and
        /// Unloaded stops it, so it ticks only while the view is in the visual tree.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        #endregion
        #region Constructor
        /// <summary>
        /// Leaves controller unset, so handlers that read controller.recent_data need a controller
        /// assigned before they are clicked; among them only btnPower_Click checks for null.
        /// </summary>
        public DV_HVACDDC470_HH2_V100()
        {
            // InitializeComponent has to come first because Init reads the XAML resource
            // dictionary and the ani and stkStop elements that it creates.
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Binds the view to one controller, whose recent_data array the setup handlers read for
        /// the current value of each setting.
        /// </summary>
        public DV_HVACDDC470_HH2_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            // The controller is stored before Init so it is already set when the timer and the
            // initial animation states are set up.
            this.controller = ctrl;
            Init();

            // This has to follow Init, because the model reference is only fetched there and is
            // still null before that call.
            model.ControllerName = ctrl.Name;
        }
        #endregion
        #region Init
        private void Init()
        {
            // Takes the instance declared in the markup rather than creating a new one, so the
            // code-behind updates the same object that is held in the view's resources.
            model = Resources["model"] as XProtocol.DetailView.Models.DV_HVACDDC470_HH2_V100Model;

            // Stop 이미지 특별한 상황시 깜빡이게 하는....flcikerTimer
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // Each tick flips stkStop between Visible and Hidden; see stopFlickerTimer_Tick.
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // The stop sign toggles once per second, giving a full blink every 2 seconds. It
            // starts here and runs while the view is loaded, whatever the unit's state.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starting here as well as on Loaded means the blink also runs for a view that is
            // built and shown without a separate load step; Unloaded stops it and the next Loaded
            // starts it again.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Animation 기본 . 모두 감춘다.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }
        #endregion
        #region
        /// <summary>
        /// STOP이미지 깜빡이는 timer이벤트 함수
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Hidden, not Collapsed, keeps the stop sign's layout space, so the elements around it
            // do not move on every tick.
            if (stkStop.Visibility == System.Windows.Visibility.Visible)
                stkStop.Visibility = System.Windows.Visibility.Hidden;
            else
                stkStop.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        #region Update UI
        public override void UpdateUI(byte[] data)
        {
            // The model parses the frame first. Every UpdateAnimation call below reads model
            // properties, so they have to come after this call to show the new data rather than
            // the previous frame.
            model.Update(data);

            //ANI
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            // Analog outputs are shown as text with a percent sign appended. For example, AO2 = 40
            // puts "40%" on the Heating element. AO1 to AO4 go to Cooling, Heating, Humidifying
            // and Dehumidifying, in that order.
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));
            // Step counts are shown as plain numbers through ToString, with no unit.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());

            // The model's humidifier step is text, and it is compared with localized Res2Str
            // strings. These branches only match when the model produces exactly the same text as
            // the current language resources.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step"))) // 단
            {
                // Any text that contains the localized step word is appended whole to "Humidifier"
                // to form the element name. The animation elements in the markup therefore have to
                // be named Humidifier followed by that exact text.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop"))) // direct_prop
            {
                // Both proportional modes, direct and inverse, switch on only the first humidifier
                // element, as the next branch shows.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop"))) // inverse_prop
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }

            // Digital outputs drive on/off animation states: the supply fan, four compressors,
            // five electric heaters and two steam stages.
            UpdateAnimation(ani, "SAFan", model.Output_SF);

            // InitializeUI switches the eleven elements from Cooling1 to Steam2 off again when the
            // view is reset.
            UpdateAnimation(ani, "Cooling1", model.Output_Comp1);
            UpdateAnimation(ani, "Cooling2", model.Output_Comp2);
            UpdateAnimation(ani, "Cooling3", model.Output_Comp3);
            UpdateAnimation(ani, "Cooling4", model.Output_Comp4);
            UpdateAnimation(ani, "Heating1", model.Output_RH1);
            UpdateAnimation(ani, "Heating2", model.Output_RH2);
            UpdateAnimation(ani, "Heating3", model.Output_RH3);
            UpdateAnimation(ani, "Heating4", model.Output_RH4);
            UpdateAnimation(ani, "Heating5", model.Output_RH5);
            UpdateAnimation(ani, "Steam1", model.Output_HH1);
            UpdateAnimation(ani, "Steam2", model.Output_HH2);
        }
        #endregion
        #region SetValueForController
        /// <summary>
        /// 도각양도조정
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The setting id here is 259. The fourth argument is 10.0 wherever the allowed range
            // has one decimal place and 1.0 wherever it is whole numbers. The range text and the
            // numeric bounds are passed separately, so both have to be changed together: here
            // "-20.0~80.0" goes with -20.0 and 80.0.
            SetupControllerValue(sender, "℃", 259, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }
        /// <summary>
        /// 도습양도조정
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // The integer bounds 0 and 100 convert to double, which gives the same limits as 0.0
            // and 100.0.
            SetupControllerValue(sender, "%", 260, 10.0, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        /// <summary>
        /// 도각차온감도조정
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The cooling and heating deviations share the 0.1 to 9.9 ℃ range and differ only by
            // id, 261 versus 262.
            SetupControllerValue(sender, "℃", 261, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        /// <summary>
        /// 도습차온감도조정
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The heating deviation uses the same range and scale as the cooling one above and
            // writes setting id 262.
            SetupControllerValue(sender, "℃", 262, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        /// <summary>
        /// 도각가습감도조정
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The humidify deviation has the same 0.1 to 9.9 bounds as the temperature ones, but
            // the unit is % and the id is 263.
            SetupControllerValue(sender, "%", 263, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        /// <summary>
        /// 도습가습감도조정
        /// </summary>
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify deviation is the % twin of the one above and writes id 264.
            SetupControllerValue(sender, "%", 264, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        /// <summary>
        /// 도각OA댐퍼제어
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper positions are whole percent with scale 1.0. The ids are OA 345, RA 346, EA
            // 347 and SA 348, so they do not follow the order of the handlers in this file.
            SetupControllerValue(sender, "%", 345, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// 도각EA댐퍼제어
        /// </summary>
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // The EA damper writes 347, one above the RA id 346, even though its handler comes
            // before the RA handler.
            SetupControllerValue(sender, "%", 347, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// 도각RA댐퍼제어
        /// </summary>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // The RA damper writes 346.
            SetupControllerValue(sender, "%", 346, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// 도각SA댐퍼제어
        /// </summary>
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // The SA damper writes 348, the last of the four damper ids.
            SetupControllerValue(sender, "%", 348, 1.0, Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// 도습停電復帰
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // This variant adds one special value, 0 labelled unused, to the 1 to 250 second
            // range. The last argument tells the prompt whether the controller currently holds
            // that value. In every call in this view the recent_data index is the setting id minus
            // 200 (248 gives index 48), so a new setting has to keep both numbers in step.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }
        /// <summary>
        /// 도각STOP유예시간 
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // The delay settings take ids 249 to 253 in turn, and each reads its current value
            // from index id minus 200.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }
        /// <summary>
        /// 도각냉각유예시간
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern: id 250, current value at index 50, and 0 is treated as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }
        /// <summary>
        /// 도각난방유예시간
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Id 251 reads recent_data[51].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        /// <summary>
        /// 도각가습유예시간
        /// </summary>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // Id 252 reads recent_data[52].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        /// <summary>
        /// 도각PUMP DOWN 유예시간
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Id 253 reads recent_data[53]; this is the last of the consecutive delay settings.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        /// <summary>
        /// 도각제습정지온도
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The special value 0 lies below the lowest allowed value. With scale 10.0, the
            // minimum 0.1 corresponds to 1, so 0 can only mean unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10.0, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        /// <summary>
        /// 도각냉각스프트
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // List items are code and label pairs. The current raw value recent_data[65] is passed
            // along with the list, so the keys have to be the codes the controller stores. Cooling
            // offers four steps, and the two proportional modes follow at 5 and 6.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("step1"));
            listitems.Add(2, Res2Str("step2"));
            listitems.Add(3, Res2Str("step3"));
            listitems.Add(4, Res2Str("step4"));
            listitems.Add(5, Res2Str("direct_prop"));
            listitems.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, listitems);
        }
        /// <summary>
        /// 도각난방스프트
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating has five steps, so its proportional modes move to codes 6 and 7, one higher
            // than in the cooling list.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("step1"));
            listitems.Add(2, Res2Str("step2"));
            listitems.Add(3, Res2Str("step3"));
            listitems.Add(4, Res2Str("step4"));
            listitems.Add(5, Res2Str("step5"));
            listitems.Add(6, Res2Str("direct_prop"));
            listitems.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, listitems);
        }
        /// <summary>
        /// 도각가습스프트
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The humidifier has only two steps, so the proportional modes sit at codes 3 and 4.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("step1"));
            listitems.Add(2, Res2Str("step2"));
            listitems.Add(3, Res2Str("direct_prop"));
            listitems.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, listitems);
        }
        /// <summary>
        /// 도각냉각교류
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Alternation choices are 0 and 1 for cooling, heating and humidifying alike; ids 339
            // to 341 read indexes 139 to 141.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("sequencial_switching"));
            listitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, listitems);
        }
        /// <summary>
        /// 도각난방교류
        /// </summary>
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Heating alternation uses id 340 with index 140 and the same two choices.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("sequencial_switching"));
            listitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, listitems);
        }
        /// <summary>
        /// 도각가습교류
        /// </summary>
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying alternation uses id 341 with index 141 and the same two choices.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("sequencial_switching"));
            listitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, listitems);
        }
        /// <summary>
        /// 도각제습교류
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify source offers unused, cooling or heating as codes 0 to 2; id 266
            // reads index 66.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("cooling"));
            listitems.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, listitems);
        }
        /// <summary>
        /// 도각냉각가습
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // This is a two-state used/unused switch; id 269 reads index 69.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, listitems);
        }
        /// <summary>
        /// 도습DO18출력
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // The DO18 output chooses between the dehumidify and damper functions as codes 0 and
            // 1.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("dehumi"));
            listitems.Add(1, Res2Str("damper"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, listitems);
        }
        /// <summary>
        /// 도각S/FAN알람
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays use the same 1 to 250 second range with 0 as unused. Their ids are 294
            // to 296, 300 to 303, 306 and 307.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        /// <summary>
        /// 도각R/FAN알람
        /// </summary>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The R/FAN alarm delay is id 295 with index 95.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }
        /// <summary>
        /// 도각냉각機械알람
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The compressor alarm delay is id 296 with index 96.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }
        /// <summary>
        /// 도각난방알람
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The heating alarm delay jumps to id 300 with index 100.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }
        /// <summary>
        /// 도각가습알람
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying alarm delay is id 301 with index 101.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }
        /// <summary>
        /// 도습누수알람
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The leak alarm delay is id 302 with index 102.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }
        /// <summary>
        /// 도습DP관련알람
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The DP alarm delay is id 303 with index 103.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }
        /// <summary>
        /// 도습할론관련알람
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The halon alarm delay is id 306 with index 106.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        /// <summary>
        /// 도각RemoteOFF알람
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The remote-off alarm delay is id 307 with index 107.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        /// <summary>
        /// 도각저온알람
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The unused marker is -201 here, not 0, because 0 ℃ is a valid alarm value. With
            // scale 10.0 the minimum -20.0 corresponds to -200, so -201 sits just below the lowest
            // allowed raw value.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }
        /// <summary>
        /// 도각고온알람
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high temperature alarm uses the same -201 marker; id 254 reads index 54.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }
        /// <summary>
        /// 도각저습알람
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the unused marker: the minimum 0.0 times 10.0 is 0, so -1
            // lies one below it.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10.0, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }
        /// <summary>
        /// 도각고습알람
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high humidity alarm uses the same -1 marker; id 256 reads index 56.
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10.0, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }
        /// <summary>
        /// 도각온도上限
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limits go through the parameter variant of the prompt, as the correction settings
            // below do. The lower limit uses 333 and the upper limit 334.
            ParameterSetupControllerValue(sender, "℃", 334, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        /// <summary>
        /// 도각온도下限
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        /// <summary>
        /// 도각습도上限
        /// </summary>
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits use 335 for the lower and 336 for the upper bound over 0.0 to 100.0
            // %.
            ParameterSetupControllerValue(sender, "%", 336, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// 도각습도下限
        /// </summary>
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// 도각外気温度센서
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor enables are used/unused lists. Ids 351 to 355 read indexes 151 to 155, with
            // AI3 and AI4 at the low end.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, listitems);
        }
        /// <summary>
        /// 도각排気温度센서
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, listitems);
        }
        /// <summary>
        /// 도각混合気温度센서
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, listitems);
        }
        /// <summary>
        /// 도각AI3입력센서
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, listitems);
        }
        /// <summary>
        /// 도각AI4입력센서
        /// </summary>
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, listitems);
        }
        /// <summary>
        /// 도각AO1출력
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // An analog output can be assigned to any of twelve functions, codes 0 to 11. The
            // air-path and fan labels are literal text and are not localized.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("cooling"));
            listitems.Add(1, Res2Str("heating"));
            listitems.Add(2, Res2Str("humidify"));
            listitems.Add(3, Res2Str("temper"));
            listitems.Add(4, Res2Str("humi"));
            listitems.Add(5, "OA");
            listitems.Add(6, "EA");
            listitems.Add(7, "RA");
            listitems.Add(8, "SA");
            listitems.Add(9, "Mix");
            listitems.Add(10, "S/FAN");
            listitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, listitems);
        }
        /// <summary>
        /// 도각AO2출력
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // This is the same twelve-entry list as AO1; AO2 to AO4 differ only in id, 326 to 328,
            // which read indexes 126 to 128.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("cooling"));
            listitems.Add(1, Res2Str("heating"));
            listitems.Add(2, Res2Str("humidify"));
            listitems.Add(3, Res2Str("temper"));
            listitems.Add(4, Res2Str("humi"));
            listitems.Add(5, "OA");
            listitems.Add(6, "EA");
            listitems.Add(7, "RA");
            listitems.Add(8, "SA");
            listitems.Add(9, "Mix");
            listitems.Add(10, "S/FAN");
            listitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, listitems);
        }
        /// <summary>
        /// 도각AO3출력
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("cooling"));
            listitems.Add(1, Res2Str("heating"));
            listitems.Add(2, Res2Str("humidify"));
            listitems.Add(3, Res2Str("temper"));
            listitems.Add(4, Res2Str("humi"));
            listitems.Add(5, "OA");
            listitems.Add(6, "EA");
            listitems.Add(7, "RA");
            listitems.Add(8, "SA");
            listitems.Add(9, "Mix");
            listitems.Add(10, "S/FAN");
            listitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, listitems);
        }
        /// <summary>
        /// 도각AO4출력
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("cooling"));
            listitems.Add(1, Res2Str("heating"));
            listitems.Add(2, Res2Str("humidify"));
            listitems.Add(3, Res2Str("temper"));
            listitems.Add(4, Res2Str("humi"));
            listitems.Add(5, "OA");
            listitems.Add(6, "EA");
            listitems.Add(7, "RA");
            listitems.Add(8, "SA");
            listitems.Add(9, "Mix");
            listitems.Add(10, "S/FAN");
            listitems.Add(11, "R/FAN");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, listitems);
        }
        /// <summary>
        /// 도각AO1보정
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output corrections are whole percent from -20 to 20 with scale 1.0. AO1 to AO4 use
            // ids 329 to 332.
            ParameterSetupControllerValue(sender, "%", 329, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각AO2보정
        /// </summary>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 330, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각AO3보정
        /// </summary>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 331, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각AO4보정
        /// </summary>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각온도보정
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Temperature and humidity corrections use tenths, with scale 10.0 and bounds -20.0 to
            // 20.0.
            ParameterSetupControllerValue(sender, "℃", 312, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각습도보정
        /// </summary>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각外気温度보정센서
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Corrections for the outdoor, exhaust and mixed-air sensors take ids 356 to 361,
            // alternating temperature and humidity.
            ParameterSetupControllerValue(sender, "℃", 356, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각外気습도보정센서
        /// </summary>
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각排気気温度보정센서
        /// </summary>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각排気気습도보정센서
        /// </summary>
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각混合気温度보정센서
        /// </summary>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각混合気습도보정센서
        /// </summary>
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각외기습도보정센서
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각외기온도감시보정
        /// </summary>
        private void btnSensorCalSurveillanceTemp_Click(object sender, RoutedEventArgs e)
        {
            // The surveillance temperature correction uses id 371.
            ParameterSetupControllerValue(sender, "℃", 371, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// 도각외기습도감시보정
        /// </summary>
        private void btnSensorCalSurveillanceHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        /// <summary>
        /// 도습센서
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // The sensor type list chooses between the named sensor and the analog input, as codes
            // 0 and 1; id 373 reads index 173.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, "STH-CR5N");
            listitems.Add(1, "AI");
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, listitems);
        }

        #endregion

        #region old
        /// <summary>
        /// S/FAN比例制御
        /// </summary>
        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportional output is whole percent: the supply fan uses id 374 and the return
            // fan 378.
            SetupControllerValue(sender, "%", 374, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// R/FAN比例制御
        /// </summary>
        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 378, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// ダンパ遅延
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay follows the same 1 to 250 second pattern with 0 as unused; id 375
            // reads index 175.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }
        /// <summary>
        /// 外気温湿度温度上限設定
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor watch limits use 365 for the lower temperature bound, 366 for the upper, and
            // 367 and 368 for humidity.
            ParameterSetupControllerValue(sender, "℃", 366, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        /// <summary>
        /// 外気温湿度温度下限設定
        /// </summary>
        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }
        /// <summary>
        /// 外気温湿度湿度上限設定
        /// </summary>
        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// 外気温湿度湿度下限設定
        /// </summary>
        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        /// <summary>
        /// Mixダンパ制御
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper is whole percent, id 377.
            SetupControllerValue(sender, "%", 377, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        #endregion


        /// <summary>
        /// 除湿ステップ
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The available codes depend on the model's dehumidify type. Cooling offers four steps
            // with the proportional modes at 5 and 6, and heating offers five steps with them at 6
            // and 7, mirroring the cooling and heating step lists. For any other type the list
            // holds only unused.
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            if (model.OS_EN_DehumiType == XProtocol.DetailView.Models.DV_HVACDDC470_HH2_V100Model.DEHUMI_TYPE.COOLING)
            {
                listitems.Add(1, Res2Str("step1_3"));
                listitems.Add(2, Res2Str("step2_3"));
                listitems.Add(3, Res2Str("step3_3"));
                listitems.Add(4, Res2Str("step4_3"));
                listitems.Add(5, Res2Str("direct_prop"));
                listitems.Add(6, Res2Str("inverse_prop"));
            }
            else if (model.OS_EN_DehumiType == XProtocol.DetailView.Models.DV_HVACDDC470_HH2_V100Model.DEHUMI_TYPE.HEATING)
            {
                listitems.Add(1, Res2Str("step1_3"));
                listitems.Add(2, Res2Str("step2_3"));
                listitems.Add(3, Res2Str("step3_3"));
                listitems.Add(4, Res2Str("step4_3"));
                listitems.Add(5, Res2Str("step5_3"));
                listitems.Add(6, Res2Str("direct_prop"));
                listitems.Add(7, Res2Str("inverse_prop"));
            }
            
            // Id 376 reads index 176, which keeps the minus-200 pattern.
            SetupControllerListValue(sender, controller.recent_data[176], 376, true, listitems);
        }

        
        /// <summary>
        /// 도각출력ON/OFF
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // This is the only handler here that checks for a missing controller before reading
            // recent_data.
            if (this.controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the current raw power word from recent_data[44] with id 244. The schedule
            // handler reads bit 0 of this same word as the running flag.
            SetupChangePowerValue(244, (ushort)this.controller.recent_data[44], 1);
        }
        /// <summary>
        /// 스케줄
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is prefilled from the model, so it shows the values parsed from the
            // latest frame.
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();
            // Checkboxes are only ever set to true here, so a day that is off keeps whatever state
            // the dialog starts with.
            if (this.model.Schedule_Use)
                dlg.chkUseSchedule.IsChecked = true;
            if (this.model.Schedule_Use_Sunday)
                dlg.chkSundayUse.IsChecked = true;
            // Combo selections are set directly from the stored start and finish values, so the
            // item index in the dialog equals the raw value the controller stores.
            dlg.cmbSundayStartTime.SelectedIndex = this.model.Schedule_Start_Sunday;
            dlg.cmbSundayEndTime.SelectedIndex = this.model.Schedule_Finish_Sunday;

            if (this.model.Schedule_Use_Monday)
                dlg.chkMondayUse.IsChecked = true;
            dlg.cmbMondayStartTime.SelectedIndex = this.model.Schedule_Start_Monday;
            dlg.cmbMondayEndTime.SelectedIndex = this.model.Schedule_Finish_Monday;

            if (this.model.Schedule_Use_Tuesday)
                dlg.chkTuesdayUse.IsChecked = true;
            dlg.cmbTuesdayStartTime.SelectedIndex = this.model.Schedule_Start_Tuesday;
            dlg.cmbTuesdayEndTime.SelectedIndex = this.model.Schedule_Finish_Tuesday;

            if (this.model.Schedule_Use_Wednesday)
                dlg.chkWednsdayUse.IsChecked = true;
            dlg.cmbWednsdayStartTime.SelectedIndex = this.model.Schedule_Start_Wednesday;
            dlg.cmbWednsdayEndTime.SelectedIndex = this.model.Schedule_Finish_Wednesday;

            if (this.model.Schedule_Use_Thursday)
                dlg.chkThursdayUse.IsChecked = true;
            dlg.cmbThursdayStartTime.SelectedIndex = this.model.Schedule_Start_Thursday;
            dlg.cmbThursdayEndTime.SelectedIndex = this.model.Schedule_Finish_Thursday;

            if (this.model.Schedule_Use_Friday)
                dlg.chkFridayUse.IsChecked = true;
            dlg.cmbFridayStartTime.SelectedIndex = this.model.Schedule_Start_Friday;
            dlg.cmbFridayEndTime.SelectedIndex = this.model.Schedule_Finish_Friday;

            if (this.model.Schedule_Use_Saturday)
                dlg.chkSaturdayUse.IsChecked = true;
            dlg.cmbSaturdayStartTime.SelectedIndex = this.model.Schedule_Start_Saturday;
            dlg.cmbSaturdayEndTime.SelectedIndex = this.model.Schedule_Finish_Saturday;


            // Nothing is written unless the dialog returns true.
            if (dlg.ShowDialog().Value)
            {
                int power_state = this.controller.recent_data[44];

                // Bit 0 of the power word is the running flag. For example, 0x03 counts as running
                // and 0x02 does not.
                bool power_on_state = (power_state & 0x01) > 0;

                if (power_on_state)
                {
                    // While the unit runs, the whole schedule is refused and no value is written.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    ushort tmp_ushort = 0;

                    // The overall schedule enable is written first, as 1 or 0, under id 362.
                    SetValueForController(362, (ushort)(dlg.chkUseSchedule.IsChecked.Value ? 1 : 0));

                    // Start times go to ids 271 to 277 in order from Sunday to Saturday; end times
                    // follow at 278 to 284.
                    tmp_ushort = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(271, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(272, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(273, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(274, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(275, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(276, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(277, tmp_ushort);

                    // End times begin at id 278 for Sunday, seven above the matching start-time
                    // id.
                    tmp_ushort = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(278, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(279, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(280, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(281, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(282, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(283, tmp_ushort);

                    tmp_ushort = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(284, tmp_ushort);

                    // Day enable flags are written as 1 or 0 to ids 285 to 291, again from Sunday
                    // to Saturday.
                    tmp_ushort = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(285, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(286, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(287, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(288, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(289, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(290, tmp_ushort);

                    tmp_ushort = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    // Only this final write passes the localized changed_schedule text; all the
                    // earlier writes pass none.
                    SetValueForController(291, tmp_ushort, Res2Str("changed_schedule"));
                }
            }

        }
        #region View의 각 UI InitializeComponent
        public override void InitializeUI()
        {
            // The model is reset first, so the values the animations were built from are cleared
            // as well as the visuals.
            model.Init();

            // Animation 기본 . 모두 감춘다.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Unlike Init, this reset also switches off the compressor, heater and steam elements
            // that UpdateUI turns on, but it leaves SAFan and the humidifier elements unchanged.
            UpdateAnimation(ani, "Cooling1", false);
            UpdateAnimation(ani, "Cooling2", false);
            UpdateAnimation(ani, "Cooling3", false);
            UpdateAnimation(ani, "Cooling4", false);
            UpdateAnimation(ani, "Heating1", false);
            UpdateAnimation(ani, "Heating2", false);
            UpdateAnimation(ani, "Heating3", false);
            UpdateAnimation(ani, "Heating4", false);
            UpdateAnimation(ani, "Heating5", false);
            UpdateAnimation(ani, "Steam1", false);
            UpdateAnimation(ani, "Steam2", false);
        }
        #endregion
    }

}
