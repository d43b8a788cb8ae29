/*
 * Code-behind for a WPF detail view of one HVAC controller. It shows live state through a model
 * held as a XAML resource and lets the user change controller settings through click handlers.
 * Incoming frames go from UpdateUI into the model's Update. The setup handlers pass an address, a
 * unit, a scale and a range, or a list of keyed choices, to base-class setup helpers, and many
 * also read the current raw value from controller.recent_data. Where a handler reads back the
 * address it writes, the index is the address minus 200; for example, address 248 pairs with
 * recent_data[48]. A one-second timer blinks a state panel while the view is loaded, and the
 * schedule handler copies model values into a dialog and writes the edited schedule back one
 * address at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC470_Zallenix_PreCooling_DamperControl_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_ZallenixPreCoolingDamperControlV100 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource keyed "model". UpdateUI, InitializeUI and the
        /// schedule dialog all go through it, so Init must assign it before any of them runs.
        /// </summary>
        private Models.DV_HVACDDC470_ZallenixPreCoolingDamperControlV100Model model = null;
        /// <summary>
        /// Reference to the animation control's model, read once in Init.
        /// </summary>
        private Facilities.HVAC_Animation4Model ani_model = null;

        /// <summary>
        /// Drives the blinking of stkState. Init creates it, and the view's Loaded and Unloaded
        /// events start and stop it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Leaves controller null, so Init skips setting ControllerName. Of the handlers that use
        /// controller, only btnRun checks it for null first.
        /// </summary>
        public DV_HVACDDC470_ZallenixPreCoolingDamperControlV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs because Init copies its Name into the model;
        /// swapping these two lines would leave ControllerName unset.
        /// </summary>
        public DV_HVACDDC470_ZallenixPreCoolingDamperControlV100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as-cast gives null if the resource is missing or of another type, and the model
            // calls below would then throw, so the XAML must declare this resource under this key.
            model = this.Resources["model"] as Models.DV_HVACDDC470_ZallenixPreCoolingDamperControlV100Model;

            if (this.controller != null)
                model.ControllerName = this.controller.Name;

            // The timer starts here and again on every Loaded, so a view that is unloaded and
            // shown again resumes blinking. Unloaded stops it so that a detached view does not
            // keep toggling.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            this.Loaded += (s, e) => stopFlickerTimer.Start();
            this.Unloaded += (s, e) => stopFlickerTimer.Stop();

            ani_model = this.ani.Model;
        }

        /// <summary>
        /// Each tick flips the panel between Visible and Hidden, so with the one-second interval it
        /// blinks at that rate. Hidden, unlike Collapsed, keeps the panel's layout space, so nearby
        /// elements do not shift on each toggle.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (this.stkState.Visibility == System.Windows.Visibility.Visible)
                this.stkState.Visibility = System.Windows.Visibility.Hidden;
            else
                this.stkState.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Passes the raw frame straight to the model; any decoding happens in model.Update, not in
        /// this view.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        /// <summary>
        /// Delegates to model.Init. Like UpdateUI, it relies on Init having assigned model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Setup
        /// <summary>
        /// Arguments run: unit, write address, scale, range text, then minimum and maximum. Here
        /// address 259 takes a temperature from -20.0 to 80.0, and the scale of 10 goes with range
        /// text written to one decimal place.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                259,
                10,
                Range2Str("-20.0~80.0", "℃"),
                -20,
                80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                260,
                10,
                Range2Str("0.0~100.0", "%"),
                0,
                100
                );
        }

        /// <summary>
        /// The four deviation settings at addresses 261 to 264 share one pattern: scale 10 and a
        /// 0.1 to 9.9 band whose lower bound is 0.1 rather than 0.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                261,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                262,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                263,
                10,
                Range2Str("0.1~9.9", "%"),
                0.1,
                9.9
                );
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                264,
                10,
                Range2Str("0.1~9.9", "%"),
                0.1,
                9.9
                );
        }

        /// <summary>
        /// Damper outputs use scale 1 with whole-number range text 0~100. OA, RA, EA and SA map to
        /// 345, 346, 347 and 348, which is not the order the buttons appear in this file.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                345,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                347,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                346,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                348,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        /// <summary>
        /// This variant adds four arguments to the plain ones: a flag, a special raw value (0
        /// here), that value's label, and whether recent_data already holds it. A stored 0 at
        /// recent_data[48] makes the last argument true.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                248,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[48] == 0
                );
        }

        /// <summary>
        /// The stop, cooling, heating, humidity and pump-down delays repeat the power-return
        /// pattern on addresses 249 to 253. Each one checks its own index, 49 to 53, for 0.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                249,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[49] == 0
                );
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                250,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[50] == 0
                );
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                251,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[51] == 0
                );
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                252,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[52] == 0
                );
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                253,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[53] == 0
                );
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue with the same argument order as SetupControllerValue.
        /// Its range reaches 90.0, above the 80.0 top of the setpoint at 259.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                258,
                10,
                Range2Str("-20.0~90.0", "℃"),
                -20,
                90);
        }

        /// <summary>
        /// Choice values are the list keys 0 to 6, and the current key is read from
        /// recent_data[65], so the list key is what gets written to address 265.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("direct_prop"));
            item.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(sender,
               controller.recent_data[65],
               265,
               true,
               item
               );
        }

        /// <summary>
        /// Same as cooling but with five steps, which moves direct_prop and inverse_prop to keys 6
        /// and 7.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("step5"));
            item.Add(6, Res2Str("direct_prop"));
            item.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender,
               controller.recent_data[67],
               267,
               true,
               item
               );
        }

        /// <summary>
        /// Only two steps here, so direct_prop and inverse_prop take keys 3 and 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("direct_prop"));
            item.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender,
               controller.recent_data[68],
               268,
               true,
               item
               );
        }

        /// <summary>
        /// The three alternation settings at 339 to 341 share a two-choice list keyed 0 and 1, each
        /// read back from its own index, 139 to 141.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender,
                controller.recent_data[139],
                339,
                true,
                item
                );
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender,
                controller.recent_data[140],
                340,
                true,
                item
                );
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("sequencial_switching"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender,
                controller.recent_data[141],
                341,
                true,
                item
                );
        }

        /// <summary>
        /// Writes address 266 with key 0 unused, key 1 cooling and key 2 heating, read back from
        /// index 66.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("cooling"));
            item.Add(2, Res2Str("heating"));

            SetupControllerListValue(sender,
                controller.recent_data[66],
                266,
                true,
                item
                );
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                controller.recent_data[69],
                269,
                true,
                item
                );
        }

        /// <summary>
        /// Keys 0 and 1 choose between the two functions labelled by the wl and dehumi resources,
        /// read back from index 137.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("wl"));
            item.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender,
                controller.recent_data[137],
                337,
                true,
                item
                );
        }
         
        /// <summary>
        /// The alarm-delay handlers for addresses 294 to 307 repeat the 1 to 250 second pattern
        /// with 0 as the unused value. The addresses skip 297 to 299 and 305, and 304 is handled
        /// further down by the water-level button.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                294,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[94] == 0
                );
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                295,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[95] == 0
                );
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                296,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[96] == 0
                );
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                300,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[100] == 0
                );
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                301,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[101] == 0
                );
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                302,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[102] == 0
                );
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                303,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[103] == 0
                );
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                306,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[106] == 0
                );
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                307,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[107] == 0
                );
        }

        /// <summary>
        /// The unused marker -201 is both passed to the helper and compared with recent_data[55].
        /// The two must stay equal if either is changed, or the dialog would not recognise the
        /// stored marker.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                255,
                10,
                Range2Str("-20.0~90.0", "℃"),
                -20,
                90,
                true,
                -201,
                Res2Str("unused"),
                controller.recent_data[55] == -201
                );
        }

        /// <summary>
        /// Same marker and range as the low-temperature alarm, on address 254 and index 54.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "℃",
                254,
                10,
                Range2Str("-20.0~90.0", "℃"),
                -20,
                90,
                true,
                -201,
                Res2Str("unused"),
                controller.recent_data[54] == -201
                );
        }

        /// <summary>
        /// Humidity alarms use -1 as the unused marker, with the same raw comparison against
        /// recent_data.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "%",
                257,
                10,
                Range2Str("0.0~100.0", "%"),
                0,
                100,
                true,
                -1,
                Res2Str("unused"),
                controller.recent_data[57] == -1
                );
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "%",
                256,
                10,
                Range2Str("0.0~100.0", "%"),
                0,
                100,
                true,
                -1,
                Res2Str("unused"),
                controller.recent_data[56] == -1
                );
        }

        /// <summary>
        /// Temperature limits sit at 334 (upper) and 333 (lower), and humidity limits at 336 and
        /// 335. In each pair the lower limit has the smaller address.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                334,
                10,
                Range2Str("-50.0~100.0", "℃"),
                -50,
                100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                333,
                10,
                Range2Str("-50.0~100.0", "℃"),
                -50,
                100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                336,
                10,
                Range2Str("0.0~100.0", "%"),
                0,
                100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                335,
                10,
                Range2Str("0.0~100.0", "%"),
                0,
                100);
        }

        /// <summary>
        /// The first argument here is a resource string rather than the clicked button, the same
        /// form SettingAO uses. The current key comes from recent_data[153].
        /// </summary>
        private void btnSetupSASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("sa_sensor"),
                controller.recent_data[153],
                353,
                true,
                item
                );
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("ea_sensor"),
                controller.recent_data[154],
                354,
                true,
                item
                );
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("mix_sensor"),
                controller.recent_data[155],
                355,
                true,
                item
                );
        }

        /// <summary>
        /// Shared by the four AO buttons. It builds one twelve-entry list with keys 0 to 11 and
        /// reads the current key from the given index; AO3, for example, passes 327 and 127,
        /// matching the minus-200 pairing. item_name takes the place of sender as the first
        /// argument.
        /// </summary>
        private void SettingAO(ushort address, int idx_recent_data, string item_name)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, Res2Str("humidify"));
            item.Add(3, Res2Str("temper"));
            item.Add(4, Res2Str("humi"));
            // OA, EA, MIX and EAF are literal labels, while every other entry comes from
            // resources.
            item.Add(5, "OA");
            item.Add(6, "EA");
            item.Add(7, "MIX");
            item.Add(8, "EAF");
            item.Add(9, Res2Str("pre_heating"));
            item.Add(10, Res2Str("pre_cooling"));
            item.Add(11, Res2Str("fan_rate"));

            SetupControllerListValue(
                item_name,
                controller.recent_data[idx_recent_data],
                address,
                true,
                item
                );
        }

        /// <summary>
        /// Each AO button only forwards its own address, index and label to SettingAO.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(325, 125, "AO1");
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(326, 126, "AO2");
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(327, 127, "AO3");
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SettingAO(328, 128, "AO4");
        }

        /// <summary>
        /// Corrections for AO1 to AO4 sit at 329 to 332, four above the matching output addresses
        /// 325 to 328, and take whole percents from -50 to 50.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                329,
                1,
                Range2Str("-50~50", "%"),
                -50,
                50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                330,
                1,
                Range2Str("-50~50", "%"),
                -50,
                50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                331,
                1,
                Range2Str("-50~50", "%"),
                -50,
                50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                332,
                1,
                Range2Str("-50~50", "%"),
                -50,
                50);
        }

        /// <summary>
        /// The temperature and humidity corrections at 312 and 313, and the SA, exhaust and mix
        /// pairs at 356 to 361, alternate ℃ and % over the same -20.0 to 20.0 range at scale 10.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                312,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                313,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20,
                20);
        }

        private void btnSetupSATempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                356,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
        }

        private void btnSetupSAHumiCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                357,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20,
                20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                358,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                359,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20,
                20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                360,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "%",
                361,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20,
                20);
        }

        /// <summary>
        /// Unlike the other handlers, this one checks for a missing controller, shows an error and
        /// returns before any use. It then passes address 244, the current raw status from
        /// recent_data[44] cast to ushort, and a value of 1.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// The water-level alarm fills address 304 in the alarm-delay sequence and is read back
        /// from index 104.
        /// </summary>
        private void btnSetupWaterLevelAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                304,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[104] == 0
                );
        }

        /// <summary>
        /// AI1 to AI3 are on or off choices at 349 to 351. AI4 below also offers a temperature or a
        /// pressure sensor.
        /// </summary>
        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                controller.recent_data[149],
                349,
                true,
                item
                );
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                controller.recent_data[150],
                350,
                true,
                item
                );
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                controller.recent_data[151],
                351,
                true,
                item
                );
        }

        /// <summary>
        /// Key 2 (pressure_sensor), stored at recent_data[152], is what switches the AI4
        /// calibration unit to bar in btnSetupPreAI4Cal.
        /// </summary>
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("temper_sensor"));
            item.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender,
                controller.recent_data[152],
                352,
                true,
                item
                );
        }

        /// <summary>
        /// Outdoor-air setpoint at 365, with its cooling and heating deviations at 366 and 367; the
        /// setpoint range is -30.0 to 70.0.
        /// </summary>
        private void btnSetupOATemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                365,
                10,
                Range2Str("-30.0~70.0", "℃"),
                -30,
                70);
        }

        private void btnSetupOACoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                366,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        private void btnSetupOAHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                367,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        /// <summary>
        /// Keys 1 to 4 get labels built by placing the number directly before the step resource
        /// text, so key 2 shows "2" followed by that text with no space. Key 0 stays unused.
        /// </summary>
        private void btnSetupPreCooler_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            for (int i = 1; i <= 4; i++)
            {
                item.Add(i, String.Format("{0}{1}", i, Res2Str("step")));
            }
            
            SetupControllerListValue(sender,
                controller.recent_data[168],
                368,
                true,
                item
                );
        }

        /// <summary>
        /// Pre-cooler delay at 369, read back from index 169, with 0 as the unused value.
        /// </summary>
        private void btnSetupPreColloerDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                Res2Str("sec"),
                369,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[169] == 0
                );
        }

        /// <summary>
        /// The calibration block covers addresses 372 to 375: outdoor-air temperature, then air
        /// volume, static pressure and AI4.
        /// </summary>
        private void btnSetupPreOACal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "℃",
                372,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
        }

        /// <summary>
        /// Scale 100 goes with two-decimal range text, -2.00 to 2.00.
        /// </summary>
        private void btnSetupAirVolumeCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "k(㎥/h)",
                373,
                100,
                Range2Str("-2.00~2.00", "k(㎥/h)"),
                -2,
                2);
        }

        private void btnSetupStaticPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender,
                "㎜Aq",
                374,
                10,
                Range2Str("-20.0~20.0", "㎜Aq"),
                -20,
                20);
        }

        /// <summary>
        /// Both branches write address 375 with the same range; only the unit differs. It is bar
        /// when the AI4 input setting at recent_data[152] is 2, and ℃ for any other value,
        /// including 0 for unused.
        /// </summary>
        private void btnSetupPreAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[152] == 2)
            {
                ParameterSetupControllerValue(sender,
                "bar",
                375,
                10,
                Range2Str("-20.0~20.0", "bar"),
                -20,
                20);
            }
            else
            {
                ParameterSetupControllerValue(sender,
                "℃",
                375,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20,
                20);
            }
        }

        /// <summary>
        /// Fan rate at 380, in whole percents from 0 to 100.
        /// </summary>
        private void btnSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                380,
                1,
                Range2Str("0~100", "%"),
                0,
                100);
        }

        /// <summary>
        /// Air-volume alarms use scale 100 and 0 as the unused marker, compared raw with
        /// recent_data[181].
        /// </summary>
        private void btnSetupLowAirVolumeAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "k(㎥/h)",
                381,
                100,
                Range2Str("0.00~90.00", "k(㎥/h)"),
                0.01,
                90,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[181] == 0
                );
        }

        private void btnSetupHighAirVolumeAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "k(㎥/h)",
                382,
                100,
                Range2Str("0.00~90.00", "k(㎥/h)"),
                0.01,
                90,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[182] == 0
                );
        }

        /// <summary>
        /// Static-pressure alarms span -90.0 to 90.0, so 0 is a real setting. That is why -901
        /// serves as the unused marker here, compared raw with recent_data[183].
        /// </summary>
        private void btnSetupLowStaticPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "㎜Aq",
                383,
                10,
                Range2Str("-90.0~90.0", "㎜Aq"),
                -90,
                90,
                true,
                -901,
                Res2Str("unused"),
                controller.recent_data[183] == -901
                );
        }

        private void btnSetupHighStaticPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender,
                "㎜Aq",
                384,
                10,
                Range2Str("-90.0~90.0", "㎜Aq"),
                -90,
                90,
                true,
                -901,
                Res2Str("unused"),
                controller.recent_data[184] == -901
                );
        }

        /// <summary>
        /// Damper control block: temperature at 385, open and close deviations at 386 and 387, and
        /// minimum and maximum OA output at 388 and 389.
        /// </summary>
        private void btnSetupDamperTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                385,
                10,
                Range2Str("-30.0~70.0", "℃"),
                -30,
                70
                );
        }

        private void btnSetupDamperOpenDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                386,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        private void btnSetupDamperCloseDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "℃",
                387,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9
                );
        }

        private void btnSetupDamperOAMinOut_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                388,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        private void btnSetupDamperOAMaxOut_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                "%",
                389,
                1,
                Range2Str("0~100", "%"),
                0,
                100
                );
        }

        /// <summary>
        /// Choice at 390, with key 0 unused and key 1 used, read back from index 190.
        /// </summary>
        private void btnSetupRFUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender,
                controller.recent_data[190],
                390,
                true,
                item
                );
        }

        /// <summary>
        /// Air-volume limits take scale 100 with 0.00 to 90.00; the static-pressure limits below
        /// take scale 10 with -90.0 to 90.0.
        /// </summary>
        private void btnSetupAirVolumeInLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "k(㎥/h)", 345, 100, Range2Str("0.00~90.00", "k(㎥/h)"), 0, 90);
        }

        private void btnSetupAirVolumeInUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "k(㎥/h)", 346, 100, Range2Str("0.00~90.00", "k(㎥/h)"), 0, 90);
        }

        private void btnSetupStaticPressureInLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 347, 10, Range2Str("-90.0~90.0", "㎜Aq"), -90, 90);
        }

        private void btnSetupStaticPressureInUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "㎜Aq", 348, 10, Range2Str("-90.0~90.0", "㎜Aq"), -90, 90);
        }
        #endregion

        /// <summary>
        /// Fills the dialog from the model and, after OK, writes the schedule back unless the unit
        /// is running. Combo SelectedIndex values are treated as hours in both directions.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();
            // All controls are filled before ShowDialog, so the dialog opens on the model's
            // current values.
            dlg.chkUseSchedule.IsChecked = model.Use_Schedule;

            dlg.chkSundayUse.IsChecked = model.Use_Sunday;
            dlg.cmbSundayStartTime.SelectedIndex = model.StartHour_Sunday;
            dlg.cmbSundayEndTime.SelectedIndex = model.FinishHour_Sunday;

            dlg.chkMondayUse.IsChecked = model.Use_Monday;
            dlg.cmbMondayStartTime.SelectedIndex = model.StartHour_Monday;
            dlg.cmbMondayEndTime.SelectedIndex = model.FinishHour_Monday;

            dlg.chkTuesdayUse.IsChecked = model.Use_Tuesday;
            dlg.cmbTuesdayStartTime.SelectedIndex = model.StartHour_Tuesday;
            dlg.cmbTuesdayEndTime.SelectedIndex = model.FinishHour_Tuesday;

            dlg.chkWednsdayUse.IsChecked = model.Use_Wednesday;
            dlg.cmbWednsdayStartTime.SelectedIndex = model.StartHour_Wednesday;
            dlg.cmbWednsdayEndTime.SelectedIndex = model.FinishHour_Wednesday;

            dlg.chkThursdayUse.IsChecked = model.Use_Thursday;
            dlg.cmbThursdayStartTime.SelectedIndex = model.StartHour_Thursday;
            dlg.cmbThursdayEndTime.SelectedIndex = model.FinishHour_Thursday;

            dlg.chkFridayUse.IsChecked = model.Use_Friday;
            dlg.cmbFridayStartTime.SelectedIndex = model.StartHour_Friday;
            dlg.cmbFridayEndTime.SelectedIndex = model.FinishHour_Friday;

            dlg.chkSaturdayUse.IsChecked = model.Use_Saturday;
            dlg.cmbSaturdayStartTime.SelectedIndex = model.StartHour_Saturday;
            dlg.cmbSaturdayEndTime.SelectedIndex = model.FinishHour_Saturday;

            // ShowDialog returns a nullable bool whose Value is true only when the dialog closed
            // with OK; on cancel nothing is written.
            if (dlg.ShowDialog().Value)
            {
                // Bit 0 of the status at recent_data[44] marks running: 0x03 gives 1 and blocks
                // the write, while 0x02 gives 0 and lets it proceed. The check runs only after the
                // dialog closes, so edits made while the unit runs are dropped.
                int startstop_status = controller.recent_data[44];
                bool is_run = (startstop_status & 0x01) > 0;
                if (is_run)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort cast;
                // The schedule enable flag goes to 362 and is written first.
                SetValueForController(362, dlg.chkUseSchedule.IsChecked.Value ? 1 : 0);

                // Start hours go to 271 to 277, Sunday through Saturday in order.
                cast = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, (double)cast);
                cast = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, (double)cast);
                cast = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, (double)cast);
                cast = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, (double)cast);
                cast = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, (double)cast);
                cast = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, (double)cast);
                cast = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, (double)cast);

                // End hours follow at 278 to 284 in the same day order, seven above each day's
                // start address.
                cast = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, (double)cast);
                cast = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, (double)cast);
                cast = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, (double)cast);
                cast = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, (double)cast);
                cast = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, (double)cast);
                cast = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, (double)cast);
                cast = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, (double)cast);

                // Per-day enable flags go to 285 to 291, again Sunday through Saturday.
                cast = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, (double)cast);
                cast = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, (double)cast);
                cast = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, (double)cast);
                cast = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, (double)cast);
                cast = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, (double)cast);
                cast = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, (double)cast);
                cast = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the changed_schedule text; the other twenty-one
                // calls pass none.
                SetValueForController(291, (double)cast, Res2Str("changed_schedule"));
            }
        }
    }
}
