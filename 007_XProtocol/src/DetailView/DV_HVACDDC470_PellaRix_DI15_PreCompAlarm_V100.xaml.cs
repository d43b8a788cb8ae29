/*
 * Shows the live state of one controller with cooling, heating and humidity outputs, and lets an
 * operator change its settings. UpdateUI loads each incoming byte array into the model declared in
 * the XAML resources, then pushes percentages, step counts and on/off states into the ani
 * animation by string key. Each setup button hands a base-class helper a write address, a unit, a
 * scale, a range text and limits, or a list of choices together with the current value read from
 * controller.recent_data. In every pairing in this file the read index equals the write address
 * minus 200 in decimal. Schedule changes are sent as a batch of single writes, and power changes
 * go through SetupChangePowerValue. A one-second DispatcherTimer makes the stop panel blink while
 * the view is loaded.
 */
using System.Windows.Controls;
using System.Windows;
using Common;
using XControls;

using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100 : BaseDetailView
    {
        // ViewModel
        DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100Model model;

        /// <summary>
        /// Blinks the stop indicator. It is created in Init, stopped when the view is unloaded and
        /// started again when the view is loaded.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Constuctor
        /// </summary>
        public DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100()
        {
            // InitializeComponent has to run before Init, because Init looks up the "model"
            // resource declared in the XAML and uses the named elements ani and stkStop, which
            // exist only once the markup is loaded.
            InitializeComponent();

            // No controller is assigned on this path. Among the handlers below, only
            // btnPower_Click checks controller for null before using it.
            Init();
        }

        /// <summary>
        /// Constuctor
        /// </summary>
        /// <param name="ctrl"></param>
        public DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100(Controller ctrl)
        {
            InitializeComponent();

            // Stored in the base-class field. The setup handlers read recent_data from it, and
            // btnPower_Click tests it for null.
            this.controller = ctrl;

            Init();

            // This has to come after Init, because model stays null until Init fetches it from the
            // resources.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void Init()
        {
            // model 지역변수를 리소스로 지정
            model = this.Resources["model"] as DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100Model;

            // A new timer is built on every Init call. It runs on the UI dispatcher, so the Tick
            // handler can change stkStop directly without marshalling.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // Each tick flips stkStop once. With the one-second interval below, the panel is shown
            // for 1 s and hidden for 1 s, a 2-second blink cycle.
            stopFlickerTimer.Tick += StopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new System.TimeSpan(0, 0, 1);
            // Started right away, so the blinking begins even before the first Loaded event is
            // raised.
            stopFlickerTimer.Start();
            // Loaded and Unloaded keep the timer ticking only while the view is in the visual
            // tree. These handlers stay attached, so the blinking resumes each time the view is
            // loaded again.
            this.Loaded += (s, e) => stopFlickerTimer.Start();
            this.Unloaded += (s, e) => stopFlickerTimer.Stop();

            //hide some devices    

            UpdateAnimation(ani, "ShowEAFan", false);
            // The Show* keys are set false here and again in InitializeUI. UpdateUI never sets
            // them, so nothing in this file shows the EA and RA fans or the OA, RA, EA and SA
            // dampers again.
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Toggles stkStop on every timer tick. It reads no controller data, so the panel blinks
        /// the same way whatever state the controller reports.
        /// </summary>
        private void StopFlickerTimer_Tick(object sender, System.EventArgs e)
        {
            // Only Visible counts as shown: both Hidden and Collapsed turn into Visible on the
            // next tick. Hidden keeps the panel's layout space, so the blinking does not shift the
            // elements around it.
            if(stkStop.Visibility == Visibility.Visible)
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// data 를 받아 UI를 업데이트함 
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Update must run first, because every model property read below comes from the state
            // it has just refreshed from data.
            model.Update(data);

            // The four analog outputs appear as percentage text. For example, an AO1 of 45 becomes
            // "45%" under the "Cooling" key.
            UpdateAnimation(ani, "Cooling", string.Format("{0}%", model.AO1));
            UpdateAnimation(ani, "Heating", string.Format("{0}%", model.AO2));
            UpdateAnimation(ani, "Humidifying", string.Format("{0}%", model.AO3));
            UpdateAnimation(ani, "Dehumidifying", string.Format("{0}%", model.AO4));

            // The step counts go to the animation as plain text through ToString, with no unit
            // added.
            UpdateAnimation(ani, "CoolingStep", model.Step_Cooling.ToString());
            UpdateAnimation(ani, "HeatingStep", model.Step_Heating.ToString());
            UpdateAnimation(ani, "HumiStep", model.Step_Humi.ToString());

            // Picks the humidifier indicator by comparing the localized text in OS_HumiStep with
            // the same Res2Str keys the humidity-step list offers. If the text matches none of the
            // four branches, no humidifier key changes on this update.
            if (model.OS_HumiStep.Equals(Res2Str("unused")))
            {
                // In the "unused" case only Humidifier2 is switched off by this method.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (model.OS_HumiStep.Contains(Res2Str("step")))
            {
                // Any text that contains the localized "step" word is appended whole to
                // "Humidifier" to build the key. The key therefore depends on the exact localized
                // text the model produces.
                UpdateAnimation(ani, "Humidifier" + model.OS_HumiStep, true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("direct_prop")))
            {
                // Direct and inverse proportional modes both light Humidifier1 only. Neither
                // branch touches Humidifier2.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (model.OS_HumiStep.Equals(Res2Str("inverse_prop")))
            {
                UpdateAnimation(ani, "Humidifier1", true);
            }

            // The boolean outputs drive on/off keys directly. The Cooling, Heating and Steam keys
            // below are switched off again in InitializeUI, but SAFan is not.
            UpdateAnimation(ani, "SAFan", model.Output_SF);

            // There are four Cooling keys, five Heating keys and two Steam keys. These counts
            // match the step1–step4 cooling choices, the step1–step5 heating choices and the
            // step1–step2 humidity choices offered below.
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

        #region 기본적인 설정값 변경 함수
        /// <summary>
        /// SetupControllerValue takes the unit, the write address, a scale, the range text shown to
        /// the user and the numeric minimum and maximum. Throughout this file, scale 10 appears
        /// with one-decimal ranges such as -20.0~80.0, and scale 1 with whole-number ranges such as
        /// 0~100.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // send -20.0~80.0 ℃
            SetupControllerValue(sender, "℃", 0x103, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // send 0.0~100.0 %
            SetupControllerValue(sender, "%", 0x104, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The four deviation settings use the consecutive addresses 0x105–0x108 and share the 0.1
        /// to 9.9 limits. Only the unit differs: ℃ for cooling and heating, % for humidify and
        /// dehumidify.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x105, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x106, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x107, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x108, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// The four damper positions use whole percent at 0x159 (OA), 0x15A (RA), 0x15B (EA) and
        /// 0x15C (SA). The handlers below are not in address order: EA comes before RA.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x159, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15B, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15A, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x15C, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// SetupControllerValue_SingleMatchedValue adds a matched value, here 0, with the label
        /// "unused". The last argument is true when the current data already equals that value. For
        /// example, 0xF8 is 248, so recent_data[48] is the index compared with 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xF8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[48] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // The delay handlers from here to btnSetupPumpDown_Click step through addresses
            // 0xF9–0xFD and indexes 49–53 together. Each one keeps the 1 to 250 second range and 0
            // as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xF9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[49] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xFA, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xFB, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xFC, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xFD, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, but with scale 10 and limits 0.1 to 30. The matched value 0 lies
            // outside those limits. Index 58 pairs with 0x102 (258).
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x102, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }

        /// <summary>
        /// Cooling offers values 0–6, with the proportional modes at 5 and 6. The dialog's current
        /// choice comes from recent_data[65], which pairs with 0x109 (265 − 200).
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("step1"));
            lst.Add(2, Res2Str("step2"));
            lst.Add(3, Res2Str("step3"));
            lst.Add(4, Res2Str("step4"));
            lst.Add(5, Res2Str("direct_prop"));
            lst.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[65], 0x109, true, lst);
        }

        /// <summary>
        /// Heating inserts step5 at 5, which moves direct_prop and inverse_prop to 6 and 7. The
        /// same label is therefore written as a different number here than in the cooling list.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("step1"));
            lst.Add(2, Res2Str("step2"));
            lst.Add(3, Res2Str("step3"));
            lst.Add(4, Res2Str("step4"));
            lst.Add(5, Res2Str("step5"));
            lst.Add(6, Res2Str("direct_prop"));
            lst.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67], 0x10B, true, lst);
        }

        /// <summary>
        /// Humidity offers only two steps, so the proportional modes sit at 3 and 4. The current
        /// value is read from index 68, which pairs with 0x10C.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("step1"));
            lst.Add(2, Res2Str("step2"));
            lst.Add(3, Res2Str("direct_prop"));
            lst.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 0x10C, true, lst);

        }

        /// <summary>
        /// The three alternation handlers share a two-entry list and differ only in address and
        /// index: 0x153–0x155 with indexes 139–141.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("sequencial_switching"));
            lst.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[139], 0x153, true, lst);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("sequencial_switching"));
            lst.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[140], 0x154, true, lst);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("sequencial_switching"));
            lst.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[141], 0x155, true, lst);
        }

        /// <summary>
        /// Offers the choices unused, cooling and heating as 0–2. The current value comes from
        /// index 66, which pairs with 0x10A (266).
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("cooling"));
            lst.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[66], 0x10A, true, lst);
        }

        /// <summary>
        /// A plain unused/used switch: 0 or 1 is written to 0x10D, and the current value is taken
        /// from index 69.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[69], 0x10D, true, lst);
        }

        /// <summary>
        /// Chooses between two meanings for the DO18 output, written as 0 or 1 to 0x151 (index
        /// 137).
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("wl"));
            lst.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, controller.recent_data[137], 0x151, true, lst);
        }

        /// <summary>
        /// The alarm delay handlers from here to btnSetupRemoteAlarm_Click all use 1–250 seconds
        /// with 0 as "unused". Their addresses skip some values (0x129–0x12B, 0x130–0x131), but
        /// each index still equals the address minus 200.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x126, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x127, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x128, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[96] == 0));
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[100] == 0));
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12D, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[101] == 0));
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12E, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x12F, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x132, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x133, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        /// <summary>
        /// The low and high temperature alarms use scale 10 and the matched value -201 for
        /// "unused", which is below the -20 minimum passed. Because the current data is compared
        /// with exactly -201, only that stored value is treated as the unused state.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0FF, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), (controller.recent_data[55] == -201));
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0FE, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), (controller.recent_data[54] == -201));
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarms follow the same scheme with -1 as the "unused" value, just under
            // the 0 minimum. Low humidity is at 0x101 (index 57) and high humidity at 0x100 (index
            // 56).
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x101, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), (controller.recent_data[57] == -1));
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 0x100, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), (controller.recent_data[56] == -1));
        }

        /// <summary>
        /// ParameterSetupControllerValue takes the same arguments as SetupControllerValue. In each
        /// upper/lower limit pair the lower limit has the smaller address: 0x14D/0x14E for
        /// temperature and 0x14F/0x150 for humidity.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x14E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x14D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x150, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14F, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The three sensor enables at 0x161–0x163 (indexes 153–155) and the AI3/AI4 inputs at
        /// 0x15F/0x160 use the same unused/used list.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[153], 0x161, true, lst);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[154], 0x162, true, lst);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[155], 0x163, true, lst);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[151], 0x15F, true, lst);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            lst.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[152], 0x160, true, lst);
        }

        /// <summary>
        /// The four AO output handlers build the same twelve-entry list, five labels localized and
        /// seven literal. They differ only in the read index (125–128) and the address
        /// (0x145–0x148), so a change to the choices has to be repeated in all four.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("cooling"));
            lst.Add(1, Res2Str("heating"));
            lst.Add(2, Res2Str("humidify"));
            lst.Add(3, Res2Str("temper"));
            lst.Add(4, Res2Str("humi"));
            lst.Add(5, "OA");
            lst.Add(6, "EA");
            lst.Add(7, "RA");
            lst.Add(8, "SA");
            lst.Add(9, "Mix");
            lst.Add(10, "S/FAN");
            lst.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[125], 0x145, true, lst);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("cooling"));
            lst.Add(1, Res2Str("heating"));
            lst.Add(2, Res2Str("humidify"));
            lst.Add(3, Res2Str("temper"));
            lst.Add(4, Res2Str("humi"));
            lst.Add(5, "OA");
            lst.Add(6, "EA");
            lst.Add(7, "RA");
            lst.Add(8, "SA");
            lst.Add(9, "Mix");
            lst.Add(10, "S/FAN");
            lst.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[126], 0x146, true, lst);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("cooling"));
            lst.Add(1, Res2Str("heating"));
            lst.Add(2, Res2Str("humidify"));
            lst.Add(3, Res2Str("temper"));
            lst.Add(4, Res2Str("humi"));
            lst.Add(5, "OA");
            lst.Add(6, "EA");
            lst.Add(7, "RA");
            lst.Add(8, "SA");
            lst.Add(9, "Mix");
            lst.Add(10, "S/FAN");
            lst.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[127], 0x147, true, lst);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("cooling"));
            lst.Add(1, Res2Str("heating"));
            lst.Add(2, Res2Str("humidify"));
            lst.Add(3, Res2Str("temper"));
            lst.Add(4, Res2Str("humi"));
            lst.Add(5, "OA");
            lst.Add(6, "EA");
            lst.Add(7, "RA");
            lst.Add(8, "SA");
            lst.Add(9, "Mix");
            lst.Add(10, "S/FAN");
            lst.Add(11, "R/FAN");

            SetupControllerListValue(sender, controller.recent_data[128], 0x148, true, lst);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // The AO corrections are whole percent from -20 to 20 with scale 1, at the consecutive
            // addresses 0x149–0x14C.
            ParameterSetupControllerValue(sender, "%", 0x149, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14A, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14B, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x14C, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The sensor corrections use one decimal (scale 10) from -20.0 to 20.0. Temperature
            // and humidity come in pairs: 0x138/0x139, then outdoor 0x164/0x165, exhaust
            // 0x166/0x167 and mix 0x168/0x169.
            ParameterSetupControllerValue(sender, "℃", 0x138, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x139, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x164, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x165, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x166, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x167, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x168, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x169, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // For the watch corrections the humidity address (0x174) is one above the temperature
            // address (0x173), the reverse of the other correction pairs.
            ParameterSetupControllerValue(sender, "%", 0x174, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x173, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// A two-choice sensor type list written to 0x175. The current selection is read from index
        /// 173.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, "STH-CR5N");
            lst.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[173], 0x175, true, lst);
        }

        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            // The supply and return fan proportions are whole percent at 0x176 and 0x17A. They are
            // not adjacent, because 0x177–0x179 belong to the damper delay, the dehumidify step
            // and the mix damper.
            SetupControllerValue(sender, "%", 0x176, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x17A, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay follows the 1–250 second pattern with 0 as "unused", and its index
            // 175 pairs with 0x177.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x177, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[175] == 0));
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The watch limits mirror the main limits: the temperature pair is at 0x16D/0x16E with
            // the lower limit first, and the humidity pair is at 0x16F/0x170.
            ParameterSetupControllerValue(sender, "℃", 0x16E, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x16D, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x170, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x16F, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x179, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // The choices depend on model.OS_EN_DehumiType as last refreshed by UpdateUI. COOLING
            // gives seven entries (0–6) and HEATING gives eight (0–7). Any other value leaves only
            // entry 0.
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unused"));
            if(model.OS_EN_DehumiType == Models.DV_HVACDDC470V160Model.DEHUMI_TYPE.COOLING)
            {
                lst.Add(1, Res2Str("step1_3"));
                lst.Add(2, Res2Str("step2_3"));
                lst.Add(3, Res2Str("step3_3"));
                lst.Add(4, Res2Str("step4_3"));
                lst.Add(5, Res2Str("direct_prop"));
                lst.Add(6, Res2Str("inverse_prop"));
            }
            else if(model.OS_EN_DehumiType == Models.DV_HVACDDC470V160Model.DEHUMI_TYPE.HEATING)
            {
                lst.Add(1, Res2Str("step1_3"));
                lst.Add(2, Res2Str("step2_3"));
                lst.Add(3, Res2Str("step3_3"));
                lst.Add(4, Res2Str("step4_3"));
                lst.Add(5, Res2Str("step5_3"));
                lst.Add(6, Res2Str("direct_prop"));
                lst.Add(7, Res2Str("inverse_prop"));
            }

            // Whichever list was built, the current value is read from index 176, which pairs with
            // 0x178 (376).
            SetupControllerListValue(sender, controller.recent_data[176], 0x178, true, lst);
        }
        #endregion

        /// <summary>
        /// btnPower_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller there is no recent_data to read the old power state from, so
            // the click ends after the error box.
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK , MessageBoxImage.Error);
                return;
            }

            // The power state is written to address 0xF4 (244), with the old value taken from
            // index 44, following the same minus-200 pairing. The new value is always 1, whatever
            // the current state.
            ushort reg, oldValue, newValue;
            reg = 0xF4;
            oldValue = (ushort)controller.recent_data[44];
            newValue = 1;
            SetupChangePowerValue(reg, oldValue, newValue);
        }

        /// <summary>
        /// 스케줄링 버튼 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is prefilled from the model. A checkbox is set only when the model flag
            // is true; otherwise it keeps the dialog's default. The combo boxes take the model's
            // start and finish values directly as selected indexes.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            if (model.Schedule_Use == true)
                wnd.chkUseSchedule.IsChecked = true;
            if (model.Schedule_Use_Sunday == true)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.Schedule_Use_Monday == true)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;

            if (model.Schedule_Use_Tuesday == true)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.Schedule_Use_Wednesday == true)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.Schedule_Use_Thursday == true)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.Schedule_Use_Friday == true)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.Schedule_Use_Saturday == true)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog returns false when the dialog closes without being accepted. In that case
            // nothing is checked and nothing is written.
            if (wnd.ShowDialog().Value)
            {
                // Bit 0 of the same value btnPower_Click sends as the old power state decides
                // whether the unit is running. For example, a value of 3 blocks the change, and 2
                // allows it.
                int opval = controller.recent_data[44];
                bool power = (opval & 0x1) > 0 ? true : false;
                if (power == true)
                {
                    // While the unit is running, only this message appears and none of the
                    // schedule values are sent.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // Twenty-two values are written: the overall use flag at 0x16A, start times
                    // for Sunday to Saturday at 0x10F–0x115, end times at 0x116–0x11C and day-use
                    // flags at 0x11D–0x123. The selected combo index itself is the value written,
                    // so the order of the combo items defines the encoding.
                    ushort regval = 0;

                    // IsChecked is a nullable bool. Reading .Value throws if a checkbox is ever
                    // left in the indeterminate (null) state.
                    SetValueForController(0x16A, wnd.chkUseSchedule.IsChecked.Value == true ? (ushort)1 : (ushort)0);
                    regval = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(0x10F, regval);
                    regval = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(0x110, regval);
                    regval = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(0x111, regval);
                    regval = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(0x112, regval);
                    regval = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(0x113, regval);
                    regval = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(0x114, regval);
                    regval = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(0x115, regval);
                    regval = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(0x116, regval);
                    regval = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(0x117, regval);
                    regval = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(0x118, regval);
                    regval = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(0x119, regval);
                    regval = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(0x11A, regval);
                    regval = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(0x11B, regval);
                    regval = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(0x11C, regval);
                    regval = (ushort)(wnd.chkSundayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x11D, regval);
                    regval = (ushort)(wnd.chkMondayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x11E, regval);
                    regval = (ushort)(wnd.chkTuesdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x11F, regval);
                    regval = (ushort)(wnd.chkWednsdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x120, regval);
                    regval = (ushort)(wnd.chkThursdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x121, regval);
                    regval = (ushort)(wnd.chkFridayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(0x122, regval);
                    regval = (ushort)(wnd.chkSaturdayUse.IsChecked.Value == true ? 1 : 0);
                    // Only this last write is given the "changed_schedule" text. The twenty-one
                    // writes before it pass no message.
                    SetValueForController(0x123, regval, Res2Str("changed_schedule"));
                }
            }
        }

        /// <summary>
        /// 설비의 UI을 초기화 해주는 함수
        /// </summary>
        public override void InitializeUI()
        {
            // 설비의 UI을 초기화 
            model.Init();

            //hide some devices    
            UpdateAnimation(ani, "ShowEAFan", false);
            // Repeats the Show* hiding done in Init after the model is reset.
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Switches off the Cooling1–4, Heating1–5 and Steam1–2 keys. SAFan, the Humidifier
            // keys and the text keys set by UpdateUI keep their last values until the next update.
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
    }
}
