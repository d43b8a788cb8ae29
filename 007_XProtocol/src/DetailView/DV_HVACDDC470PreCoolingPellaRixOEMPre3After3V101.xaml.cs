/*
 * Code-behind for a WPF detail view of one HVAC controller. Data arrays passed to UpdateUI go to a
 * model held as a XAML resource, and a one-second DispatcherTimer blinks two stop labels from that
 * model's flags. Most buttons open a setup dialog through helpers inherited from BaseDetailView,
 * passing a title, a current value, a unit, a target number, a factor and limits. The current
 * value comes from the model or from controller.recent_data. Wherever both a recent_data index and
 * a target appear, the target is the index plus 200 (index 48 is written through 248), which keeps
 * reads and writes aligned. The schedule handler instead writes each value itself, and only while
 * the controller is not running.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using XProtocol.SetupWindows;
using System.Windows.Threading;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101 : BaseDetailView
    {
        /// <summary>
        /// Data-Binding Model
        /// </summary>
        private DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101Model model;

        /// <summary>
        /// Created and started in Init. Each tick flips the two stop labels, so a raised flag shows
        /// as one second visible and one second hidden.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// This constructor assigns no controller. Unless one is set elsewhere, Init skips the
        /// controller name and the power button reports an invalid controller.
        /// </summary>
        public DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101()
        {
            // Must come before Init, which looks the model up in this.Resources; the XAML-declared
            // resources are there only after InitializeComponent has run.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor for a live view bound to one controller.
        /// </summary>
        public DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init reads controller to copy its name into the model;
            // swapping the two lines would leave ControllerName unset.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Shared by both constructors. It ties the code-behind to the model instance the XAML
        /// bindings use and sets up the blink timer.
        /// </summary>
        private void Init()
        {
            // Looks up the resource keyed "model". The as-cast yields null if that key is missing
            // or holds another type, so the XAML must declare an instance of exactly this model
            // type under that key, or every later model access fails.
            model = this.Resources["model"] as DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            /// Flicker Timer 초기화
            stopFlickerTimer = new DispatcherTimer();
            // The handler is attached before the timer starts, so the first tick already runs it.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // TimeSpan(0, 0, 1) is hours, minutes, seconds: one tick per second, which sets the
            // blink rate.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starts blinking from construction. The Loaded and Unloaded handlers below pause it
            // while the view is out of the visual tree and resume it when the view is shown again.
            stopFlickerTimer.Start();
            // Runs on every Loaded, so a view that is removed and re-added starts ticking again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            // Stops the timer when the view leaves the tree, so ticks do not keep touching
            // controls that are not displayed.
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Flicker Timer Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // E/F 상태이면, Blink 설정
            if (model.System_Halon)
            {
                // Alternates Visible and Hidden on each tick while model.System_Halon is set.
                // Hidden still reserves the label's layout space, so nearby controls do not shift
                // while it blinks.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // When the flag clears, the label is forced Hidden whatever phase the blink was
                // in, so it never stays visible after the condition ends.
                txtHaronStop.Visibility = Visibility.Hidden;
            }
            // EMS 상태이면, Blink 설정
            if (model.System_RemoteStop)
            {
                // Same blink for the remote-stop label, driven by System_RemoteStop. Each label
                // keeps its own phase, so both can blink at once, in or out of step.
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forced hidden as soon as the remote-stop flag clears.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        #region 명령 전송 부분
        /// <summary>
        /// UI업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null array is dropped without touching the model, so the view keeps showing the
            // last values received.
            if (data == null)
                return;
            // An empty array is treated the same as null, so the model is never asked to parse
            // zero bytes.
            if (data.Length == 0)
                return;

            // All decoding of the array happens in the model; this view only passes it on.
            model.Update(data);
        }

        /// <summary>
        /// UI초기화 - 항목들
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the displayed items by resetting the model rather than individual controls.
            model.Init();
        }

        /// <summary>
        /// Power on/off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This is the only handler in the view that checks for a missing controller before
            // using it.
            if (controller == null)
            {
                // Shows the localized "invalid controller" text under an error caption and sends
                // nothing.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Sends target 244 with the current word from recent_data[44] and the value 1. The
            // schedule handler reads bit 0 of that same word as the running state.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// 항온 온도설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Set temperature: current value from the model, target 259, factor 10, limits -20 to
            // 80 ℃. Every entry whose range text has one decimal passes factor 10; whole-number
            // entries such as the dampers pass 1.
            SetupControllerValue(Res2Str("set_temp"), model.Setting_Temp, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// 항습습도설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity set point: target 260, limits 0 to 100 %, factor 10.
            SetupControllerValue(Res2Str("set_humi"), model.Setting_Humi, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// OA온도 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            // The outdoor-air temperature set point is at 365, outside the 259–264 block of the
            // other set points, with the same -20 to 80 ℃ limits.
            SetupControllerValue(Res2Str("oa_temper"), model.Setting_OATemp,
                "℃", 365, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Cooling 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // All deviation bands share the limits 0.1 to 9.9 with factor 10. Cooling, heating,
            // humidifying and dehumidifying use targets 261 to 264 in that order.
            SetupControllerValue(Res2Str("cooling_dev"), model.SettingDev_Cooling, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Heating 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation, target 262.
            SetupControllerValue(Res2Str("heating_dev"), model.SettingDev_Heating, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Humi 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying deviation, target 263, in %.
            SetupControllerValue(Res2Str("humidifi_dev"), model.SettingDev_Humi, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Dehumi 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidifying deviation, target 264, in %.
            SetupControllerValue(Res2Str("dehumidifi_dev"), model.SettingDev_Dehumi, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// OA Cooling 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOACoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // OA cooling and heating deviations are at 366 and 367, next to the OA temperature at
            // 365.
            SetupControllerValue(Res2Str("oa_cooling_dev"), model.SettingDev_OACooling, "℃", 366, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// OA Heating 편차 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOAHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // OA heating deviation, target 367, same 0.1 to 9.9 band as the others.
            SetupControllerValue(Res2Str("oa_heating_dev"), model.SettingDev_OAHeating, "℃", 367, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// OA Damper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper positions are whole values 0 to 100 with factor 1. The targets are 345 OA,
            // 346 RA, 347 EA and 348 SA, so the handler order here differs from the target order.
            SetupControllerValue(Res2Str("oa_damper"), model.SettingDamper_OA, "℃", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// EA Damper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA damper, target 347.
            SetupControllerValue(Res2Str("ea_damper"), model.SettingDamper_EA, "℃", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// RA Damper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // RA damper, target 346.
            SetupControllerValue(Res2Str("ra_damper"), model.SettingDamper_RA, "℃", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// SA Damper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // SA damper, target 348.
            SetupControllerValue(Res2Str("sa_damper"), model.SettingDamper_SA, "℃", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }
        
        /// <summary>
        /// out-age recovery 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The _SingleMatchedValue variant also takes true, a match value (0 here), the
            // "unused" label, and a flag that is true when the stored word recent_data[48] already
            // equals that match value. Every call in this file keeps the flag's comparison and the
            // match value equal. The range 1–250 excludes 0, so 0 never collides with a valid
            // delay.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.SettingParam_OutageRecovery,
                Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// 정지 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay: index 49, target 249, 1–250 s, 0 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.SettingParam_StopDelay,
                Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// AC 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupACDelay_Click(object sender, RoutedEventArgs e)
        {
            // AC delay: index 50, target 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("ac_delay"), model.SettingParam_ACDelay,
                Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// PC 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPCDelay_Click(object sender, RoutedEventArgs e)
        {
            // PC delay is at index 169 and target 369, away from the 248–253 block of the other
            // delays; the two numbers still differ by 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("pc_delay"), model.SettingParam_PCDelay,
                Res2Str("sec"), 369, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[169] == 0);
        }

        /// <summary>
        /// Heating 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay: index 51, target 251.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), model.SettingParam_HeatingDelay,
                Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// Humidification 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            // Humidification delay: index 52, target 252.
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), model.SettingParam_HumiDelay,
                Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Pump Down 지연 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down delay: index 53, target 253.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), model.SettingParam_PumpDown,
                Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// 디습스톱온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumiStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidification stop temperature uses factor 10 and limits 0.1 to 30.0 ℃. Its match
            // value 0 lies below the 0.1 minimum, so "unused" cannot be mistaken for a real
            // setting.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), model.SettingParam_DehumiStopTemp,
                "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// S/F 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays 294–305 map one to one onto indices 94–105, followed by 308/108 and
            // 309/109. Each allows 1–250 s with 0 as "unused". The S/F, R/F and COMP titles are
            // literal strings rather than Res2Str lookups, so they are shown untranslated.
            SetupControllerValue_SingleMatchedValue("S/F", model.SettingAlarm_SF,
                Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        /// <summary>
        /// R/F 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // R/F alarm: index 95, target 295.
            SetupControllerValue_SingleMatchedValue("R/F", model.SettingAlarm_RF,
                Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        /// <summary>
        /// COMP1 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP1 to COMP6 alarms use indices 96–101 and targets 296–301, one per compressor in
            // order.
            SetupControllerValue_SingleMatchedValue("COMP1", model.SettingAlarm_Comp1,
                Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        /// <summary>
        /// COMP2 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP2 alarm: index 97, target 297.
            SetupControllerValue_SingleMatchedValue("COMP2", model.SettingAlarm_Comp2,
                Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        /// <summary>
        /// COMP3 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP3 alarm: index 98, target 298.
            SetupControllerValue_SingleMatchedValue("COMP3", model.SettingAlarm_Comp3,
                Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        /// <summary>
        /// COMP4 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp4Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP4 alarm: index 99, target 299.
            SetupControllerValue_SingleMatchedValue("COMP4", model.SettingAlarm_Comp4,
                Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        /// <summary>
        /// COMP5 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp5Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP5 alarm: index 100, target 300.
            SetupControllerValue_SingleMatchedValue("COMP5", model.SettingAlarm_Comp5,
                Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        /// <summary>
        /// COMP6 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupComp6Alarm_Click(object sender, RoutedEventArgs e)
        {
            // COMP6 alarm: index 101, target 301.
            SetupControllerValue_SingleMatchedValue("COMP6", model.SettingAlarm_Comp6,
                Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        /// <summary>
        /// HEATER 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Heater alarm: index 102, target 302, localized title.
            SetupControllerValue_SingleMatchedValue(Res2Str("heater"), model.SettingAlarm_Heater,
                Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        /// <summary>
        /// HUMIDIFIER 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidifier alarm: index 103, target 303.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify"), model.SettingAlarm_Humi,
                Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// WL 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWLAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Water-leak alarm: index 104, target 304.
            SetupControllerValue_SingleMatchedValue(Res2Str("wl"), model.SettingAlarm_WaterLeak,
                Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// DP 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // DP alarm: index 105, target 305. Indices 106 and 107 are not used in this view, and
            // the next alarm jumps to 108.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp"), model.SettingAlarm_DP,
                Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// E/F 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm edited through index 108 and target 308, titled by the "halon" resource.
            SetupControllerValue_SingleMatchedValue(Res2Str("halon"), model.SettingAlarm_Halon,
                Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }
        
        /// <summary>
        /// EMS 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWaterLevelAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm edited through index 109 and target 309, titled by the "remote" resource.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.SettingAlarm_Remote,
                Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// temp_low 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm limits use -201 as the "unused" match value, because 0 ℃ is inside
            // the allowed -20 to 90 range. -201 is one below -200, which is the minimum -20
            // multiplied by the factor 10 passed here.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_temper"), model.SettingAlarm_TempLow, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        /// <summary>
        /// temp_high 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High temperature limit is index 54 and target 254, one below the low limit's 255:
            // high comes first in the numbering.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper"), model.SettingAlarm_TempHigh, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /// <summary>
        /// humi_low 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm limits use -1 as the "unused" match value, since 0 % is a valid
            // setting in the 0–100 range. Low is at 257 and index 57.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi"), model.SettingAlarm_HumiLow, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        /// <summary>
        /// humi_high 알람 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High humidity limit: index 56, target 256.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi"), model.SettingAlarm_HumiHigh, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// Record 온도 상한 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Record limits go through ParameterSetupControllerValue, the helper the calibration
            // and output-correction entries also use. The -50.0 to 100.0 ℃ range is wider than the
            // set-point range. Targets are 333 lower and 334 upper temperature, 335 lower and 336
            // upper humidity.
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), model.SettingRecord_TempUpper, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Record 온도 하한 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower record temperature, target 333.
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), model.SettingRecord_TempLower, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Record 습도 상한 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Upper record humidity, target 336, 0 to 100 %.
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), model.SettingRecord_HumiUpper, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Record 습도 하한 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower record humidity, target 335.
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), model.SettingRecord_HumiLower, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        /// <summary>
        /// OA 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOASensor_Click(object sender, RoutedEventArgs e)
        {
            // Sensor enable lists pair key 0 with "unused" and key 1 with "used". The current
            // value is the raw word recent_data[153] rather than a model property, and the target
            // is 353.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Target 353 is index 153 plus 200.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, list);
        }

        /// <summary>
        /// EA 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupEASensor_Click(object sender, RoutedEventArgs e)
        {
            // EA sensor enable: index 154, target 354.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, list);
        }

        /// <summary>
        /// MIX 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            // Mix sensor enable: index 155, target 355.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, list);
        }

        /// <summary>
        /// Pre OA 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPreOASensor_Click(object sender, RoutedEventArgs e)
        {
            // Pre-OA sensor enable is only on or off, at index 149 and target 349, just before the
            // AI inputs.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("pre_oa_sensor"), controller.recent_data[149], 349, true, list);
        }

        /// <summary>
        /// AI2 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI2Sensor_Click(object sender, RoutedEventArgs e)
        {
            // AI inputs choose among three codes: 0 unused, 1 temperature, 2 pressure. AI2 to AI4
            // read indices 150–152 and write 350–352.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI2", controller.recent_data[150], 350, true, list);
        }

        /// <summary>
        /// AI3 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI3Sensor_Click(object sender, RoutedEventArgs e)
        {
            // AI3 input type: index 151, target 351.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI3", controller.recent_data[151], 351, true, list);
        }

        /// <summary>
        /// AI4 센서 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            // AI4 input type: index 152, target 352.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper"));
            list.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI4", controller.recent_data[152], 352, true, list);
        }

        /// <summary>
        /// Supply Temp Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCTemp_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets use factor 10 and limits -20.0 to 20.0. Supply temperature is
            // 312 and humidity 313; OA, EA and Mix follow at 356–361, alternating temperature and
            // humidity.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SetttingSC_Temp, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Supply Humi Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCHumi_Click(object sender, RoutedEventArgs e)
        {
            // Supply humidity offset, target 313, in %.
            ParameterSetupControllerValue(Res2Str("humi_cal"), model.SetttingSC_Humi, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// OA Temp Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCOATemp_Click(object sender, RoutedEventArgs e)
        {
            // OA temperature offset, target 356.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), model.SetttingSC_OATemp, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// OA Humi Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCOAHumi_Click(object sender, RoutedEventArgs e)
        {
            // OA humidity offset, target 357.
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), model.SetttingSC_OAHumi, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// EA Temp Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCEATemp_Click(object sender, RoutedEventArgs e)
        {
            // EA temperature offset, target 358.
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), model.SetttingSC_EATemp, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// EA Humi Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCEAHumi_Click(object sender, RoutedEventArgs e)
        {
            // EA humidity offset, target 359.
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), model.SetttingSC_EAHumi, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Mix Temp Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCMixTemp_Click(object sender, RoutedEventArgs e)
        {
            // Mix temperature offset, target 360.
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), model.SetttingSC_MixTemp, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Mix Humi Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCMixHumi_Click(object sender, RoutedEventArgs e)
        {
            // Mix humidity offset, target 361.
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), model.SetttingSC_MixHumi, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Pre OA 온도 Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCPreOATemp_Click(object sender, RoutedEventArgs e)
        {
            // Pre-OA temperature offset, target 372, directly before the AI offsets.
            ParameterSetupControllerValue(Res2Str("pre_sensor_cal"), model.SetttingSC_PreOATemp, "℃", 372, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// AI2 Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCAI2_Click(object sender, RoutedEventArgs e)
        {
            // AI offsets pass an empty unit both to the dialog and to Range2Str. The AI sensor
            // lists above let each input be temperature or pressure. Targets are 373 to 375.
            ParameterSetupControllerValue(Res2Str("ai2_cal"), model.SetttingSC_AI2, "", 373, 10, Range2Str("-20.0~20.0", ""), -20, 20);
        }

        /// <summary>
        /// AI3 Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCAI3_Click(object sender, RoutedEventArgs e)
        {
            // AI3 offset, target 374.
            ParameterSetupControllerValue(Res2Str("ai3_cal"), model.SetttingSC_AI3, "", 374, 10, Range2Str("-20.0~20.0", ""), -20, 20);
        }

        /// <summary>
        /// AI4 Calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSCAI4_Click(object sender, RoutedEventArgs e)
        {
            // AI4 offset, target 375.
            ParameterSetupControllerValue(Res2Str("ai4_cal"), model.SetttingSC_AI4, "", 375, 10, Range2Str("-20.0~20.0", ""), -20, 20);
        }

        /// <summary>
        /// AO1 Output 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Ten output functions, codes 0 to 9, identical for AO1 to AO4; only the index
            // (125–128) and the target (325–328) change. A code added to one list has to be added
            // to all four handlers to keep them consistent.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            list.Add(9, Res2Str("pre_heating"));

            // AO1 function: index 125, target 325.
            SetupControllerListValue("AO1", controller.recent_data[125],
                325, true, list);
        }

        /// <summary>
        /// AO2 Output 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // Same ten codes as AO1.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            list.Add(9, Res2Str("pre_heating"));

            // AO2 function: index 126, target 326.
            SetupControllerListValue("AO2", controller.recent_data[126],
                326, true, list);
        }

        /// <summary>
        /// AO3 Output 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            // Same ten codes as AO1.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            list.Add(9, Res2Str("pre_heating"));

            // AO3 function: index 127, target 327.
            SetupControllerListValue("AO3", controller.recent_data[127],
                327, true, list);
        }

        /// <summary>
        /// AO4 Output 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            // Same ten codes as AO1.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_prop"));
            list.Add(4, Res2Str("humidity_prop"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            list.Add(9, Res2Str("pre_heating"));

            // AO4 function: index 128, target 328.
            SetupControllerListValue("AO4", controller.recent_data[128],
                328, true, list);
        }

        /// <summary>
        /// Analogue out #1 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Output corrections are whole percentages from -20 to 20 with factor 1, targets 329
            // to 332.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), model.SettingAO_AO1Cal, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Analogue out #2 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO2 correction, target 330.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), model.SettingAO_AO2Cal, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Analogue out #3 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO3 correction, target 331.
            ParameterSetupControllerValue(Res2Str("ao3_cal"), model.SettingAO_AO3Cal, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Analogue out #4 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO4 correction, target 332.
            ParameterSetupControllerValue(Res2Str("ao4_cal"), model.SettingAO_AO4Cal, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// A/C step 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupACStep_Click(object sender, RoutedEventArgs e)
        {
            // Step k (1 to 6) is offered only when k plus the model's SettingOS_PC_Numeric is at
            // most 6. A value of 2 gives steps 1–4, 0 gives all six, and 6 or more gives none.
            // Codes 0, 7 and 8 are always listed.
            int pcSetting = model.SettingOS_PC_Numeric;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            // Each threshold is one lower than the last, so higher steps drop out first as the
            // other value grows.
            if (pcSetting <= 5) list.Add(1, Res2Str("step1_3"));
            if (pcSetting <= 4) list.Add(2, Res2Str("step2_3"));
            if (pcSetting <= 3) list.Add(3, Res2Str("step3_3"));
            if (pcSetting <= 2) list.Add(4, Res2Str("step4_3"));
            if (pcSetting <= 1) list.Add(5, Res2Str("step5_3"));
            if (pcSetting <= 0) list.Add(6, Res2Str("step6_3"));
            // The direct and inverse proportional choices keep codes 7 and 8 whichever steps are
            // missing, so codes never shift.
            list.Add(7, Res2Str("direct_prop"));
            list.Add(8, Res2Str("inverse_prop"));

            // A/C step: index 65, target 265.
            SetupControllerListValue("A/C step", controller.recent_data[65],
                265, true, list);
        }

        /// <summary>
        /// P/C step 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPCStep_Click(object sender, RoutedEventArgs e)
        {
            // Here pcSetting holds SettingOS_AC_Numeric. The same step cap as in the A/C list
            // applies, but any value of 7 or more lifts it. Codes 7 and 8 are what the A/C list
            // gives its proportional entries. A value of 3 gives steps 1–3; 8 gives all six.
            int pcSetting = model.SettingOS_AC_Numeric;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            // The >= 7 test sits beside each cap, so every step reappears together once the value
            // reaches 7.
            if (pcSetting <= 5 || pcSetting >= 7) list.Add(1, Res2Str("step1_3"));
            if (pcSetting <= 4 || pcSetting >= 7) list.Add(2, Res2Str("step2_3"));
            if (pcSetting <= 3 || pcSetting >= 7) list.Add(3, Res2Str("step3_3"));
            if (pcSetting <= 2 || pcSetting >= 7) list.Add(4, Res2Str("step4_3"));
            if (pcSetting <= 1 || pcSetting >= 7) list.Add(5, Res2Str("step5_3"));
            if (pcSetting <= 0 || pcSetting >= 7) list.Add(6, Res2Str("step6_3"));

            // P/C step: index 168, target 368. This list has no proportional entries.
            SetupControllerListValue("P/C step", controller.recent_data[168],
                368, true, list);
        }

        /// <summary>
        /// Heating step 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating step offers one step, then direct and inverse proportional at codes 2 and 3.
            // Those are not the 7 and 8 the A/C list uses, so codes are specific to each list.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1_3"));
            list.Add(2, Res2Str("direct_prop"));
            list.Add(3, Res2Str("inverse_prop"));

            // Heating step: index 67, target 267.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67],
                267, true, list);
        }

        /// <summary>
        /// Humi step 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiStep_Click(object sender, RoutedEventArgs e)
        {
            // Humidifier step offers two steps, then proportional control at codes 3 and 4.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1_3"));
            list.Add(2, Res2Str("step2_3"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));

            // Humidifier step: index 68, target 268.
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68],
                268, true, list);
        }

        /// <summary>
        /// Cooling Shift 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCooligSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Rotation order: 0 sequential, 1 runtime.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            // Cooling rotation: index 139, target 339.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139],
                339, true, list);
        }

        /// <summary>
        /// Humidification Shift 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumiSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Same two codes as the cooling rotation.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            // Humidifier rotation: index 141, target 341. Index 140 is not used in this view.
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141],
                341, true, list);
        }

        /// <summary>
        /// Dehumi 종류 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidification method: 0 unused, 1 by cooling, 2 by heating.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));

            // Dehumidification method: index 66, target 266.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66],
                266, true, list);
        }

        /// <summary>
        /// 항습시 Cooling 사용 여부
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // Whether cooling takes part during humidity control: 0 unused, 1 used.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            // Index 69, target 269.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69],
                269, true, list);
        }

        /// <summary>
        /// DO#18 Output 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            // Chooses what digital output 18 reports: code 0 is the water-leak label and code 1
            // dehumidification.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));

            // DO18 function: index 137, target 337.
            SetupControllerListValue("DO18", controller.recent_data[137],
                337, true, list);
        }
        
        /// <summary>
        /// 운전 스케쥴 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Fills the schedule window from the controller's latest data before showing it. Index
            // 162 is the global enable, 85–91 the day enables Sunday through Saturday, 71–77 the
            // start selections and 78–84 the end selections.
            ScheduleWndForHVAC frm = new ScheduleWndForHVAC();
            // Checkboxes are only ever set to true here; when the stored value is 0 they keep
            // whatever state the window starts with.
            if (controller.recent_data[162] > 0) frm.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[85] > 0) frm.chkSundayUse.IsChecked = true;
            // The stored values become SelectedIndex unchanged, so combo item order must match the
            // controller's encoding; a stored 8 selects the ninth item.
            frm.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            frm.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            // Monday: enable 86, start 72, end 79. The later days continue one index higher each.
            if (controller.recent_data[86] > 0) frm.chkMondayUse.IsChecked = true;
            frm.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            frm.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            // Tuesday: enable 87, start 73, end 80.
            if (controller.recent_data[87] > 0) frm.chkTuesdayUse.IsChecked = true;
            frm.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            frm.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            // Wednesday: enable 88, start 74, end 81.
            if (controller.recent_data[88] > 0) frm.chkWednsdayUse.IsChecked = true;
            frm.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            frm.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            // Thursday: enable 89, start 75, end 82.
            if (controller.recent_data[89] > 0) frm.chkThursdayUse.IsChecked = true;
            frm.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            frm.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            // Friday: enable 90, start 76, end 83.
            if (controller.recent_data[90] > 0) frm.chkFridayUse.IsChecked = true;
            frm.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            frm.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            // Saturday: enable 91, start 77, end 84.
            if (controller.recent_data[91] > 0) frm.chkSaturdayUse.IsChecked = true;
            frm.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            frm.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Cancelling or closing the window returns here without writing anything.
            if (!frm.ShowDialog().Value)
                return;

            // The running check comes after the dialog closes, using the state word as last
            // received. A controller that started while the window was open is still refused.
            int controllerState = controller.recent_data[44];
            // Bit 0 marks running. State 0x03 has it set and blocks the change; 0x02 does not.
            bool isRunning = (controllerState & 0x01) > 0;
            if (isRunning)
            {
                // Shows the localized refusal and writes none of the values.
                MessageBox.Show(Res2Str("cant_change_on_running"));
                return;
            }

            // Reused for every write below; each assignment fully replaces it, so no value carries
            // over between days.
            ushort setValue = 0;
            // The global enable is written first, to 362, as 1 or 0 from its checkbox.
            SetValueForController(362, frm.chkUseSchedule.IsChecked.Value ? 1 : 0);
            /// 스케줄 글로벌 설정
            setValue = (ushort)frm.cmbSundayStartTime.SelectedIndex;
            // Start selections go to 271–277, Sunday first, each being its read index plus 200.
            SetValueForController(271, setValue);
            setValue = (ushort)frm.cmbMondayStartTime.SelectedIndex;
            SetValueForController(272, setValue);
            setValue = (ushort)frm.cmbTuesdayStartTime.SelectedIndex;
            SetValueForController(273, setValue);
            setValue = (ushort)frm.cmbWednsdayStartTime.SelectedIndex;
            SetValueForController(274, setValue);
            setValue = (ushort)frm.cmbThursdayStartTime.SelectedIndex;
            SetValueForController(275, setValue);
            setValue = (ushort)frm.cmbFridayStartTime.SelectedIndex;
            SetValueForController(276, setValue);
            setValue = (ushort)frm.cmbSaturdayStartTime.SelectedIndex;
            SetValueForController(277, setValue);

            // End selections go to 278–284 in the same Sunday-to-Saturday order.
            setValue = (ushort)frm.cmbSundayEndTime.SelectedIndex;
            SetValueForController(278, setValue);
            setValue = (ushort)frm.cmbMondayEndTime.SelectedIndex;
            SetValueForController(279, setValue);
            setValue = (ushort)frm.cmbTuesdayEndTime.SelectedIndex;
            SetValueForController(280, setValue);
            setValue = (ushort)frm.cmbWednsdayEndTime.SelectedIndex;
            SetValueForController(281, setValue);
            setValue = (ushort)frm.cmbThursdayEndTime.SelectedIndex;
            SetValueForController(282, setValue);
            setValue = (ushort)frm.cmbFridayEndTime.SelectedIndex;
            SetValueForController(283, setValue);
            setValue = (ushort)frm.cmbSaturdayEndTime.SelectedIndex;
            SetValueForController(284, setValue);

            // Day enables go to 285–291 as 1 when checked and 0 otherwise.
            setValue = (ushort)(frm.chkSundayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(285, setValue);
            setValue = (ushort)(frm.chkMondayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(286, setValue);
            setValue = (ushort)(frm.chkTuesdayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(287, setValue);
            setValue = (ushort)(frm.chkWednsdayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(288, setValue);
            setValue = (ushort)(frm.chkThursdayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(289, setValue);
            setValue = (ushort)(frm.chkFridayUse.IsChecked.Value ? 1 : 0);
            SetValueForController(290, setValue);
            setValue = (ushort)(frm.chkSaturdayUse.IsChecked.Value ? 1 : 0);
            // Only this last write passes the "changed_schedule" text, so it is supplied once for
            // the whole batch rather than with each value.
            SetValueForController(291, setValue, Res2Str("changed_schedule"));
        }

        #endregion
    }
}
