/*
 * Shows a two-cycle chiller on screen and sends its setup values. UpdateUI hands each received
 * byte frame to the model, then turns the named animations in ani on or off from the model's
 * flags. Each setup click handler passes a code byte, a scale, a range and, where needed, the
 * current value from controller.recent_data to base-class setup helpers. In every handler the
 * recent_data index equals the code minus 0xC8; for example, 0xD1 reads index 9 and 0xED reads
 * index 37. A one-second timer makes the message panel blink while the view is loaded, and
 * InitializeUI turns the animations off and resets the model.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_Chiller2CycleV30 : BaseDetailView
    {
        /// <summary>
        /// Holds the decoded fields of the latest frame. It is the instance declared in this view's
        /// resources, fetched in Init.
        /// </summary>
        private DV_Chiller2CycleV31Model model;
        /// <summary>
        /// Makes stkMessages blink. It is started in Init, started again on every Loaded and
        /// stopped on Unloaded.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DV_Chiller2CycleV30()
        {
            // This constructor does not assign controller, so the handlers that read
            // controller.recent_data need it to be set some other way first.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DV_Chiller2CycleV30(Controller ctrl)
        {
            InitializeComponent();
            Init();
            controller = ctrl;
            model.ControllerName = ctrl.Name;
        }
        private void Init()
        {
            //flicker
            tFlickerRemoteStop = new DispatcherTimer();
            // A one-second interval toggles the panel once per second, so one full blink (hidden,
            // then visible) takes two seconds.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            tFlickerRemoteStop.Start();
            // Starting again on Loaded makes the blinking resume when the view is shown after
            // being unloaded. Stopping on Unloaded keeps the timer from ticking for a view that is
            // off screen.
            Loaded += (s, e) => tFlickerRemoteStop.Start();
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            model = Resources["model"] as DV_Chiller2CycleV31Model;
        }
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Only Hidden becomes Visible; any other state, Collapsed included, becomes Hidden.
            // Hidden rather than Collapsed keeps the panel's layout space while it blinks.
            stkMessages.Visibility = stkMessages.Visibility == Visibility.Hidden ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // The model must be updated first, because every animation switch below reads flags
            // from this frame.
            model.Update(data);

            //outside
            UpdateAnimation(ani, "Pump", model.System_Pump);
            // Each call names one animation in ani and passes whether that part is running.
            UpdateAnimation(ani, "Compressor1", model.System_Comp1);
            UpdateAnimation(ani, "Compressor2", model.System_Comp2);
            UpdateAnimation(ani, "SolenoidValve1", model.System_SV1);
            UpdateAnimation(ani, "SolenoidValve2", model.System_SV2);
            // The pipe animates when compressor 1 or solenoid valve 1 is on. For example, with the
            // compressor off and the valve open, flow is still shown.
            UpdateAnimation(ani, "Pipe1", model.System_Comp1 || model.System_SV1);
            UpdateAnimation(ani, "Pipe2", model.System_Comp2 || model.System_SV2);
            // The defrost animation follows the room heater flag.
            UpdateAnimation(ani, "Defrost", model.System_RoomHeater);
        }

        #region Setup
        /// <summary>
        /// 设置：温度
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The scale is 10 here and for the other one-decimal temperature settings, and 1 for
            // whole seconds and minutes.
            SetupControllerValue(sender, "℃", 0xC8, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        /// <summary>
        /// 设置：冷却温度允许范围
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0xC9, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// 设置：压缩机延迟时间
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // This variant accepts one special value besides the range, here 0 labelled unused.
            // The last argument tells the helper whether the current value, recent_data[2],
            // already equals it.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                0xCA, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true,
                0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        /// <summary>
        /// 设置：泵下机时间
        /// </summary>
        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            // Here the special value 0 is labelled LP instead of unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                0xCB, 1, Range2Str("1~240", Res2Str("sec")), 1, 250, true,
                0, "LP", controller.recent_data[3] == 0);
        }

        /// <summary>
        /// 设置：温度传感器校准
        /// </summary>
        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            // The offset range is symmetric around zero, so the calibration can shift the reading
            // either way.
            ParameterSetupControllerValue(sender, "℃", 0xCC, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// 设置：室内温度校准
        /// </summary>
        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0xCD, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 设置：停电返回及其所持时间
        /// </summary>
        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xCE, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// 设置：停止延迟时间
        /// </summary>
        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xCF, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// 设置：冷却泵运转延迟时间
        /// </summary>
        private void btnSetupCoolingDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xD0, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// 设置：芯片冷却泵驱动
        /// </summary>
        private void btnSetupCoolingDrive1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            // The current value recent_data[9] is passed as the present choice; 0 means stop and 1
            // means run.
            SetupControllerListValue(sender, controller.recent_data[9], 0xD1, true, items);
        }
        /// <summary>
        /// 设置：冷却泵的驱动
        /// </summary>
        private void btnSetupCoolingDrive2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[10], 0xD2, true, items);
        }

        /// <summary>
        /// 设置：预热温度设置值
        /// </summary>
        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0xD3, 10, Range2Str("-45.0~75.0", "℃"), -45, 75);
        }

        /// <summary>
        /// 设置：预热运转／防冻
        /// </summary>
        private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));
            // The current value recent_data[12] selects between 0 for warming up and 1 for freeze
            // protection.
            SetupControllerListValue(sender, controller.recent_data[12], 0xD4, true, items);
        }

        /// <summary>
        /// 设置：低温
        /// </summary>
        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            // For the temperature alarms the special value is 19, not 0. The "unused" state is
            // detected by recent_data[13] being 19 or less.
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                0xD5, 10, Range2Str("2.0~80.0", "℃"), 2, 80, true,
                19, Res2Str("unused"), controller.recent_data[13] <= 19);
        }

        /// <summary>
        /// 设置：高温
        /// </summary>
        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            // This follows the same rule as the low-temperature alarm but reads recent_data[14];
            // any value of 19 or less counts as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                0xD6, 10, Range2Str("2.0~80.0", "℃"), 2, 80, true,
                19, Res2Str("unused"), controller.recent_data[14] <= 19);
        }

        /// <summary>
        /// 设置：压缩机驱动
        /// </summary>
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                0xD7, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        /// <summary>
        /// 设置：LP报警
        /// </summary>
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
                0xD8, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true,
                0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        /// <summary>
        /// 设置：过冷报警
        /// </summary>
        private void btnSetupOverCoolingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                0xD9, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true,
                0, Res2Str("unused"), controller.recent_data[17] == 0);
        }
        /// <summary>
        /// 设置：CP报警
        /// </summary>
        private void btnSetupCPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xDA, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// 设置：CP报警驱动
        /// </summary>
        private void btnSetupCPDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            // For CP drive, 0 means auto and 1 means manual. The current choice comes from
            // recent_data[19].
            SetupControllerListValue(sender, controller.recent_data[19], 0xDB, true, items);
        }

        /// <summary>
        /// 设置：冷凝器驱动延迟
        /// </summary>
        private void btnSetupCondensorDriveDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xDC, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        /// <summary>
        /// 设置：冷凝器停止延迟
        /// </summary>
        private void btnSetupCondensorStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0xDD, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// 设置：室内温度
        /// </summary>
        private void btnSetupRoomTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0xE1, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        /// <summary>
        /// 设置：室内温度允许范围
        /// </summary>
        private void btnSetupRoomTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0xE2, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// 设置：时间分割方式
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            // 0xED gives recent_data index 37, the highest index used in this view.
            SetupControllerListValue(sender, controller.recent_data[37], 0xED, true, items);
        }
        #endregion

        #region Runflag bit setting

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // 223 is 0xDF, the bitwise complement of 0x20 within a byte, so the pair picks out
            // exactly bit 5. The two labels are the choices for that bit.
            SettingParameterBitValue(sender, 0xDF, 0x20, 223, Res2Str("rp"), Res2Str("supercooling"));
        }
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            // 127 is 0x7F, the complement of 0x80, so this pair picks out bit 7. It uses the same
            // code 0xDF as DI6, so both settings live in one byte.
            SettingParameterBitValue(sender, 0xDF, 0x80, 127, "CP", "RM");
        }
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // 0xFE is the complement of 0x01, so this pair picks out bit 0 of code 0xE0. The
            // real-sensor setting below uses bit 1 (0x02 with 0xFD) of the same byte.
            SettingParameterBitValue(sender, 0xE0, 0x01, 0xFE, Res2Str("oil_cooler_mode"), Res2Str("chiller_mode"));
        }
        private void btnSetupUseRealTempSensor_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, 0xE0, 0x02, 0xFD, Res2Str("used"), Res2Str("unused"));
        }
        #endregion

        #region Power setting

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This guard comes before recent_data is read below. The parameterless constructor
            // leaves controller unassigned.
            if (this.controller == null)
            {

                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The current power value, recent_data[31], is widened to ushort for the helper.
            SetupChangePowerValue(0xE7, (ushort)controller.recent_data[31], 1);
        }
        #endregion

        #region overrided methods
        public override void InitializeUI()
        {
            // Turns the ani animations off and resets the model, so nothing shows as running until
            // UpdateUI gets the next frame.
            RunAnimation(ani, false);
            model.Init();
        }
        #endregion
    }
}
