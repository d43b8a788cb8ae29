/*
 * Shows the live state of one HVAC controller and lets the operator change its settings. Each
 * received packet goes to UpdateUI, which hands the bytes to the model resource and then switches
 * named animation states from the model's outputs. InitializeUI resets the model and turns those
 * output states off. Each setup button sends one value to a numeric controller address, and
 * handlers that show the current value read it from controller.recent_data at the address minus
 * 200, such as address 265 and recent_data[65]. A one-second timer blinks the stop indicator while
 * the view is loaded, and the schedule button fills a dialog from the model and writes the edited
 * schedule back only when the unit is not running.
 */
using Common;
using Facilities;
using HVACControlLibrary;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_PELLARIX_BRIMENIX_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_PELLARIX_BRIMENIX_V100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the view's resource dictionary in Init. Every update and reset goes through
        /// it, so it has to be set before UpdateUI or InitializeUI runs.
        /// </summary>
        private DV_HVACDDC470_PELLARIX_BRIMENIX_V100Model model;
        /// <summary>
        /// Blinks stkStop. It is created and started in Init, started again by Loaded and stopped
        /// by Unloaded, so it does not keep ticking for a view that has been taken off screen.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// This constructor leaves controller unset and never assigns ControllerName. The handlers
        /// below that read controller.recent_data need the Controller constructor.
        /// </summary>
        public DV_HVACDDC470_PELLARIX_BRIMENIX_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init, but ControllerName is assigned only after Init,
        /// because model is still null until Init pulls it from the resources.
        /// </summary>
        public DV_HVACDDC470_PELLARIX_BRIMENIX_V100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Shared by both constructors. It binds the model, builds the blink timer and hides the EA
        /// fan state.
        /// </summary>
        void Init()
        {
            // as gives null when the resource is missing or of another type, so a mismatch with
            // the XAML shows up later as a null model rather than here.
            model = this.Resources["model"] as DV_HVACDDC470_PELLARIX_BRIMENIX_V100Model;
            //운전이 Stop 되었을 때, 깜박이는 Red Ball
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // Each tick flips the indicator once, so with one second per tick the stop ball is
            // shown one second and hidden the next, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Starting again on Loaded lets a view that was unloaded and later loaded again resume
            // blinking; Unloaded stops the timer in between.
            this.Loaded += (s, e) => stopFlickerTimer.Start();
            this.Unloaded += (s, e) => stopFlickerTimer.Stop();
            // ShowEAFan is switched off here and again in InitializeUI, and nothing in this file
            // switches it on.
            UpdateAnimation(ani, "ShowEAFan", false);
        }

        /// <summary>
        /// Any visibility other than Visible, including Collapsed, becomes Visible on the next
        /// tick, and Visible becomes Hidden. Hidden keeps the element's layout space, so the
        /// surrounding content does not shift while it blinks.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            //운전이 Stop 되었을 때, 깜박이는 Red Ball
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = System.Windows.Visibility.Hidden;
            else
                stkStop.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Called for each received packet. The model must parse data first, because every value
        /// read below comes from the model's properties and not from data itself.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            // The four analog outputs are shown as whole text with a percent sign. For example, an
            // AO1 of 45 sets the Cooling state to "45%".
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));
            // Step values are shown through ToString, unformatted, next to their Cooling, Heating
            // and Humi labels.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());

            // OS_HumiStep holds text in the current UI language, so each branch compares it with
            // the localized resource string. The tests run in order and only the first match acts.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // Only this branch turns a humidifier state off. The other branches only turn one
                // on, so a humidifier state set by an earlier packet stays as it is until another
                // call changes it.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // The state key is Humidifier followed by the whole OS_HumiStep text, not just a
                // digit taken from it.
                UpdateAnimation(ani, string.Format("Humidifier{0}", model.OS_HumiStep), true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Direct and inverse proportional both show the single Humidifier1 state. When no
                // branch matches, no humidifier state changes on this packet.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }
            // The fan and stage states are set from the model on every packet, so they follow the
            // controller without a separate reset. InitializeUI turns the same cooling, heating
            // and steam states off, but it does not touch SAFan.
            UpdateAnimation(ani, "SAFan", model.Output_SF);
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

        /// <summary>
        /// Resets the model first, then hides the EA fan and every cooling, heating and steam
        /// stage, so no stage stays lit until the next UpdateUI sets them again.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            UpdateAnimation(ani, "ShowEAFan", false);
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

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {//  설정온도
            // The 10 appears with every one-decimal range in this class and 1 with every
            // whole-number range, which fits a value held times ten. If so, 25.5 ℃ would be sent
            // to address 259 as 255. The bounds -20 and 80 are passed beside the range text.
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {//설정습도            
            // The humidity setpoint at 260 follows the same factor-10 form, with bounds 0 to 100
            // %.
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {//냉각제어편차

            // All four control deviations share the 0.1–9.9 bounds and the factor 10. Cooling and
            // heating use 261 and 262 in ℃, while humidify and dehumidify use 263 and 264 in %.
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {//가열 제어 편차
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {//가습제어편차
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {//제습 제어 편차
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {//전원 복귀 시간
            // Time settings take 1 to 250 seconds plus one special raw value, 0, labelled unused.
            // 0 + 1 evaluates to 1 and is passed both as the factor and as the lower bound. The
            // last argument reports whether the current value at recent_data[48], the read side of
            // address 248, already equals that special 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {//정지 지연 시간
            // The six delay handlers at 248–253 differ only in the address and in the recent_data
            // index they compare with 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {//냉각 지연 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {//가열 지연 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {//가습 지연 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {//펌프다운시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {//제습 정지 온도

            // Unlike the time settings, this one uses factor 10 with bounds of 0.1 to 30.0 ℃, but
            // it keeps 0 as its unused value. 0 lies below the 0.1 minimum, so it cannot be
            // mistaken for a normal setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {//냉각 단수            
            //  {unused(0), step1(1), step2(2), step3(3), step4(4), direct_prop(5), inverse_prop(6)}
            ListValueItems lvItems = new ListValueItems();
            // List keys are the raw values the controller stores, and the labels are localized.
            // recent_data[65] supplies the current key, and the chosen key is written to 265.
            // Cooling offers four stages, the same count as the Cooling1–Cooling4 states that
            // UpdateUI animates.
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("step1"));
            lvItems.Add(2, Res2Str("step2"));
            lvItems.Add(3, Res2Str("step3"));
            lvItems.Add(4, Res2Str("step4"));
            lvItems.Add(5, Res2Str("direct_prop"));                                               
            lvItems.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, lvItems);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {//가열 단수
            //  {unused(0), step1(1), step2(2), step3(3), step4(4), step5(5), direct_prop(6), inverse_prop(7)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("step1"));
            lvItems.Add(2, Res2Str("step2"));
            lvItems.Add(3, Res2Str("step3"));
            lvItems.Add(4, Res2Str("step4"));
            // Heating has a fifth stage, so its proportional modes sit at 6 and 7 instead of 5 and
            // 6 as in the cooling list. Keys therefore cannot be reused between the two lists.
            lvItems.Add(5, Res2Str("step5"));
            lvItems.Add(6, Res2Str("direct_prop"));
            lvItems.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, lvItems);    
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {//가습 단수
            //{unused(0), step1(1), step2(2), direct_prop(3), inverse_prop(4)}
            ListValueItems lvItems = new ListValueItems();
            // Humidify has only two stages, so its proportional modes are 3 and 4. UpdateUI shows
            // the single Humidifier1 state for both of them.
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("step1"));
            lvItems.Add(2, Res2Str("step2"));
            lvItems.Add(3, Res2Str("direct_prop"));
            lvItems.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[68], 268, true, lvItems);      
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {//냉각 교대 방식

            //{sequencial_switching(0), integral_shift(1)}
            ListValueItems lvItems = new ListValueItems();
            // The cooling, heating and humidify alternation settings share the same two keys and
            // are written to 339, 340 and 341.
            lvItems.Add(0, Res2Str("sequencial_switching"));
            lvItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, lvItems);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {//가열 교대 방식
            //{sequencial_switching(0), integral_shift(1)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("sequencial_switching"));
            lvItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, lvItems);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {//가습 교대 방식
            //{sequencial_switching(0), integral_shift(1)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("sequencial_switching"));
            lvItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, lvItems);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {//제습 교대 방식
            //{unused(0), cooling(1), heating(2)}
            ListValueItems lvItems = new ListValueItems();
            // Dehumidification uses keys 0 to 2 for unused, cooling and heating, stored at 266 and
            // read back from recent_data[66].
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("cooling"));
            lvItems.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, lvItems);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {//냉각 가습 겸용 사용
            //{unused(0), used(1)}
            ListValueItems lvItems = new ListValueItems();
            // A plain on/off choice for combined cooling and humidify, with 0 for unused and 1 for
            // used, at address 269.
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, lvItems);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {//S/Fan 경보 시간
            // Alarm delays use the same form of 1–250 s plus an unused 0. Their addresses are not
            // contiguous (294, 296, 300–303, 306 and 307), and each handler reads recent_data at
            // its address minus 200.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {//냉동기 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {//가열기 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {//가습기 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {//누수경보시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {//D/P 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {//할론 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {//원격 경보 시간
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {//저온 경보
            // Temperature alarms use -201 as the unused value. With factor 10, the lowest real
            // setting of -20.0 would be -200, so -201 sits one raw step below the range and cannot
            // collide with a real limit.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {//고온 경보
            // The high and low temperature alarms share the same bounds and unused value. Only the
            // address and recent_data index differ: 254 and 54 here, 255 and 55 for the low alarm.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {//저습 경보
            // For humidity alarms the unused value is -1, one raw step below 0.0 when the factor
            // is 10. The low alarm is at 257 and the high alarm at 256.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {//고습 경보
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {//온도 상한
            // Limits go through ParameterSetupControllerValue and take the same argument layout as
            // SetupControllerValue. The upper temperature limit is 334 and the lower is 333, one
            // address below it.
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {//온도 하한
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {//습도 상한
            // The humidity limits follow the same layout, with upper at 336 and lower at 335, both
            // in 0.0–100.0 %.
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {//습도 하한
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {//실내온도 보정
            // Room temperature correction writes to 371, the same address
            // btnSetupWatchTemperCal_Click uses. The AI4 handler below shares 372 with
            // btnSetupWatchHumiCal_Click, so either button of each pair changes the same setting.
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {  //실내습도 보정
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {  //AO1 출력
            //{cooling(0), heating(1), humidify(2), temper(3), humi(4), "S/FAN"(5)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cooling"));
            lvItems.Add(1, Res2Str("heating"));
            lvItems.Add(2, Res2Str("humidify"));
            lvItems.Add(3, Res2Str("temper"));
            lvItems.Add(4, Res2Str("humi"));
            // The S/FAN label is a literal rather than a resource string, so it reads the same in
            // every language. AO1 to AO4 each build this identical six-entry list and write to 325
            // through 328.
            lvItems.Add(5, "S/FAN");
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, lvItems);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {  //AO2 출력
            //{cooling(0), heating(1), humidify(2), temper(3), humi(4), "S/FAN"(5)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cooling"));
            lvItems.Add(1, Res2Str("heating"));
            lvItems.Add(2, Res2Str("humidify"));
            lvItems.Add(3, Res2Str("temper"));
            lvItems.Add(4, Res2Str("humi"));
            lvItems.Add(5, "S/FAN");
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, lvItems);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {  //AO3 출력
            //{cooling(0), heating(1), humidify(2), temper(3), humi(4), "S/FAN"(5)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cooling"));
            lvItems.Add(1, Res2Str("heating"));
            lvItems.Add(2, Res2Str("humidify"));
            lvItems.Add(3, Res2Str("temper"));
            lvItems.Add(4, Res2Str("humi"));
            lvItems.Add(5, "S/FAN");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, lvItems);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {  //AO4 출력
            //{cooling(0), heating(1), humidify(2), temper(3), humi(4), "S/FAN"(5)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cooling"));
            lvItems.Add(1, Res2Str("heating"));
            lvItems.Add(2, Res2Str("humidify"));
            lvItems.Add(3, Res2Str("temper"));
            lvItems.Add(4, Res2Str("humi"));
            lvItems.Add(5, "S/FAN");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, lvItems);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        { //AO1 보정
            // Output corrections pass factor 1 with whole-number bounds of -20 to 20 %, at
            // addresses 329–332 for AO1 to AO4.
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        { //AO2 보정
            ParameterSetupControllerValue(sender, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {  //AO3 보정
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {  //AO4 보정
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {  //Watch의 습도 보정
            ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {  //Watch의 온도 보정
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupSensor1Temper_Click(object sender, RoutedEventArgs e)
        { //Sensor#1 온도
            // These are per-sensor offsets: temperature at 356–358 and humidity at 359–361 for
            // sensors 1 to 3. All of them use -20.0 to 20.0 with factor 10.
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupSensor2Temper_Click(object sender, RoutedEventArgs e)
        { //Sensor#2 온도
            ParameterSetupControllerValue(sender, "℃", 357, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupSensor3Temper_Click(object sender, RoutedEventArgs e)
        { //Sensor#3 온도
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupSensor1Humid_Click(object sender, RoutedEventArgs e)
        {  //Sensor#1 습도
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupSensor2Humid_Click(object sender, RoutedEventArgs e)
        {  //Sensor#2 습도
            ParameterSetupControllerValue(sender, "%", 360, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupSensor3Humid_Click(object sender, RoutedEventArgs e)
        {  //Sensor#3 습도
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupSensor1Use_Click(object sender, RoutedEventArgs e)
        {  //#1 센서 사용
            // All three sensor-use buttons target address 353. Their segment values of 1, 2 and 4
            // are bits 0, 1 and 2, so each button addresses its own bit of that one value, and the
            // same number is passed again as the fourth argument.
            ushort startAddr = 353;
            ushort segment = 1;
            SettingBitValue3(sender, startAddr, segment, 1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSensor2Use_Click(object sender, RoutedEventArgs e)
        {  //#2 센서 사용
            ushort startAddr = 353;
            ushort segment = 2;
            SettingBitValue3(sender, startAddr, segment, 2, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSensor3Use_Click(object sender, RoutedEventArgs e)
        {  //#3 센서 사용
            ushort startAddr = 353;
            ushort segment = 4;
            // Sensor 3 uses 4, which is 1 << 2, the third bit of address 353.
            SettingBitValue3(sender, startAddr, segment, 4, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupWatchTemperUse_Click(object sender, RoutedEventArgs e)
        {  //Watch 온도 사용
            //{unused(0), used(1)}
            ListValueItems lvItems = new ListValueItems();
            // Unlike the sensor bits, the watch temperature and humidity use flags are separate
            // list values at 351 and 352.
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, lvItems);
        }

        private void btnSetupWatchHumiUse_Click(object sender, RoutedEventArgs e)
        {  //Watch 습도 사용
            //{unused(0), used(1)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, lvItems);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        { //송풍기 개도율
            // The supply fan opening ratio uses factor 1 and whole percent from 0 to 100 at
            // address 374. It is a plain value with no unused choice.
            SetupControllerValue(sender, "%", 374, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {//댐퍼 지연시간
            // The damper delay follows the 1–250 s timing form with an unused 0, at 375, read from
            // recent_data[175].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 0 + 1, Range2Str("1~250", Res2Str("sec")), 0 + 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {//Watch 온도 상한
            // The watch temperature limits use upper 366 and lower 365. The watch humidity limits
            // below use upper 368 and lower 367.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {//Watch 온도 하한
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {//Watch 습도 상한
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }


        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {//Watch 습도 하한
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        { //제습 단수
            //{unused(0), step1_3(1), step2_3(2), step3_3(3), step4_3(4), direct_prop(5), inverse_prop(6)}
            //{unused(0), step1_3(1), step2_3(2), step3_3(3), step4_3(4), step5_3(5), direct_prop(6), inverse_prop(7)}
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused")); 
            // The list depends on OS_EN_DehumiType as the model last parsed it. COOLING gives four
            // stages with the proportional modes at 5 and 6, and HEATING gives five stages with
            // them at 6 and 7, mirroring the cooling and heating step lists. Any other type leaves
            // only unused in the list.
            if (this.model.OS_EN_DehumiType == DV_HVACDDC470_PELLARIX_BRIMENIX_V100Model.DEHUMI_TYPE.COOLING)
            {
                lvItems.Add(1, Res2Str("step1_3")); 
                lvItems.Add(2, Res2Str("step2_3")); 
                lvItems.Add(3, Res2Str("step3_3")); 
                lvItems.Add(4, Res2Str("step4_3"));
                lvItems.Add(5, Res2Str("direct_prop"));                                               
                lvItems.Add(6, Res2Str("inverse_prop"));                                               
            }
            else if (this.model.OS_EN_DehumiType == DV_HVACDDC470_PELLARIX_BRIMENIX_V100Model.DEHUMI_TYPE.HEATING)
            {
                lvItems.Add(1, Res2Str("step1_3"));
                lvItems.Add(2, Res2Str("step2_3"));
                lvItems.Add(3, Res2Str("step3_3"));
                lvItems.Add(4, Res2Str("step4_3"));
                lvItems.Add(5, Res2Str("step5_3"));
                lvItems.Add(6, Res2Str("direct_prop"));
                lvItems.Add(7, Res2Str("inverse_prop"));
            }
            // The current key comes from recent_data[176], and the chosen key is written to 376.
            SetupControllerListValue(sender, controller.recent_data[176], 376, true, lvItems);   
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        { //Stop/Run
            // SetupChangePowerValue takes its current state from controller.recent_data[44], so
            // the check comes first. The other handlers read recent_data without this check.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                // The whole current word at index 44 is passed with 1. btnSchedule_Click treats
                // bit 0 of that same word as the running flag.
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
            }
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        { //스케줄
            // The dialog is filled from the model's parsed schedule rather than from recent_data,
            // so it shows what the last UpdateUI decoded.
            ScheduleWndForHVAC setupWindow = new ScheduleWndForHVAC();
            #region 스케줄 윈도우 초기화
            // 스케줄 설정(사용)
            if (this.model.Schedule_Use)
                setupWindow.chkUseSchedule.IsChecked = true;
            // 일요일
            if (this.model.Schedule_Use_Sunday)
                setupWindow.chkSundayUse.IsChecked = true;
            // Start and finish values are used directly as combo indexes, so entry n of each time
            // list stands for raw value n.
            setupWindow.cmbSundayStartTime.SelectedIndex = this.model.Schedule_Start_Sunday;
            setupWindow.cmbSundayEndTime.SelectedIndex = this.model.Schedule_Finish_Sunday;
            // 월요일
            if (this.model.Schedule_Use_Monday)
                setupWindow.chkMondayUse.IsChecked = true;
            setupWindow.cmbMondayStartTime.SelectedIndex = this.model.Schedule_Start_Monday;
            setupWindow.cmbMondayEndTime.SelectedIndex = this.model.Schedule_Finish_Monday;
            // 화요일
            if (this.model.Schedule_Use_Tuesday)
                setupWindow.chkTuesdayUse.IsChecked = true;
            setupWindow.cmbTuesdayStartTime.SelectedIndex = this.model.Schedule_Start_Tuesday;
            setupWindow.cmbTuesdayEndTime.SelectedIndex = this.model.Schedule_Finish_Tuesday;
            // 수요일
            if (this.model.Schedule_Use_Wednesday)
                setupWindow.chkWednsdayUse.IsChecked = true;
            setupWindow.cmbWednsdayStartTime.SelectedIndex = this.model.Schedule_Start_Wednesday;
            setupWindow.cmbWednsdayEndTime.SelectedIndex = this.model.Schedule_Finish_Wednesday;
            // 목요일
            if (this.model.Schedule_Use_Thursday)
                setupWindow.chkThursdayUse.IsChecked = true;
            setupWindow.cmbThursdayStartTime.SelectedIndex = this.model.Schedule_Start_Thursday;
			setupWindow.cmbThursdayEndTime.SelectedIndex = this.model.Schedule_Finish_Thursday;
			// 금요일
			if (this.model.Schedule_Use_Friday)
				setupWindow.chkFridayUse.IsChecked = true;
			setupWindow.cmbFridayStartTime.SelectedIndex = this.model.Schedule_Start_Friday;
			setupWindow.cmbFridayEndTime.SelectedIndex = this.model.Schedule_Finish_Friday;
            // 토요일
            if (this.model.Schedule_Use_Saturday)
                setupWindow.chkSaturdayUse.IsChecked = true;
            setupWindow.cmbSaturdayStartTime.SelectedIndex = this.model.Schedule_Start_Saturday;
            setupWindow.cmbSaturdayEndTime.SelectedIndex = this.model.Schedule_Finish_Saturday;
            #endregion
            // ShowDialog returns true only when the dialog sets DialogResult to true. Cancelling
            // or closing the dialog skips all of the writes.
            if (setupWindow.ShowDialog().Value)
            {
                int recvData = controller.recent_data[44];
                // Bit 0 of word 44 marks the unit as running. For a word of 3, 3 & 1 is 1, so the
                // writes are refused. For 2, 2 & 1 is 0, and the writes go ahead.
                bool isDevOn = (recvData & (1 << 0)) > 0;
                // The check runs after the dialog closes, so edits made while the unit runs are
                // dropped with only a message.
                if (isDevOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort data;
                #region 설정값 Write Request
                // data is overwritten before each use, so this starting 0 is never sent.
                data = 0x00;
                // 스케줄 설정(사용)
                SetValueForController(362, setupWindow.chkUseSchedule.IsChecked.Value ? 1 : 0);
                // 일요일
                data = (ushort)setupWindow.cmbSundayStartTime.SelectedIndex;
                // The combo SelectedIndex is sent as the raw value, the reverse of the index
                // mapping used when the dialog was filled.
                SetValueForController(271, data);
                // 월요일
                data = (ushort)setupWindow.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, data);
                // 화요일
                data = (ushort)setupWindow.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, data);
                // 수요일
                data = (ushort)setupWindow.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, data);
                // 목요일
                data = (ushort)setupWindow.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, data);
                // 금요일
                data = (ushort)setupWindow.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, data);
                // 토요일
                data = (ushort)setupWindow.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, data);
                // 일요일
                data = (ushort)setupWindow.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, data);
                // 월요일
                data = (ushort)setupWindow.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, data);
                // 화요일
                data = (ushort)setupWindow.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, data);
                // 수요일
                data = (ushort)setupWindow.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, data);
                // 목요일
                data = (ushort)setupWindow.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, data);
                // 금요일
                data = (ushort)setupWindow.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, data);
                // 토요일
                data = (ushort)setupWindow.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, data);
                // 일요일
                data = (ushort)(setupWindow.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, data);
                // 월요일
                data = (ushort)(setupWindow.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, data);
                // 화요일
                data = (ushort)(setupWindow.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, data);
                // 수요일
                data = (ushort)(setupWindow.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, data);
                // 목요일
                data = (ushort)(setupWindow.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, data);
                // 금요일
                data = (ushort)(setupWindow.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, data);
                // 토요일
                data = (ushort)(setupWindow.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last of the 22 writes carries the changed_schedule text, so that text
                // goes with the end of the sequence rather than with each write.
                SetValueForController(291, data, Res2Str("changed_schedule"));
                #endregion
            }
        }
    }
}
