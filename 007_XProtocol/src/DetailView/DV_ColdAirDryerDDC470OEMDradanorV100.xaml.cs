/*
 * Shows the live state of one controller in a WPF detail view and lets the user edit its settings.
 * UpdateUI hands each raw byte frame to the model taken from the XAML resources. It then copies
 * the decoded values onto the animation model of whichever diagram matches the system type. Each
 * setup handler opens a base-class dialog with a title, unit, range text, limits and a parameter
 * address. Where a handler also reads controller.recent_data for the current raw value, that index
 * is always the address minus 200. A one-second timer blinks the remote-stop text, storyboards
 * slide the settings panel in and out, and radio buttons pick one of four instant panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace XProtocol.DetailView
{
    using Facilities;
    using SetupWindows;
    using DetailView.Models;
    using System.Windows.Media.Animation;

    /// <summary>
    /// DV_ColdAirDryerDDC470OEMDradanorV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ColdAirDryerDDC470OEMDradanorV100 : BaseDetailView
    {
        /// <summary>
        /// Decoded view of the latest frame, fetched from the XAML resource "model" by an as-cast.
        /// It is null if that resource is absent or of another type, and every member that reads it
        /// depends on that lookup succeeding.
        /// </summary>
        DV_ColdAirDryerDDC470OEMDradanorV100Model model;
        /// <summary>
        /// Animation model of the diagram that receives values. It is reassigned from ani or
        /// ani_tray on each UpdateUI call, so it follows a change of system type from one frame to
        /// the next.
        /// </summary>
        CoolingAirDryerModel ani_model;

        #region Constructor & Destructor
        /// <summary>
        /// Builds the view without a controller. controller and model.ControllerName are left as
        /// they are, and imgPower_MouseUp is the only handler here that checks for a missing
        /// controller before using it.
        /// </summary>
        public DV_ColdAirDryerDDC470OEMDradanorV100()
        {
            // InitializeComponent must run first because it creates the resources and named
            // elements that the following lines and Init look up: the model, both storyboards and
            // the four bdInstant borders.
            InitializeComponent();

            model = this.Resources["model"] as DV_ColdAirDryerDDC470OEMDradanorV100Model;

            // Init comes last in both constructors so the model and the XAML parts already exist
            // when it wires the timer and the border table.
            Init();
        }

        /// <summary>
        /// Builds the view bound to one controller. ctrl must not be null, because its Name is read
        /// two lines below.
        /// </summary>
        public DV_ColdAirDryerDDC470OEMDradanorV100(Common.Controller ctrl)
        {
            InitializeComponent();

            model = this.Resources["model"] as DV_ColdAirDryerDDC470OEMDradanorV100Model;
            // Stored in the base-class field that the setup handlers and imgPower_MouseUp read
            // recent_data from.
            controller = ctrl;
            // Copies the controller name onto the model; this runs after the model lookup, so a
            // failed lookup or a null ctrl throws here.
            model.ControllerName = controller.Name;

            Init();
        }
        #endregion

        #region Initialize variables
        /// <summary>
        /// True while the settings panel is shown. It starts false, so the first click on the
        /// settings button plays the show storyboard.
        /// </summary>
        bool _bShowSettings = false;

        /// <summary>
        /// Both storyboards come from the XAML resources in Init and stay null if a key is absent;
        /// btnShowSettings_Click checks each one before calling Begin.
        /// </summary>
        private Storyboard sbShowSettings = null;
        private Storyboard sbHideSettings = null;

        /// <summary>
        /// Drives the remote-stop blink once per second. A DispatcherTimer raises Tick on the
        /// thread that created it, here the UI thread, so timer_Tick can touch txtRemote directly.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer;

        /// <summary>
        /// Instant panels in tab order. The index of each entry is the Tag value of the radio
        /// button that shows it, as InstantRadioButton_Click reads it; the array length of 4 sets
        /// how many tabs exist.
        /// </summary>
        Border[] borders = new Border[4];
        #endregion

        /// <summary>
        /// DV 초기화
        /// </summary>
        private void Init()
        {
            // Init only reads resources and named parts, so it must run after InitializeComponent,
            // as both constructors ensure.
            sbShowSettings = this.Resources["sbShowSettings"] as Storyboard;
            sbHideSettings = this.Resources["sbHideSettings"] as Storyboard;

            // This order fixes the mapping from radio button Tag to panel: 0 bdInstantOutput, 1
            // bdInstantAlarm, 2 bdInstantAO, 3 bdInstantRuntime. Reordering these lines changes
            // which panel each button opens.
            borders[0] = bdInstantOutput;
            borders[1] = bdInstantAlarm;
            borders[2] = bdInstantAO;
            borders[3] = bdInstantRuntime;


            // One tick per second gives the blink its rhythm: each tick flips the text once, so a
            // full on-and-off cycle takes two seconds.
            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            // Started at once so the blink works from construction. The Loaded and Unloaded
            // handlers then start and stop it whenever the view enters or leaves the visual tree,
            // so the timer does not keep ticking while the view is unloaded.
            timer.Start();
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        /// <summary>
        /// Runs every second. While RemoteStop is set, txtRemote flips between Hidden and Visible
        /// on each tick, which shows it for one second and hides it for the next. When the flag
        /// clears, the text is forced Hidden, so it never stays lit after a blinking phase ends.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // RemoteStop is read from whatever the model last decoded, so the blink reacts only
            // after an UpdateUI call has delivered a frame with the flag changed.
            if (model.RemoteStop)
            {
                // Only the exact value Hidden counts as off. If the text starts Collapsed, the
                // first tick sets it Hidden and the second makes it Visible. Hidden rather than
                // Collapsed keeps the text's layout space, so the blinking does not shift
                // neighbouring elements.
                if (txtRemote.Visibility == Visibility.Hidden)
                    txtRemote.Visibility = Visibility.Visible;
                else
                    txtRemote.Visibility = Visibility.Hidden;
            }
            else
            {
                // Setting Hidden on every tick when not in remote stop is harmless when the text
                // is already hidden, and it ends a blink that stopped while the text was visible.
                txtRemote.Visibility = Visibility.Hidden;
            }
        }

        #region Implementation of abstract classes

        /// <summary>
        /// 화면에 표시되고 있는 값들을 갱신
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Update must run first: every value copied below is read from the model after it has
            // decoded this frame.
            model.Update(data);

            // System type 0 sends values to the ani diagram; any other value sends them to
            // ani_tray. Only the chosen diagram receives this frame's values, so the other keeps
            // whatever it was last given.
            if (model.OSSystemTypeValue == 0)
                ani_model = ani.GetModel();
            else
                ani_model = ani_tray.GetModel();

            // Output flags are copied straight across. IsDamper2 is true only when the damper and
            // the air blower outputs are both on: damper on with blower off gives false.
            ani_model.IsDamper = model.OutputDamper;
            ani_model.IsDamper2 = (model.OutputDamper && model.OutputAirBlower);
            ani_model.IsAirBlower = model.OutputAirBlower;
            ani_model.IsOutdoorFan1 = model.OutputOutdoorUnit1;
            ani_model.IsOutdoorFan2 = model.OutputOutdoorUnit2;
            // HeatingStep is cast to int, and the heater counts as running whenever that step is
            // above zero. For example, a step of 2 gives HeatingStep 2 and IsHeater true, and a
            // step of 0 gives IsHeater false.
            ani_model.HeatingStep = (int)model.D_SystemHeatingStep;
            ani_model.IsHeater = ((int)model.D_SystemHeatingStep > 0);

            // Compressor running flags come directly from the two compressor outputs, independent
            // of the OSUseComp flags copied further down.
            ani_model.IsRunComp1 = (model.OutputComp1);
            ani_model.IsRunComp2 = (model.OutputComp2);

            // Outdoor, indoor and set temperatures and humidities pass through as the model holds
            // them; no scaling or unit conversion happens in this view.
            ani_model.OATemp = model.OATemp;
            ani_model.OAHumi = model.OAHumi;
            ani_model.Temp = model.IndoorTemp;
            ani_model.Humi = model.IndoorHumi;
            ani_model.SettingTemp = model.SystemSettingTemp;
            ani_model.SettingHumi = model.SystemSettingHumi;

            // The pressure readings HP1, LP1, HP2 and LP2 go to the matching Comp1 and Comp2
            // fields unchanged.
            ani_model.Comp1HP = model.HP1;
            ani_model.Comp1LP = model.LP1;
            ani_model.Comp2HP = model.HP2;
            ani_model.Comp2LP = model.LP2;

            // The OSUseComp flags copy across unchanged; they are kept separate from the running
            // flags above.
            ani_model.IsUseComp1 = model.OSUseComp1;
            ani_model.IsUseComp2 = model.OSUseComp2;

            // The countdown text is passed on as is, but its visibility is decided from the
            // numeric value. It shows only while more than zero seconds remain: 0 hides it and 45
            // shows it, whatever the text holds.
            ani_model.Comp1RestartInSec = model.Comp1RestartInSec;
            ani_model.ShowComp1RestartInSec = (model.Comp1RestartInSecNumeric > 0);

            ani_model.Comp2RestartInSec = model.Comp2RestartInSec;
            ani_model.ShowComp2RestartInSec = (model.Comp2RestartInSecNumeric > 0);
        }

        /// <summary>
        /// DV 초기상태로 리셋
        /// </summary>
        public override void InitializeUI()
        {
            // Resets only the decoded model. ani_model is not touched here, so the diagrams keep
            // their last values until the next UpdateUI.
            model.Init();
        }

        #endregion

        #region Events

        // ShowSettings Function
        private void btnShowSettings_Click(object sender, RoutedEventArgs e)
        {
            // Chooses the storyboard from the current flag, then flips the flag. The flip happens
            // even when the storyboard is null, so the flag always tracks the number of clicks,
            // not what was actually animated.
            if (_bShowSettings)
            {
                if (sbHideSettings != null)
                    sbHideSettings.Begin();
            }
            else
            {
                if (sbShowSettings != null)
                    sbShowSettings.Begin();
            }
            // With the flag false, a click plays sbShowSettings and sets the flag to true; the
            // next click plays sbHideSettings and sets it back to false.
            _bShowSettings = !_bShowSettings;
        }

        /// <summary>
        /// List handlers build value-to-label pairs and pass the current raw value from recent_data
        /// with the address to write. Here index 60 pairs with address 260, following the offset of
        /// 200 used by every recent_data read in this view.
        /// </summary>
        private void btnSetupOSMode_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0, 1 and 2 are the raw values the controller stores; the labels are only
            // localized display text for them.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("dry"));
            list.Add(1, Res2Str("isothermal_isohumidity"));
            list.Add(2, Res2Str("dry_contant_th"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[60], (UInt16)260, true, list);
        }

        /// <summary>
        /// Setpoint handlers pass the model's decoded value as the current value instead of the
        /// sender, and use the unit text "C". The range text is a display string only, and the
        /// limits -20 and 80 are passed separately as the last two arguments, so both must be
        /// edited together.
        /// </summary>
        private void btnSetupConstantTHTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // The scale 10.0 matches the one decimal place in the range text. Handlers with
            // whole-number ranges pass 1.0, and the two-decimal calibration ranges pass 100.0.
            SetupControllerValue(Res2Str("set_temp"), model.IsoTHTempSetting, "C", (UInt16)261, 10.0d, strRange, -20, 80);
        }

        /// <summary>
        /// Humidity setpoint follows the same pattern as the temperature one, with 0.0~100.0% and
        /// the same scale of 10.0.
        /// </summary>
        private void btnSetupConstantTHHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.IsoTHHumiSetting, "%", (UInt16)262, 10.0d, strRange, 0, 100.0);
        }

        /// <summary>
        /// SingleMatchedValue handlers offer one extra value outside the normal range, here 0.0
        /// labelled unused. The last argument tells the dialog whether the stored raw value at
        /// recent_data[63] currently equals it.
        /// </summary>
        private void btnSetupOADamperDamperForcedOpen_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~100%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)263, 1.0, strRange, 1, 100, true, 0.0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        /// <summary>
        /// ParameterSetupControllerValue takes the sender instead of a current value and offers no
        /// unused option. The range 1~40 with scale 1.0 is a whole-number range.
        /// </summary>
        private void btnSetupOADamperDamperForcedDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~40%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)264, 1.0, strRange, 1, 40);
        }

        /// <summary>
        /// The delay handlers from address 266 to 275 share one pattern: seconds, scale 1.0 and 0
        /// as the unused value. The compressor restart handler has a limit of 600 seconds, the
        /// restart step handler 1~10 steps, and all the others 1~250 seconds.
        /// </summary>
        private void btnSetupParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)266, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        private void btnSetupParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)267, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[67] == 0));
        }

        private void btnSetupParamCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)268, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[68] == 0));
        }

        /// <summary>
        /// The only delay here with a 600-second upper limit; its range text and its max argument
        /// both say 600 and must stay in step.
        /// </summary>
        private void btnSetupParamCompRestart_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)269, 1.0, strRange, 1, 600, true, 0.0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        /// <summary>
        /// Pump-down delay at 270 reads its current raw value from index 70, keeping the offset of
        /// 200.
        /// </summary>
        private void btnSetupParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)270, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[70] == 0));
        }

        private void btnSetupParamCoolingStepDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)271, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[71] == 0));
        }

        private void btnSetupParamHeatingStepDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)272, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[72] == 0));
        }

        private void btnSetupParamHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)273, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[73] == 0));
        }

        private void btnSetupParamDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)274, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[74] == 0));
        }

        /// <summary>
        /// Here the matched value 0 is labelled continue rather than unused, and the unit is the
        /// step_2 string rather than seconds.
        /// </summary>
        private void btnSetupParamRestartStep_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~10{1}", Res2Str("range"), Res2Str("step_2"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("step_2"), (UInt16)275, 1.0, strRange, 1, 10, true, 0, Res2Str("continue"), (controller.recent_data[75] == 0));
        }

        /// <summary>
        /// Two-choice list at 276: raw 0 is manual and raw 1 is auto, with the current raw value
        /// taken from index 76.
        /// </summary>
        private void btnSetupOSAirBlowing_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[76], (UInt16)276, true, list);
        }

        /// <summary>
        /// Both compressor switches write address 277 as a bit field. comp1 owns bit 0 (set mask
        /// 0x0001, clear mask 0xFFFE) and comp2 owns bit 1 (0x0002 and 0xFFFD); each clear mask is
        /// the 16-bit complement of its set mask.
        /// </summary>
        private void btnSetupOSComp1_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("comp1"), (UInt16)277, (UInt16)0b0000000000000001, (UInt16)0b1111111111111110, Res2Str("run"), Res2Str("stop2"));
        }

        private void btnSetupOSComp2_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("comp2"), (UInt16)277, (UInt16)0b0000000000000010, (UInt16)0b1111111111111101, Res2Str("run"), Res2Str("stop2"));
        }

        /// <summary>
        /// Heating step count runs 1~4 steps with 0 as unused, read from index 78.
        /// </summary>
        private void btnSetupOSHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~4{1}", Res2Str("range"), Res2Str("step"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("step"), (UInt16)278, 1.0, strRange, 1, 4, true, 0.0, Res2Str("unused"), (controller.recent_data[78] == 0));
        }

        /// <summary>
        /// Cooling shift offers three raw values, 0 to 2, with the current one read from index 79.
        /// </summary>
        private void btnSetupOSCoolingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));
            list.Add(2, Res2Str("simultaneous"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[79], (UInt16)279, true, list);
        }

        /// <summary>
        /// Heating shift lists only raw values 0 and 1, so a stored 2 has no label in this list,
        /// unlike the cooling shift list above.
        /// </summary>
        private void btnSetupOSHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[80], (UInt16)280, true, list);
        }

        /// <summary>
        /// Mode change delay at 281 follows the 1~250 seconds pattern with 0 as unused.
        /// </summary>
        private void btnSetupOSChangeMode_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)281, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[81] == 0));
        }

        /// <summary>
        /// Compressor stop limits use scale 10.0 and 0 as unused. The paired deviation handlers at
        /// 283 and 285 use ParameterSetupControllerValue and have no unused option.
        /// </summary>
        private void btnSetupOSCompStopUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)282, 10.0, strRange, 0.1, 80.0, true, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
        }

        /// <summary>
        /// Upper limit deviation at 283 allows 0.1~10.0℃; its lower bound 0.1 matches the first
        /// decimal step at scale 10.0.
        /// </summary>
        private void btnSetupOSUpperLimitDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)283, 10.0, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// Lower stop limit at 284 allows up to 20.0℃, a quarter of the 80.0℃ limit of the upper
        /// stop limit, and reads index 84.
        /// </summary>
        private void btnSetupOSCompStopLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)284, 10.0, strRange, 0.1, 20.0, true, 0.0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnSetupOSLowerLimitDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)285, 10.0, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// Vaporization temperature at 286 accepts negative values down to -20.0℃; the three
        /// following handlers cover its deviation and the humidity pair at 288 and 289.
        /// </summary>
        private void btnSetupOSVaporizationTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)286, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupOSVaporizationTempDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)287, 10.0, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// Humidity target range is 5.0~95.0%, narrower than the 0.0~100.0% used by the setpoints.
        /// </summary>
        private void btnSetupOSVaporizationHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 5.0~95.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)288, 10.0, strRange, 5.0, 95.0);
        }

        private void btnSetupOSVaporizationHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)289, 10.0, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// CF delay at 290 uses seconds with 0 as unused and reads index 90.
        /// </summary>
        private void btnSetupCFDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)290, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[90] == 0));
        }

        /// <summary>
        /// The matched value for CF1 HP is -11.0 rather than 0. 0.0 lies inside the -1.0~50.0
        /// range, while -11.0 lies below it. The raw check compares recent_data[91] with -11
        /// directly, with no scaling.
        /// </summary>
        private void btnSetupCF1HP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -1.0~50.0bar", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "bar", (UInt16)291, 10.0, strRange, -1.0, 50.0, true, (-11.0), Res2Str("unused"), (controller.recent_data[91] == -11));
        }

        /// <summary>
        /// Same layout as CF1 HP at the next address, 292, with the raw check on index 92.
        /// </summary>
        private void btnSetupCF2HP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -1.0~50.0bar", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "bar", (UInt16)292, 10.0, strRange, -1.0, 50.0, true, (-11.0), Res2Str("unused"), (controller.recent_data[92] == -11));
        }

        /// <summary>
        /// HP deviations for both units use ParameterSetupControllerValue, so they have no unused
        /// option; they sit at 293 and 294, directly after the two HP limits.
        /// </summary>
        private void btnSetupCF1HPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)293, 10.0, strRange, 0.1, 10.0);
        }

        private void btnSetupCF2HPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)294, 10.0, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// Cooling and heating deviations accept 0.1~10.0℃, humidify and dehumidify 0.1~40.0%, all
        /// with 0 as unused at addresses 295 to 298.
        /// </summary>
        private void btnSetupDevCooling_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)295, 10.0, strRange, 0.1, 10.0, true, 0.0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnSetupDevHeating_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)296, 10.0, strRange, 0.1, 10.0, true, 0.0, Res2Str("unused"), (controller.recent_data[96] == 0));
        }

        /// <summary>
        /// Humidify deviation allows up to 40.0%, four times the temperature deviation limit, still
        /// at scale 10.0.
        /// </summary>
        private void btnSetupDevHumidify_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~40.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)297, 10.0, strRange, 0.1, 40.0, true, 0.0, Res2Str("unused"), (controller.recent_data[97] == 0));
        }

        private void btnSetupDevDehumidify_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~40.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)298, 10.0, strRange, 0.1, 40.0, true, 0.0, Res2Str("unused"), (controller.recent_data[98] == 0));
        }

        /// <summary>
        /// Address 299 holds sixteen contact-input options, one bit each, and each bit from 0 to 15
        /// is used by exactly one handler here. Bit 0 is the air blower, 1 comp1, 2 LP1, 3 HP1, 4
        /// comp overheat 1, 5 HP emergency 1, 6 condenser fan 1, 7 comp2, 8 LP2, 9 HP2, 10 comp
        /// overheat 2, 11 HP emergency 2, 12 condenser fan 2, 13 heater, 14 humidify and 15
        /// dehumidify.
        /// </summary>
        private void btnSetupCPComp1_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("comp1"), Res2Str("contact_input"));
            // comp1 is bit 1 (0x0002) at 299, while the run/stop switch for comp1 uses bit 0 at
            // 277; the two addresses are separate bit fields.
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000000010, (UInt16)0b1111111111111101, "N.C", "N.O");
        }

        /// <summary>
        /// comp2 takes bit 7 (0x0080), so the unit 2 contacts occupy bits 7 to 12, after the unit 1
        /// contacts at bits 1 to 6.
        /// </summary>
        private void btnSetupCPComp2_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("comp2"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000010000000, (UInt16)0b1111111101111111, "N.C", "N.O");
        }

        /// <summary>
        /// LP1 is bit 2 and its unit 2 counterpart LP2 is bit 8, six bits higher. HP, overheat,
        /// emergency and fan follow the same spacing.
        /// </summary>
        private void btnSetupCPLP1_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("LP1 {0}", Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000000100, (UInt16)0b1111111111111011, "N.C", "N.O");
        }

        private void btnSetupCPLP2_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("LP2 {0}", Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000100000000, (UInt16)0b1111111011111111, "N.C", "N.O");
        }

        private void btnSetupCPHP1_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("HP1 {0}", Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000001000, (UInt16)0b1111111111110111, "N.C", "N.O");
        }

        private void btnSetupCPHP2_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("HP2 {0}", Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000001000000000, (UInt16)0b1111110111111111, "N.C", "N.O");
        }

        /// <summary>
        /// HP emergency 1 is bit 5 (0x0020) and HP emergency 2 is bit 11 (0x0800).
        /// </summary>
        private void btnSetupCPHPEmergency1_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("hp_emergency1"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000100000, (UInt16)0b1111111111011111, "N.C", "N.O");
        }

        private void btnSetupCPHPEmergency2_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("hp_emergency2"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000100000000000, (UInt16)0b1111011111111111, "N.C", "N.O");
        }

        /// <summary>
        /// Compressor overheat 1 is bit 4 and overheat 2 is bit 10.
        /// </summary>
        private void btnSetupCPCompOH1_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("comp_overheat1"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000010000, (UInt16)0b1111111111101111, "N.C", "N.O");
        }

        private void btnSetupCPCompOH2_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("comp_overheat2"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000010000000000, (UInt16)0b1111101111111111, "N.C", "N.O");
        }

        /// <summary>
        /// Condenser fan 1 is bit 6, the last unit 1 contact; fan 2 at bit 12 is the last unit 2
        /// contact.
        /// </summary>
        private void btnSetupCPOutdoorUnit1Fan_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("condenser_fan1"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000001000000, (UInt16)0b1111111110111111, "N.C", "N.O");
        }

        private void btnSetupCPOutdoorUnit2Fan_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("condenser_fan2"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0001000000000000, (UInt16)0b1110111111111111, "N.C", "N.O");
        }

        /// <summary>
        /// The air blower takes bit 0 of 299, the lowest bit, ahead of the unit 1 contacts.
        /// </summary>
        private void btnSetupCPAirBlower_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("air_blower"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0000000000000001, (UInt16)0b1111111111111110, "N.C", "N.O");
        }

        /// <summary>
        /// Heater, humidify and dehumidify take the top three bits 13, 14 and 15; dehumidify's mask
        /// 0x8000 is the highest bit of the 16-bit value.
        /// </summary>
        private void btnSetupCPHeater_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("heating_overheat"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0010000000000000, (UInt16)0b1101111111111111, "N.C", "N.O");
        }

        private void btnSetupCPHumi_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("humidify"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b0100000000000000, (UInt16)0b1011111111111111, "N.C", "N.O");
        }

        private void btnSetupCPDehumi_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("dehumi"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)299, (UInt16)0b1000000000000000, (UInt16)0b0111111111111111, "N.C", "N.O");
        }

        /// <summary>
        /// The RP and remote contact options move to a second bit field at address 300, as bits 0
        /// and 1.
        /// </summary>
        private void btnSetupCPRP_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("rp"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)300, (UInt16)0b0000000000000001, (UInt16)0b0000000011111110, "N.C", "N.O");
        }

        /// <summary>
        /// Remote contact is bit 1 (0x0002) of address 300.
        /// </summary>
        private void btnSetupCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string temp = string.Format("{0} {1}", Res2Str("remote"), Res2Str("contact_input"));
            SettingParameterBitValue(temp, (UInt16)300, (UInt16)0b0000000000000010, (UInt16)0b0000000011111101, "N.C", "N.O");
        }

        /// <summary>
        /// The handlers from 301 to 318 all take 1~250 seconds with 0 as unused, each reading
        /// recent_data at its address minus 200. The order is air blower, then the unit 1 devices
        /// (comp1, LP1, HP1, overheat, emergency, fan), the same six for unit 2, then heater,
        /// humidify, dehumidify, RP and remote.
        /// </summary>
        private void btnSetupISTAirblower_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)301, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[101] == 0));
        }

        private void btnSetupISTComp1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)302, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupISTLP1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)303, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        private void btnSetupISTHP1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)304, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[104] == 0));
        }

        private void btnSetupISTCompOH1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)305, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        private void btnSetupISTHPEmergency1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)306, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        private void btnSetupISTOutdoorUnit1Fan_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)307, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        /// <summary>
        /// comp2 at 308 starts the unit 2 block; it lies seven addresses after comp1 at 301... 302,
        /// matching the six unit 1 devices plus one.
        /// </summary>
        private void btnSetupISTComp2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)308, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[108] == 0));
        }

        private void btnSetupISTLP2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)309, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[109] == 0));
        }

        private void btnSetupISTHP2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)310, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[110] == 0));
        }

        private void btnSetupISTCompOH2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)311, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[111] == 0));
        }

        private void btnSetupISTHPEmergency2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)312, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[112] == 0));
        }

        private void btnSetupISTOutdoorUnit2Fan_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)313, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[113] == 0));
        }

        private void btnSetupISTHeater_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)314, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[114] == 0));
        }

        private void btnSetupISTHumidify_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)315, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[115] == 0));
        }

        /// <summary>
        /// Dehumidify at 316 reads index 116; RP and remote at 317 and 318 close the block.
        /// </summary>
        private void btnSetupISTDehumidify_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)316, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[116] == 0));
        }

        private void btnSetupISTRP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)317, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[117] == 0));
        }

        private void btnSetupISTRemote_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)318, 1.0, strRange, 1, 250, true, 0.0, Res2Str("unused"), (controller.recent_data[118] == 0));
        }

        /// <summary>
        /// Temperature alarm limits use -201.0 as the unused value, below the -20.0~100.0 range.
        /// The raw check compares recent_data[119] with -201 directly.
        /// </summary>
        private void btnSetupAlarmLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~100.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)319, 10.0, strRange, -20.0, 100.0, true, -201.0, Res2Str("unused"), (controller.recent_data[119] == -201));
        }

        /// <summary>
        /// High temperature alarm mirrors the low one at 320, with the same -201 check on index
        /// 120.
        /// </summary>
        private void btnSetupAlarmHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~100.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)320, 10.0, strRange, -20.0, 100.0, true, -201.0, Res2Str("unused"), (controller.recent_data[120] == -201));
        }

        /// <summary>
        /// The unstable alarm counts occurrences, 1~20 with 0 as unused, and its unit is the count
        /// string.
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), (UInt16)321, 1.0, strRange, 1, 20, true, 0.0, Res2Str("unused"), (controller.recent_data[121] == 0));
        }

        /// <summary>
        /// Sensor calibration offsets at 322 to 325 accept -20.0~20.0 at scale 10.0 with no unused
        /// option, so 0.0 is a normal value meaning no offset.
        /// </summary>
        private void btnSetupSensorCalIndoorTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)322, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalIndoorHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)323, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalOATemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)324, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupSensorCalOAHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)325, 10.0, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// The four AO source lists are identical. They differ only in title, the recent_data index
        /// 141 to 144 and the address 341 to 344; raw 0 is unused and 1 and 2 select a source.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("vaporization_temp"));
            list.Add(2, Res2Str("vaporization_humi"));

            SetupControllerListValue("AO1", controller.recent_data[141], (UInt16)341, true, list);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("vaporization_temp"));
            list.Add(2, Res2Str("vaporization_humi"));

            SetupControllerListValue("AO2", controller.recent_data[142], (UInt16)342, true, list);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("vaporization_temp"));
            list.Add(2, Res2Str("vaporization_humi"));

            SetupControllerListValue("AO3", controller.recent_data[143], (UInt16)343, true, list);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("vaporization_temp"));
            list.Add(2, Res2Str("vaporization_humi"));

            SetupControllerListValue("AO4", controller.recent_data[144], (UInt16)344, true, list);
        }

        /// <summary>
        /// AO calibrations at 345 to 348 are whole percentages from -50 to 50 at scale 1.0.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)345, 1.0, strRange, -50, 50);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)346, 1.0, strRange, -50, 50);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)347, 1.0, strRange, -50, 50);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)348, 1.0, strRange, -50, 50);
        }

        /// <summary>
        /// Pressure sensor use flags share address 349: unit 1 is bit 0 and unit 2 is bit 1,
        /// labelled used and unused.
        /// </summary>
        private void btnSetupUnit1PressSensorUse_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("unit1_press_sensor"), (UInt16)349, (UInt16)0b0000000000000001, (UInt16)0b1111111111111110, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupUnit2PressSensorUse_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(Res2Str("unit2_press_sensor"), (UInt16)349, (UInt16)0b0000000000000010, (UInt16)0b1111111111111101, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Unit 1 pressure sensor settings run from address 350 to 358, and unit 2 repeats them in
        /// the same order from 359 to 367, nine addresses apart.
        /// </summary>
        private void btnSetupUnit1PressSensorHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)350, 10.0, strRange, 0.0, 50.0);
        }

        /// <summary>
        /// The HP delay limit is 1~200 seconds, not the 1~250 used by the other delays, with 0 as
        /// unused read from index 151.
        /// </summary>
        private void btnSetupUnit1PressSensorHPDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)351, 1.0, strRange, 1, 200, true, 0.0, Res2Str("unused"), (controller.recent_data[151] == 0));
        }

        /// <summary>
        /// LP setting allows -1.0 bar, the same lower bound as the CF HP limits, at scale 10.0.
        /// </summary>
        private void btnSetupUnit1PressSensorLP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -1.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)352, 10.0, strRange, -1.0, 50.0);
        }

        private void btnSetupUnit1PressSensorLPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~30.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)353, 10.0, strRange, 0.1, 30.0);
        }

        private void btnSetupUnit1PressSensorCFHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)354, 10.0, strRange, 0.0, 50.0);
        }

        private void btnSetupUnit1PressSensorCFHPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~30.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)355, 10.0, strRange, 0.1, 30.0);
        }

        /// <summary>
        /// Calibrations here pass scale 100.0, together with the other two-decimal ranges at 357,
        /// 365 and 366: -9.99~9.99 bar.
        /// </summary>
        private void btnSetupUnit1PressSensorHPCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.99~9.99bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)356, 100.0, strRange, -9.99, 9.99);
        }

        private void btnSetupUnit1PressSensorLPCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.99~9.99bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)357, 100.0, strRange, -9.99, 9.99);
        }

        /// <summary>
        /// HP recovery at 358 is a two-choice list, manual or auto, reading index 158.
        /// </summary>
        private void btnSetupUnit1PressSensorHPRecovery_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("hp_recovery"), controller.recent_data[158], (UInt16)358, true, list);
        }

        /// <summary>
        /// Unit 2 HP at 359 is the first of the nine unit 2 pressure settings.
        /// </summary>
        private void btnSetupUnit2PressSensorHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)359, 10.0, strRange, 0.0, 50.0);
        }

        /// <summary>
        /// Unit 2 HP delay mirrors unit 1 with 1~200 seconds and reads index 160.
        /// </summary>
        private void btnSetupUnit2PressSensorHPDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)360, 1.0, strRange, 1, 200, true, 0.0, Res2Str("unused"), (controller.recent_data[160] == 0));
        }

        private void btnSetupUnit2PressSensorLP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -1.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)361, 10.0, strRange, -1.0, 50.0);
        }

        private void btnSetupUnit2PressSensorLPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~30.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)362, 10.0, strRange, 0.1, 30.0);
        }

        private void btnSetupUnit2PressSensorCFHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~50.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)363, 10.0, strRange, 0.0, 50.0);
        }

        private void btnSetupUnit2PressSensorCFHPDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~30.0bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)364, 10.0, strRange, 0.1, 30.0);
        }

        private void btnSetupUnit2PressSensorHPCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.99~9.99bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)365, 100.0, strRange, -9.99, 9.99);
        }

        private void btnSetupUnit2PressSensorLPCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.99~9.99bar", Res2Str("range"));
            ParameterSetupControllerValue(sender, "bar", (UInt16)366, 100.0, strRange, -9.99, 9.99);
        }

        /// <summary>
        /// Unit 2 recovery at 367 reads index 167, nine above unit 1's index 158.
        /// </summary>
        private void btnSetupUnit2PressSensorHPRecovery_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("hp_recovery"), controller.recent_data[167], (UInt16)367, true, list);
        }

        /// <summary>
        /// Dry start and stop steps go through SetupControllerValue with the model value as
        /// current, and step_2 as both title and unit. The stop step writes 368 and the start step
        /// writes 378.
        /// </summary>
        private void btnSetupDryStopStep_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~10{1}", Res2Str("range"), Res2Str("step_2"));
            SetupControllerValue(Res2Str("step_2"), model.DryModeStopStep, Res2Str("step_2"), (UInt16)368, 1.0, strRange, 1, 10);
        }

        /// <summary>
        /// Damper entry limits span 369 to 372: minimum and maximum temperature at -20.0~80.0℃,
        /// then minimum and maximum humidity at 0.0~100.0%.
        /// </summary>
        private void btnSetupOADamperEnterMinTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)369, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupOADamperEnterMaxTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", (UInt16)370, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupOADamperEnterMinHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)371, 10.0, strRange, 0.0, 100.0);
        }

        private void btnSetupOADamperEnterMaxHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", (UInt16)372, 10.0, strRange, 0.0, 100.0);
        }

        /// <summary>
        /// Damper deviations at 375 and 376 accept negative values; the raw check compares index
        /// 175 or 176 with 0.
        /// </summary>
        private void btnSetupOADamperTempDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)375, 10.0, strRange, -10.0, 10.0, true, 0.0, Res2Str("unused"), (controller.recent_data[175] == 0));
        }

        private void btnSetupOADamperHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -30.0~30.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", (UInt16)376, 10.0, strRange, -30.0, 30.0, true, 0.0, Res2Str("unused"), (controller.recent_data[176] == 0));
        }

        /// <summary>
        /// Repetition passes false as the fourth argument, the only list handler here that does;
        /// every other list handler passes true.
        /// </summary>
        private void btnSetupDryRepetition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("repeat_run"), controller.recent_data[177], (UInt16)377, false, list);
        }

        /// <summary>
        /// The start step min is written 1.0 rather than 1, which gives the same double as the stop
        /// step's limit.
        /// </summary>
        private void btnSetupDryStartStep_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~10{1}", Res2Str("range"), Res2Str("step_2"));
            SetupControllerValue(Res2Str("step_2"), model.DryModeStartStep, Res2Str("step_2"), (UInt16)378, 1.0, strRange, 1.0, 10);
        }

        /// <summary>
        /// Each of the ten dry steps takes three consecutive addresses: start time, temperature,
        /// humidity. Step n (counting from 1) starts at 379 + 3(n-1) and reads its hour and minute
        /// from array index n-1. For example, step 4 uses 388, 389 and 390 and index 3.
        /// </summary>
        private void btnSetupDry1StartTime_Click(object sender, RoutedEventArgs e)
        {
            // The time editor gets hour and minute as separate values and takes the address as
            // int, unlike the UInt16 casts elsewhere.
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[0], model.DryModeStepStartTime_Min[0], (int)379);
        }

        /// <summary>
        /// Step temperatures follow the setpoint pattern: model value as current, unit "C", scale
        /// 10.0, limits -20 to 80.
        /// </summary>
        private void btnSetupDry1Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep1SettingTemp, "C", (UInt16)380, 10.0d, strRange, -20, 80);
        }

        /// <summary>
        /// Step humidities use 0.0~100.0% at scale 10.0, one address after the matching
        /// temperature.
        /// </summary>
        private void btnSetupDry1Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep1SettingHumi, "%", (UInt16)381, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry2StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[1], model.DryModeStepStartTime_Min[1], (int)382);
        }

        private void btnSetupDry2Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep2SettingTemp, "C", (UInt16)383, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry2Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep2SettingHumi, "%", (UInt16)384, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry3StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[2], model.DryModeStepStartTime_Min[2], (int)385);
        }

        private void btnSetupDry3Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep3SettingTemp, "C", (UInt16)386, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry3Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep3SettingHumi, "%", (UInt16)387, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry4StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[3], model.DryModeStepStartTime_Min[3], (int)388);
        }

        private void btnSetupDry4Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep4SettingTemp, "C", (UInt16)389, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry4Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep4SettingHumi, "%", (UInt16)390, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry5StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[4], model.DryModeStepStartTime_Min[4], (int)391);
        }

        private void btnSetupDry5Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep5SettingTemp, "C", (UInt16)392, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry5Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep5SettingHumi, "%", (UInt16)393, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry6StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[5], model.DryModeStepStartTime_Min[5], (int)394);
        }

        private void btnSetupDry6Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep6SettingTemp, "C", (UInt16)395, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry6Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep6SettingHumi, "%", (UInt16)396, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry7StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[6], model.DryModeStepStartTime_Min[6], (int)397);
        }

        private void btnSetupDry7Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep7SettingTemp, "C", (UInt16)398, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry7Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep7SettingHumi, "%", (UInt16)399, 10.0d, strRange, 0, 100.0);
        }

        /// <summary>
        /// Step 8 reads index 7 of both time arrays; the array index always equals the step number
        /// minus one.
        /// </summary>
        private void btnSetupDry8StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[7], model.DryModeStepStartTime_Min[7], (int)400);
        }

        private void btnSetupDry8Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep8SettingTemp, "C", (UInt16)401, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry8Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep8SettingHumi, "%", (UInt16)402, 10.0d, strRange, 0, 100.0);
        }

        private void btnSetupDry9StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[8], model.DryModeStepStartTime_Min[8], (int)403);
        }

        private void btnSetupDry9Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep9SettingTemp, "C", (UInt16)404, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry9Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep9SettingHumi, "%", (UInt16)405, 10.0d, strRange, 0, 100.0);
        }

        /// <summary>
        /// Step 10 ends the block at 406 to 408 and reads index 9, the last entry if the arrays
        /// hold ten steps.
        /// </summary>
        private void btnSetupDry10StartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerTwoBytesTimeValue(Res2Str("operation_time"), model.DryModeStepStartTime_Hour[9], model.DryModeStepStartTime_Min[9], (int)406);
        }

        private void btnSetupDry10Temp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), model.DryModeStep10SettingTemp, "C", (UInt16)407, 10.0d, strRange, -20, 80);
        }

        private void btnSetupDry10Humi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), model.DryModeStep10SettingHumi, "%", (UInt16)408, 10.0d, strRange, 0, 100.0);
        }

        /// <summary>
        /// Dry mode at 409 is the last address here; it reads index 209 and offers two raw values,
        /// 0 and 1.
        /// </summary>
        private void btnSetupParamDryMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("hand_push_type"));
            list.Add(1, Res2Str("tray"));

            SetupControllerListValue(Res2Str("dry_mode"), controller.recent_data[209], (UInt16)409, true, list);
        }

        /// <summary>
        /// The only handler here that checks for a missing controller. It shows an error box
        /// instead of reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Otherwise it passes address 255 with its current raw value at index 55, together
                // with the values 1 and 256 and the confirm and restart texts; the offset of 200
                // holds here too.
                SetupChangePowerValue((UInt16)255, (UInt16)controller.recent_data[55], (UInt16)1, (UInt16)256, Res2Str("do_u_want_to_restart"), Res2Str("dry_mode_restart"));
            }
        }

        /// <summary>
        /// Shows the panel whose index equals the clicked button's Tag and collapses the other
        /// three, so a Tag of 1 shows bdInstantAlarm. A Tag outside 0 to 3 collapses all four, a
        /// null Tag converts to 0, and a non-numeric Tag makes Convert.ToInt32 throw.
        /// </summary>
        private void InstantRadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton b = sender as RadioButton;

            // Guards against the handler being attached to something other than a RadioButton,
            // which would leave b null.
            if (b == null)
                return;

            int TabNumber = Convert.ToInt32(b.Tag);

            // Collapsed rather than Hidden, so the three inactive panels give up their layout
            // space and the visible one can fill it.
            for (int i = 0; i < borders.Length; i++)
            {
                if (i == TabNumber)
                    borders[i].Visibility = Visibility.Visible;
                else
                    borders[i].Visibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
