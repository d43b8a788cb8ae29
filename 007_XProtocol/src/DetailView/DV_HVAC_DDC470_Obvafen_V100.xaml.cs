/*
 * Code-behind for a WPF detail view of one controller. Incoming data bytes go to a view model
 * taken from the view's resources. Each setup button calls a base-view helper with a fixed
 * register address, unit, scale, range and label set. The helpers come in five kinds: single-bit
 * toggles (registers 249, 257, 258, 281, 316), numeric entries with an "unused" sentinel, plain
 * numeric entries, a three-choice list (registers 308 to 311) and a power change (register 248).
 * When a handler reads current data, the index is the register address minus 200, so register 255
 * reads recent_data[55]; a one-second dispatcher timer makes the stkStop panel blink.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using XProtocol.SetupWindows;
using XControls;
using XLanguage;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC470_OBVAFEN_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DDC470_OBVAFEN_V100 : BaseDetailView
    {
        /// <summary>
        /// Init starts this timer once, the Loaded handler starts it again, and Unloaded stops it,
        /// so the blinking resumes whenever the view is shown again.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Taken from the view's resources rather than created here, so UpdateUI and InitializeUI
        /// act on the resource instance itself.
        /// </summary>
        DV_HVAC_DDC470_OBVAFEN_V100Model model = null;

        /// <summary>
        /// Builds the view without a controller; btnPower_Click checks for that case and shows an
        /// error box instead of sending anything.
        /// </summary>
        public DV_HVAC_DDC470_OBVAFEN_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_HVAC_DDC470_OBVAFEN_V100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
            // Must come after Init, because model is only fetched from the resources there and is
            // still null before that call.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Both constructors call this right after InitializeComponent, which has to run first so
        /// that the "model" resource and stkStop exist.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_HVAC_DDC470_OBVAFEN_V100Model;

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starts at construction, before Loaded fires; the Loaded handler below calls Start
            // again when the view reappears after an Unloaded.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Flips stkStop between Visible and Hidden, so with the one-second interval it shows for
        /// one second and hides for one. Hidden keeps the panel's layout space, so nearby elements
        /// don't shift. A Collapsed panel counts as not visible and is shown on the next tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Passes the raw bytes to the model unchanged; any parsing happens in the model's Update,
        /// not in the view.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        /// <summary>
        /// Exhaust fans 1 to 4 share register 249 and differ only by the bit value they pass: 1, 2,
        /// 4 and 8, which are bits 0 to 3. value1 and value2 are always equal in these handlers,
        /// and the two labels are the "run" and "stop2" resource strings.
        /// </summary>
        private void btnSetupExhaustfan1_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 249;
            ushort value1 = 1;
            ushort value2 = 1;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("run"), Res2Str("stop2"));
        }

        /// <summary>
        /// Same register 249; bit value 2 selects fan 2.
        /// </summary>
        private void btnSetupExhaustfan2_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 249;
            ushort value1 = 2;
            ushort value2 = 2;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("run"), Res2Str("stop2"));
        }

        /// <summary>
        /// Same register 249; bit value 4 selects fan 3.
        /// </summary>
        private void btnSetupExhaustfan3_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 249;
            ushort value1 = 4;
            ushort value2 = 4;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("run"), Res2Str("stop2"));
        }

        /// <summary>
        /// Same register 249; bit value 8 selects fan 4.
        /// </summary>
        private void btnSetupExhaustfan4_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 249;
            ushort value1 = 8;
            ushort value2 = 8;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("run"), Res2Str("stop2")); 
        }

        /// <summary>
        /// Sends unit seconds, register 255, scale 1, range 1 to 600, the sentinel 0 labelled
        /// "unused", and a flag that is true when recent_data[55] currently holds 0. The sentinel
        /// lies below the minimum of 1, so it cannot clash with a valid entry.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, 
                Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), 
                controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Same limits as the power-return entry, but register 256, with its current value read
        /// from index 56.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1,
               Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"),
               controller.recent_data[56] == 0);
        }

        /// <summary>
        /// The SF1, SF2 and EF1 to EF4 alarm delays use registers 259 to 264 with scale 10 and the
        /// one-decimal range 0.1 to 600.0 s. The 0 sentinel still sits below the 0.1 minimum. The
        /// flag for SF1 reads index 59, which is 259 minus 200.
        /// </summary>
        private void btnSetupAlarmSettingSF1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[59] == 0);
        }

        /// <summary>
        /// Register 260, current value at index 60.
        /// </summary>
        private void btnSetupAlarmSettingSF2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 260, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[60] == 0);
        }

        /// <summary>
        /// Register 261, current value at index 61.
        /// </summary>
        private void btnSetupAlarmSettingEF1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[61] == 0);
        }

        private void btnSetupAlarmSettingEF2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[62] == 0);
        }

        private void btnSetupAlarmSettingEF3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Register 264, current value at index 64; this is the last entry of the 259 to 264 run.
        /// </summary>
        private void btnSetupAlarmSettingEF4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 10,
             Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
             controller.recent_data[64] == 0);
        }

        /// <summary>
        /// The remote alarm delay sits apart from that run at register 276 and index 76, with the
        /// same limits and sentinel.
        /// </summary>
        private void btnSetupAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 276, 10,
                   Range2Str("0.1~600.0", Res2Str("sec")), .1, 600, true, 0, Res2Str("unused"),
                   controller.recent_data[76] == 0);
        }

        /// <summary>
        /// The temperature alarms use -201 as the "unused" sentinel, since 0 would fall inside the
        /// -20 to 80 range. -201 stays outside that range whether it is read as whole degrees or as
        /// tenths. The flag compares recent_data[77] with the same -201.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 277, 10,
             Range2Str("-20.0~80.0", "℃"), -20, 80, true, -201, Res2Str("unused"),
             controller.recent_data[77] == -201);
        }

        /// <summary>
        /// Register 278 and index 78, with the same sentinel and limits as the low-temperature
        /// alarm.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 278, 10,
            Range2Str("-20.0~80.0", "℃"), -20, 80, true, -201, Res2Str("unused"),
            controller.recent_data[78] == -201);
        }

        /// <summary>
        /// The humidity alarms use -1 as the sentinel, just below the 0 minimum; register 279 pairs
        /// with index 79.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 279, 10,
              Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"),
              controller.recent_data[79] == -1);
        }

        /// <summary>
        /// Register 280 and index 80, with the same sentinel and limits.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 280, 10,
              Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"),
              controller.recent_data[80] == -1);
        }

        /// <summary>
        /// Plain numeric entries use ParameterSetupControllerValue, which takes no sentinel and no
        /// current-value flag. The temperature limits put the lower limit at 288 and the upper at
        /// 289, with scale 10 and range -20.0 to 100.0.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 289, 10, Range2Str("-20.0~100.0", "℃"), -20, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 288, 10, Range2Str("-20.0~100.0", "℃"), -20, 100);
        }

        /// <summary>
        /// The humidity limits follow the same order: 290 is the lower limit and 291 the upper,
        /// with range 0.0 to 100.0 at scale 10.
        /// </summary>
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 291, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 290, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Choice list for output 1: keys 0, 1 and 2 map to the "unused", "temper" and "humi"
        /// strings. The current value comes from recent_data[108] and the target register is 308.
        /// </summary>
        private void btnSetupOSAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[108], 308, true, items);
        }

        /// <summary>
        /// Same three choices for register 309, with the current value at index 109.
        /// </summary>
        private void btnSetupOSAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[109], 309, true, items);
        }

        /// <summary>
        /// Same three choices for register 310, with the current value at index 110.
        /// </summary>
        private void btnSetupOSAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[110], 310, true, items);
        }

        /// <summary>
        /// Same three choices for register 311, with the current value at index 111.
        /// </summary>
        private void btnSetupOSAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[111], 311, true, items);
        }

        /// <summary>
        /// AO calibration uses registers 312 to 315 at scale 1, in whole percent from -10 to 10.
        /// </summary>
        private void btnSetupSensorCalAO1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 312, 1, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnSetupSensorCalAO2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 1, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnSetupSensorCalAO3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 314, 1, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnSetupSensorCalAO4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 315, 1, Range2Str("-10~10", "%"), -10, 10);
        }

        /// <summary>
        /// AI calibration uses registers 282 to 285 at scale 10 over -9.9 to 9.9 ℃. As elsewhere in
        /// this view, scale 10 goes with a one-decimal range and scale 1 with a whole-number range.
        /// </summary>
        private void btnSetupSensorCalAI1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 282, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSensorCalAI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSensorCalAI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 284, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSensorCalAI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 285, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// AO lower limits use registers 321 to 324 and AO upper limits use 325 to 328, all in
        /// whole percent 0 to 100 at scale 1.
        /// </summary>
        private void btnSetupLowerLimitAO1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 321, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupLowerLimitAO2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 322, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupLowerLimitAO3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 323, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupLowerLimitAO4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 324, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Upper limit for AO1 at register 325, which is four above its lower limit at 321.
        /// </summary>
        private void btnSetupUpperLimitAO1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 325, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupUpperLimitAO2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 326, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupUpperLimitAO3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 327, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupUpperLimitAO4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 328, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// AO speeds use registers 317 to 320 at scale 10, from 0.1 to 20.0 s.
        /// </summary>
        private void btnSetupSpeedAO1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 317, 10, Range2Str("0.1~20.0", Res2Str("sec")), 0.1, 20);
        }

        private void btnSetupSpeedAO2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 318, 10, Range2Str("0.1~20.0", Res2Str("sec")), 0.1, 20);
        }

        private void btnSetupSpeedAO3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 319, 10, Range2Str("0.1~20.0", Res2Str("sec")), 0.1, 20);
        }

        private void btnSetupSpeedAO4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 320, 10, Range2Str("0.1~20.0", Res2Str("sec")), 0.1, 20);
        }

        /// <summary>
        /// The null check covers views built with the parameterless constructor. Otherwise it
        /// passes register 248, the current value from recent_data[48] cast to ushort, and the
        /// constants 2 and 1 to the base power helper.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(248, (ushort)controller.recent_data[48], 2, 1);
        }

        /// <summary>
        /// Resets the model; the same model instance later receives data through UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Inverter outputs 0 to 3 map to registers 250 to 253, in whole percent 0 to 100 at scale
        /// 1.
        /// </summary>
        private void btnSetupInverterOutput0_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 250, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupInverterOutput1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 251, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupInverterOutput2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 252, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupInverterOutput3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 253, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// AI use-status bits live in register 281: AI1 to AI4 pass 1, 2, 4 and 8, labelled "used"
        /// and "unused".
        /// </summary>
        private void btnSetupUseStatusAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 281;
            ushort value1 = 1;
            ushort value2 = 1;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("used"), Res2Str("unused"));       
        }

        /// <summary>
        /// Same register 281; bit value 2 for AI2.
        /// </summary>
        private void btnSetupUseStatusAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 281;
            ushort value1 = 2;
            ushort value2 = 2;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("used"), Res2Str("unused"));    
        }

        private void btnSetupUseStatusAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 281;
            ushort value1 = 4;
            ushort value2 = 4;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("used"), Res2Str("unused"));  
        }

        private void btnSetupUseStatusAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 281;
            ushort value1 = 8;
            ushort value2 = 8;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("used"), Res2Str("unused")); 
        }

        /// <summary>
        /// AO direction bits live in register 316 with the same 1, 2, 4, 8 layout, labelled
        /// "reverse" and "direct".
        /// </summary>
        private void btnSetupAODirectionAO1_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 316;
            ushort value1 = 1;
            ushort value2 = 1;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAODirectionAO2_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 316;
            ushort value1 = 2;
            ushort value2 = 2;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAODirectionAO3_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 316;
            ushort value1 = 4;
            ushort value2 = 4;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("reverse"), Res2Str("direct"));
        }

        /// <summary>
        /// Bit value 8 of register 316 is the highest of the four direction bits.
        /// </summary>
        private void btnSetupAODirectionAO4_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 316;
            ushort value1 = 8;
            ushort value2 = 8;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, Res2Str("reverse"), Res2Str("direct")); 
        }

        /// <summary>
        /// Sensor offsets use 286 for temperature in ℃ and 287 for humidity in %, both at scale 10
        /// over -9.9 to 9.9.
        /// </summary>
        private void btnSetupSensorTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 286, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSensorHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 287, 10, Range2Str("-9.9~9.9", "%"), -9.9, 9.9);
        }

        /// <summary>
        /// The remote-stop contact type is bit value 2 of register 258. Its "N.C" and "N.O" labels
        /// are literal text, not resource strings.
        /// </summary>
        private void btnSetupCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 258;
            ushort value1 = 2;
            ushort value2 = 2;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        /// <summary>
        /// Register 257 holds the contact types of six inputs: SF1 = 1, SF2 = 2, EF1 = 4, EF2 = 8,
        /// EF3 = 16, EF4 = 32, which are bits 0 to 5. The handlers here run from EF4 down to SF1.
        /// </summary>
        private void btnSetupCP_EF4_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 32;
            ushort value2 = 32;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        private void btnSetupCP_EF3_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 16;
            ushort value2 = 16;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        private void btnSetupCP_EF2_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 8;
            ushort value2 = 8;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        private void btnSetupCP_EF1_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 4;
            ushort value2 = 4;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        /// <summary>
        /// Bit value 2 of register 257 belongs to SF2.
        /// </summary>
        private void btnSetupCP_SF2_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 2;
            ushort value2 = 2;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O"); 
        }

        /// <summary>
        /// SF1 uses the lowest bit of register 257 (value 1); SF2 takes 2 and EF1 starts at 4.
        /// </summary>
        private void btnSetupCP_SF1_Click(object sender, RoutedEventArgs e)
        {
            ushort plcRegisterAddress = 257;
            ushort value1 = 1;
            ushort value2 = 1;
            SettingBitValue3(sender, plcRegisterAddress, value1, value2, "N.C", "N.O");
        }
    }
}
