/*
 * Code-behind for a WPF detail view of one controller. It takes its view model from the XAML
 * resources, gives it a handler plus the shared CanExecutedCommand predicate for each command
 * slot, and forwards raw byte frames to that model for display. Most handlers pass the edit to
 * base-class setup helpers with a unit, a register address, a scale factor, a range label and
 * bounds, or a list of choices. When a helper needs the current value, it is read from
 * controller.recent_data at the address minus 200, so register 323 is read from recent_data[123].
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Facilities;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView {
    public partial class DV_AnimalBreedingRoom_MDAS_V103 : BaseDetailView {
        /// <summary>
        /// View model declared in the XAML resources under the key "model". Init fetches it once,
        /// and every later update, reset and command registration goes through this same instance.
        /// </summary>
        private DV_AnimalBreedingRoom_MDAS_V103Model model;

        #region [생성자]
        public DV_AnimalBreedingRoom_MDAS_V103() {
            // InitializeComponent has to run before Init, because the "model" resource exists only
            // after the XAML has been loaded.
            InitializeComponent();
            // This constructor never assigns controller, so Init skips setting ControllerName.
            // Handlers that read controller.recent_data expect a controller to be present when
            // they run.
            Init();
        }

        public DV_AnimalBreedingRoom_MDAS_V103(Controller ctrl) {
            InitializeComponent();
            // controller is assigned before Init, so Init sees a non-null controller and copies
            // its Name into the model.
            this.controller = ctrl;
            Init();
        }

        private void Init() {
            // The "as" cast gives null if the resource is missing or has another type. Every call
            // below then depends on it, so the XAML must declare a resource with this key and this
            // type.
            model = (this.Resources["model"] as DV_AnimalBreedingRoom_MDAS_V103Model);

            // A view built without a controller keeps the model's default ControllerName.
            if (this.controller != null)
                model.ControllerName = this.controller.Name;

            #region [command]
            // Run is the only handler with its own slot setter. All other handlers are registered
            // by index into a group on the model, and each shares CanExecutedCommand for
            // enablement.
            model.SetCmd_Run(Run, CanExecutedCommand);
            // Sensor calibration group. Index 0 to 7 picks the model slot each handler fills, so
            // changing an index moves the handler to another slot.
            model.SetCmd_SensorCal(0, Cmd_SensorCal_Temp, CanExecutedCommand);
            model.SetCmd_SensorCal(1, Cmd_SensorCal_Humi, CanExecutedCommand);
            model.SetCmd_SensorCal(2, Cmd_SensorCal_CO2, CanExecutedCommand);
            model.SetCmd_SensorCal(3, Cmd_SensorCal_NH3, CanExecutedCommand);
            model.SetCmd_SensorCal(4, Cmd_SensorCal_Velocity, CanExecutedCommand);
            model.SetCmd_SensorCal(5, Cmd_SensorCal_FilterDP1, CanExecutedCommand);
            model.SetCmd_SensorCal(6, Cmd_SensorCal_FilterDP2, CanExecutedCommand);
            model.SetCmd_SensorCal(7, Cmd_SensorCal_CageDP, CanExecutedCommand);

            // Alarm group. Indices 0 to 7 are lower limits, 8 to 15 the matching upper limits in
            // the same sensor order, and 16 to 23 alarm delays. The delay indices follow their
            // register addresses, 337 to 344, and not the sensor order used for the limits.
            model.SetCmd_AlarmSetting(0, Cmd_AlarmSetting_VelocityLowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(1, Cmd_AlarmSetting_TempLowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(2, Cmd_AlarmSetting_HumiLowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(3, Cmd_AlarmSetting_CO2LowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(4, Cmd_AlarmSetting_NH3LowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(5, Cmd_AlarmSetting_FilterDP1LowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(6, Cmd_AlarmSetting_FilterDP2LowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(7, Cmd_AlarmSetting_CageDPLowerLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(8, Cmd_AlarmSetting_VelocityUpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(9, Cmd_AlarmSetting_TempUpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(10, Cmd_AlarmSetting_HumiUpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(11, Cmd_AlarmSetting_CO2UpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(12, Cmd_AlarmSetting_NH3UpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(13, Cmd_AlarmSetting_FilterDP1UpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(14, Cmd_AlarmSetting_FilterDP2UpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(15, Cmd_AlarmSetting_CageDPUpperLimit, CanExecutedCommand);
            model.SetCmd_AlarmSetting(16, Cmd_AlarmSetting_VelocityDelay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(17, Cmd_AlarmSetting_CO2Delay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(18, Cmd_AlarmSetting_FilterDP1Delay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(19, Cmd_AlarmSetting_FilterDP2Delay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(20, Cmd_AlarmSetting_CageDPDelay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(21, Cmd_AlarmSetting_TempDelay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(22, Cmd_AlarmSetting_HumiDelay, CanExecutedCommand);
            model.SetCmd_AlarmSetting(23, Cmd_AlarmSetting_NH3Delay, CanExecutedCommand);

            // Environment group. Index 2 uses the handler named Cdm_Env_RACount. Indices 5 and 6
            // are bit toggles on register 353, while the rest are numeric values.
            model.SetCmd_Env(0, Cmd_Env_SFManual, CanExecutedCommand);
            model.SetCmd_Env(1, Cmd_Env_EFManual, CanExecutedCommand);
            model.SetCmd_Env(2, Cdm_Env_RACount, CanExecutedCommand);
            model.SetCmd_Env(3, Cmd_Env_CageDP, CanExecutedCommand);
            model.SetCmd_Env(4, Cmd_Env_EFMinRun, CanExecutedCommand);
            model.SetCmd_Env(5, Cmd_Env_SFControl, CanExecutedCommand);
            model.SetCmd_Env(6, Cmd_Env_EFControl, CanExecutedCommand);

            // Model group. Index 1 (cage size) writes to a different register depending on the
            // type chosen through index 0.
            model.SetCmd_Model(0, Cmd_Model_Type, CanExecutedCommand);
            model.SetCmd_Model(1, Cmd_Model_CageSize, CanExecutedCommand);
            model.SetCmd_Model(2, Cmd_Model_Arrange, CanExecutedCommand);
            model.SetCmd_Model(3, Cmd_Model_CageQuantity, CanExecutedCommand);

            // Parameter group. Each of its three delays can also be set to the "unused" value 0.
            model.SetCmd_Param(0, Cmd_Param_OutageRecovery, CanExecutedCommand);
            model.SetCmd_Param(1, Cmd_Param_SFDelay, CanExecutedCommand);
            model.SetCmd_Param(2, Cmd_Param_EFDelay, CanExecutedCommand);

            // The temperature/humidity use switch has its own setter. The Sensor group after it
            // covers AI channel types (0 to 7), CO2 and NH3 input limits (8 to 11) and the two
            // filter DP range bits (12 and 13).
            model.SetCmd_SensorUse_TH(Cmd_SensorUse_TH, CanExecutedCommand);
            model.SetCmd_Sensor(0, Cmd_Sensor_AI1, CanExecutedCommand);
            model.SetCmd_Sensor(1, Cmd_Sensor_AI2, CanExecutedCommand);
            model.SetCmd_Sensor(2, Cmd_Sensor_AI3, CanExecutedCommand);
            model.SetCmd_Sensor(3, Cmd_Sensor_AI4, CanExecutedCommand);
            model.SetCmd_Sensor(4, Cmd_Sensor_AI5, CanExecutedCommand);
            model.SetCmd_Sensor(5, Cmd_Sensor_AI6, CanExecutedCommand);
            model.SetCmd_Sensor(6, Cmd_Sensor_AI7, CanExecutedCommand);
            model.SetCmd_Sensor(7, Cmd_Sensor_AI8, CanExecutedCommand);
            model.SetCmd_Sensor(8, Cmd_Sensor_CO2InLowerLimit, CanExecutedCommand);
            model.SetCmd_Sensor(9, Cmd_Sensor_CO2InUpperLimit, CanExecutedCommand);
            model.SetCmd_Sensor(10, Cmd_Sensor_NH3InLowerLimit, CanExecutedCommand);
            model.SetCmd_Sensor(11, Cmd_Sensor_NH3InUpperLimit, CanExecutedCommand);
            model.SetCmd_Sensor(12, Cmd_Sensor_FilterDP1_Range, CanExecutedCommand);
            model.SetCmd_Sensor(13, Cmd_Sensor_FilterDP2_Range, CanExecutedCommand);

            // DSD group, one slot each for the SF and EF delays on registers 249 and 250.
            model.SetCmd_DSD(0, Cmd_DSD_SF, CanExecutedCommand);
            model.SetCmd_DSD(1, Cmd_DSD_EF, CanExecutedCommand);

            // AO channel-type selectors on registers 289 to 296. The AOCal group below sets the
            // matching offsets on registers 297 to 304.
            model.SetCmd_AO(0, Cmd_AO1, CanExecutedCommand);
            model.SetCmd_AO(1, Cmd_AO2, CanExecutedCommand);
            model.SetCmd_AO(2, Cmd_AO3, CanExecutedCommand);
            model.SetCmd_AO(3, Cmd_AO4, CanExecutedCommand);
            model.SetCmd_AO(4, Cmd_AO5, CanExecutedCommand);
            model.SetCmd_AO(5, Cmd_AO6, CanExecutedCommand);
            model.SetCmd_AO(6, Cmd_AO7, CanExecutedCommand);
            model.SetCmd_AO(7, Cmd_AO8, CanExecutedCommand);

            model.SetCmd_AOCal(0, Cmd_AO1Cal, CanExecutedCommand);
            model.SetCmd_AOCal(1, Cmd_AO2Cal, CanExecutedCommand);
            model.SetCmd_AOCal(2, Cmd_AO3Cal, CanExecutedCommand);
            model.SetCmd_AOCal(3, Cmd_AO4Cal, CanExecutedCommand);
            model.SetCmd_AOCal(4, Cmd_AO5Cal, CanExecutedCommand);
            model.SetCmd_AOCal(5, Cmd_AO6Cal, CanExecutedCommand);
            model.SetCmd_AOCal(6, Cmd_AO7Cal, CanExecutedCommand);
            model.SetCmd_AOCal(7, Cmd_AO8Cal, CanExecutedCommand);

            // Record-limit group. Slot indices pair upper before lower, while the register
            // addresses put lower before upper, for example temperature lower is 369 and upper is
            // 370.
            model.SetCmd_Record(0, Cmd_Record_TempUpperLimit, CanExecutedCommand);
            model.SetCmd_Record(1, Cmd_Record_TempLowerLimit, CanExecutedCommand);
            model.SetCmd_Record(2, Cmd_Record_HumiUpperLimit, CanExecutedCommand);
            model.SetCmd_Record(3, Cmd_Record_HumiLowerLimit, CanExecutedCommand);
            model.SetCmd_Record(4, Cmd_Record_CO2UpperLimit, CanExecutedCommand);
            model.SetCmd_Record(5, Cmd_Record_CO2LowerLimit, CanExecutedCommand);
            model.SetCmd_Record(6, Cmd_Record_NH3UpperLimit, CanExecutedCommand);
            model.SetCmd_Record(7, Cmd_Record_NH3LowerLimit, CanExecutedCommand);
            model.SetCmd_Record(8, Cmd_Record_CageDPUpperLimit, CanExecutedCommand);
            model.SetCmd_Record(9, Cmd_Record_CageDPLowerLimit, CanExecutedCommand);

            // Filter group. Indices 0 to 2 set lifetimes in days. Indices 3 to 5 are
            // confirm-then-reset actions that write 0 to usage-time registers 359 to 361.
            model.SetCmd_Filter(0, Cmd_Filter_HEPALifecycle, CanExecutedCommand);
            model.SetCmd_Filter(1, Cmd_Filter_PreLifecycle, CanExecutedCommand);
            model.SetCmd_Filter(2, Cmd_Filter_CabonLifecycle, CanExecutedCommand);
            model.SetCmd_Filter(3, Cmd_Init_HEPAFilterUsingTime, CanExecutedCommand);
            model.SetCmd_Filter(4, Cmd_Init_PreFilterUsingTime, CanExecutedCommand);
            model.SetCmd_Filter(5, Cmd_Init_CabonFilterUsingTime, CanExecutedCommand);
            #endregion [command]
        }
        #endregion [생성자]

        public override void UpdateUI(byte[] data) {
            // A null frame is ignored and the model keeps its last displayed values.
            if (data == null)
                return;
            // An empty frame is ignored too, so model.Update is only called with at least one
            // byte.
            if (data.Length == 0)
                return;
            // Parsing the frame into displayed values is left entirely to the model.
            model.Update(data);
        }

        public override void InitializeUI() {
            // Resets the display through the model only. No controller value is read or written
            // here.
            model.Init();
        }

        private void SettingAI(object sender, ushort address, int idx_recent_value) {
            // Shared by the eight AI channel handlers. Codes 0 to 6 are the values stored in the
            // register, and the index of the current value in recent_data is always the address
            // minus 200.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("velocity"));
            list.Add(2, "CO₂");
            list.Add(3, Res2Str("filter1"));
            list.Add(4, Res2Str("filter2"));
            list.Add(5, Res2Str("cage"));
            list.Add(6, Res2Str("ammonia"));

            // The list helper gets the current raw value so it can show the present choice, and
            // the selection is written to the given address.
            this.SetupControllerListValue(sender, controller.recent_data[idx_recent_value], address, false, list);
        }

        private void SettingAO(object sender, ushort address, int idx_recent_value) {
            // Shared by the eight AO channel handlers. Codes 0 to 6 pick what the output follows,
            // and the labels here are literal text rather than resource strings.
            ListValueItems list = new ListValueItems();
            list.Add(0, "S FAN");
            list.Add(1, "E FAN");
            list.Add(2, "Temp");
            list.Add(3, "Humi");
            list.Add(4, "CO₂");
            list.Add(5, "DP");
            list.Add(6, "NH3");

            // Same flow as SettingAI: current value from recent_data, new choice written to the
            // address passed in.
            this.SetupControllerListValue(sender, controller.recent_data[idx_recent_value], address, false, list);
        }

        #region [CMD]
        private void Run(object sender) {
            // Run is the only handler that checks for a missing controller. It shows an error and
            // returns before recent_data is touched.
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            //정지/가동
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        //센서 보정 커맨드
        private void Cmd_SensorCal_Temp(object sender) {
            // The scale factor 10 goes with a one-decimal value. Temperature and humidity offsets
            // use it, while CO2, NH3 and the DP offsets use 1.
            SetupControllerValue(sender, "℃", 311, 10, Range2Str("-20~20", "℃"), -20, 20);
        }

        private void Cmd_SensorCal_Humi(object sender) {
            // Humidity offset on register 315 with the same scale and bounds as temperature.
            SetupControllerValue(sender, "%", 315, 10, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_SensorCal_CO2(object sender) {
            // CO2 offset in whole ppm, so the factor is 1 and the bounds are ±200.
            SetupControllerValue(sender, "ppm", 282, 1, Range2Str("-200~200", "ppm"), -200, 200);
        }

        private void Cmd_SensorCal_NH3(object sender) {
            // NH3 offset on register 286 with the same ±200 ppm bounds as CO2.
            SetupControllerValue(sender, "ppm", 286, 1, Range2Str("-200~200", "ppm"), -200, 200);
        }

        private void Cmd_SensorCal_Velocity(object sender) {
            // Velocity offset on register 281 with factor 10. The range label reads -2.0~2.0 to
            // match that one-decimal precision.
            SetupControllerValue(sender, "m/s", 281, 10, Range2Str("-2.0~2.0", "m/s"), -2, 2);
        }

        private void Cmd_SensorCal_FilterDP1(object sender) {
            // Filter DP offsets on registers 283 and 284 share ±200 Pa in whole units.
            SetupControllerValue(sender, "㎩", 283, 1, Range2Str("-200~200", "㎩"), -200, 200);
        }

        private void Cmd_SensorCal_FilterDP2(object sender) {
            SetupControllerValue(sender, "㎩", 284, 1, Range2Str("-200~200", "㎩"), -200, 200);
        }

        private void Cmd_SensorCal_CageDP(object sender) {
            // Cage DP offset on register 285 is limited to ±20 Pa, a narrower range than the
            // filter DPs.
            SetupControllerValue(sender, "㎩", 285, 1, Range2Str("-20~20", "㎩"), -20, 20);
        }

        //알람
        private void Cmd_AlarmSetting_VelocityLowerLimit(object sender) {
            // The last arguments give a sentinel 0 shown as "unused", and whether it is set now,
            // read from recent_data[123] for register 323. The sentinel lies below the minimum of
            // 0.1, so it cannot clash with a real limit.
            SetupControllerValue_SingleMatchedValue(sender, "m/s", 323, 10, Range2Str("0.1~20.0", "m/s"), 0.1, 20.0, false, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        private void Cmd_AlarmSetting_TempLowerLimit(object sender) {
            // Temperature lower limit on register 333 with factor 10. The flag is true when
            // recent_data[133] holds the sentinel 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 333, 10, Range2Str("1~100", "℃"), 1, 100, false, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        private void Cmd_AlarmSetting_HumiLowerLimit(object sender) {
            // Humidity lower limit on register 335, same form as temperature, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "%", 335, 10, Range2Str("1~100", "%"), 1, 100, false, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }

        private void Cmd_AlarmSetting_CO2LowerLimit(object sender) {
            // CO2 lower limit in whole ppm, 1 to 9999. 0 stays free for "unused" because it is
            // below the minimum.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 325, 1, Range2Str("1~9999", "ppm"), 1, 9999, false, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        private void Cmd_AlarmSetting_NH3LowerLimit(object sender) {
            // NH3 limits are at 366 and 367, apart from the 323 to 336 block, but still read from
            // recent_data at the address minus 200 (166 here).
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 366, 1, Range2Str("1~1000", "ppm"), 1, 1000, false, 0, Res2Str("unused"), controller.recent_data[166] == 0);
        }

        private void Cmd_AlarmSetting_FilterDP1LowerLimit(object sender) {
            // The filter DP range includes 0, so the sentinel is 500 + 1 = 501, one step above the
            // maximum. The "unused" test compares recent_data[127] with that same 501.
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 327, 1, Range2Str("-500~500", "㎩"), -500, 500, false, 500 + 1, Res2Str("unused"), controller.recent_data[127] == 500 + 1);
        }

        private void Cmd_AlarmSetting_FilterDP2LowerLimit(object sender) {
            // Same as filter DP1 on register 329, with 501 as the unused marker.
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 329, 1, Range2Str("-500~500", "㎩"), -500, 500, false, 500 + 1, Res2Str("unused"), controller.recent_data[129] == 500 + 1);
        }

        private void Cmd_AlarmSetting_CageDPLowerLimit(object sender) {
            // Cage DP covers -50 to 50, so the sentinel is -1 - 50 = -51, one below the minimum,
            // and it is checked against recent_data[131].
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 331, 1, Range2Str("-50~50", "㎩"), -50, 50, false, -1 - 50, Res2Str("unused"), controller.recent_data[131] == -1 - 50);
        }

        private void Cmd_AlarmSetting_VelocityUpperLimit(object sender) {
            // Each upper limit is one register above its lower limit (323 to 324) and reuses the
            // same range and sentinel.
            SetupControllerValue_SingleMatchedValue(sender, "m/s", 324, 10, Range2Str("0.1~20.0", "m/s"), 0.1, 20, false, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void Cmd_AlarmSetting_TempUpperLimit(object sender) {
            // Temperature upper limit on register 334, paired with lower limit 333.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 334, 10, Range2Str("1~100", "℃"), 1, 100, false, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        private void Cmd_AlarmSetting_HumiUpperLimit(object sender) {
            // Humidity upper limit on register 336, paired with 335.
            SetupControllerValue_SingleMatchedValue(sender, "%", 336, 10, Range2Str("1~100", "%"), 1, 100, false, 0, Res2Str("unused"), controller.recent_data[136] == 0);
        }

        private void Cmd_AlarmSetting_CO2UpperLimit(object sender) {
            // CO2 upper limit on register 326, paired with 325.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 326, 1, Range2Str("1~9999", "ppm"), 1, 9999, false, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void Cmd_AlarmSetting_NH3UpperLimit(object sender) {
            // NH3 upper limit on register 367, paired with 366.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 367, 1, Range2Str("1~1000", "ppm"), 1, 1000, false, 0, Res2Str("unused"), controller.recent_data[167] == 0);
        }

        private void Cmd_AlarmSetting_FilterDP1UpperLimit(object sender) {
            // Filter DP1 upper limit on register 328 with the same 501 sentinel as its lower
            // limit.
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 328, 1, Range2Str("-500~500", "㎩"), -500, 500, false, 500 + 1, Res2Str("unused"), controller.recent_data[128] == 500 + 1);
        }

        private void Cmd_AlarmSetting_FilterDP2UpperLimit(object sender) {
            // Filter DP2 upper limit on register 330 with the 501 sentinel.
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 330, 1, Range2Str("-500~500", "㎩"), -500, 500, false, 500 + 1, Res2Str("unused"), controller.recent_data[130] == 500 + 1);
        }

        private void Cmd_AlarmSetting_CageDPUpperLimit(object sender) {
            // Cage DP upper limit on register 332 with the -51 sentinel.
            SetupControllerValue_SingleMatchedValue(sender, "㎩", 332, 1, Range2Str("-50~50", "㎩"), -50, 50, false, -1 - 50, Res2Str("unused"), controller.recent_data[132] == -1 - 50);
        }

        private void Cmd_AlarmSetting_VelocityDelay(object sender) {
            // Alarm delays use plain SetupControllerValue with no "unused" option, so each must
            // stay within 1 to 250 seconds.
            SetupControllerValue(sender, Res2Str("sec"), 337, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_CO2Delay(object sender) {
            // CO2 alarm delay on register 338.
            SetupControllerValue(sender, Res2Str("sec"), 338, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_FilterDP1Delay(object sender) {
            // Filter DP1 alarm delay on register 339.
            SetupControllerValue(sender, Res2Str("sec"), 339, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_FilterDP2Delay(object sender) {
            // Filter DP2 alarm delay on register 340.
            SetupControllerValue(sender, Res2Str("sec"), 340, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_CageDPDelay(object sender) {
            // Cage DP alarm delay on register 341.
            SetupControllerValue(sender, Res2Str("sec"), 341, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_TempDelay(object sender) {
            // Temperature alarm delay on register 342.
            SetupControllerValue(sender, Res2Str("sec"), 342, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_HumiDelay(object sender) {
            // Humidity alarm delay on register 343.
            SetupControllerValue(sender, Res2Str("sec"), 343, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        private void Cmd_AlarmSetting_NH3Delay(object sender) {
            // NH3 alarm delay on register 344, the last of the 337 to 344 delay block.
            SetupControllerValue(sender, Res2Str("sec"), 344, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        //환경설정
        private void Cmd_Env_SFManual(object sender) {
            // Manual output level for SF in whole percent on register 350. EF uses the register
            // right after it.
            SetupControllerValue(sender, "%", 350, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void Cmd_Env_EFManual(object sender) {
            // Manual output level for EF on register 351.
            SetupControllerValue(sender, "%", 351, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void Cdm_Env_RACount(object sender) {
            // Count value on register 352. 0 is inside the allowed range here and has no special
            // meaning in this handler.
            SetupControllerValue(sender, Res2Str("count"), 352, 1, Range2Str("0~1000", Res2Str("count")), 0, 1000);
        }

        private void Cmd_Env_CageDP(object sender) {
            // Cage DP setpoint on register 354 with ±50 Pa bounds, the same span as the cage DP
            // alarm limits.
            SetupControllerValue(sender, "㎩", 354, 1, Range2Str("-50~50", "㎩"), -50, 50);
        }

        private void Cmd_Env_EFMinRun(object sender) {
            // EF minimum run level in percent on register 355.
            SetupControllerValue(sender, "%", 355, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void Cmd_Env_SFControl(object sender) {
            // SF and EF auto/manual share register 353. Bit value 1 pairs with mask 254 (0xFE),
            // which clears only bit 0, so one fan's mode can change without touching the other's
            // bit.
            SettingBitValue2(sender, 353, 1, 254, Res2Str("auto"), Res2Str("manual"));
        }

        private void Cmd_Env_EFControl(object sender) {
            // Bit value 2 pairs with mask 253 (0xFD), which clears only bit 1 of register 353.
            SettingBitValue2(sender, 353, 2, 253, Res2Str("auto"), Res2Str("manual"));
        }

        //모델 설정
        private void Cmd_Model_Type(object sender) {
            ListValueItems list = new ListValueItems();
            // Codes 0 and 1 are stored in register 356. The strings "MOUSE" and "RAT" are the ones
            // Cmd_Model_CageSize compares against.
            list.Add(0, "MOUSE");
            list.Add(1, "RAT");

            // The current type is read from recent_data[156], following the address-minus-200
            // rule.
            this.SetupControllerListValue(sender, controller.recent_data[156], 356, false, list);
        }

        private void Cmd_Model_CageSize(object sender) {
            // The target register depends on the type the model currently shows: MOUSE writes 348
            // and RAT writes 349. The factor 1000 matches the three-decimal range 0.001 to 1.
            if (model.Model_Type.Equals("MOUSE")) {
                SetupControllerValue(sender, "", 348, 1000, Range2Str("0.001~1", ""), 0.001, 1);
            } else if (model.Model_Type.Equals("RAT")) {
                SetupControllerValue(sender, "", 349, 1000, Range2Str("0.001~1", ""), 0.001, 1);
            } else {
                // Any other type text, such as before a type has been shown, opens only an
                // information box and writes nothing.
                MessageBox.Show(Res2Str("invalid_type"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void Cmd_Model_Arrange(object sender) {
            ListValueItems list = new ListValueItems();
            // Arrangement codes 0 and 1 are stored in register 357, with the current value taken
            // from recent_data[157].
            list.Add(0, "SINGLE");
            list.Add(1, "DUAL");

            this.SetupControllerListValue(sender, controller.recent_data[157], 357, false, list);
        }

        private void Cmd_Model_CageQuantity(object sender) {
            // Cage quantity on register 358, 1 to 300 pieces.
            SetupControllerValue(sender, "EA", 358, 1, Range2Str("1~300", "EA"), 1, 300);
        }

        //파라미터
        private void Cmd_Param_OutageRecovery(object sender) {
            // Unlike the alarm limits, these calls pass true as the flag before the sentinel. The
            // sentinel is still 0, which lies below the 1-second minimum.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void Cmd_Param_SFDelay(object sender) {
            // SF delay on register 320, with recent_data[120] == 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 320, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        private void Cmd_Param_EFDelay(object sender) {
            // EF delay on register 321, with recent_data[121] == 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 321, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        //RH/Temp 사용
        private void Cmd_SensorUse_TH(object sender) {
            ListValueItems list = new ListValueItems();
            // Codes 0 (unused) and 1 (used) go to register 319, and true is passed as the list
            // helper's flag, unlike the AI/AO selectors.
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[119], 319, true, list);
        }

        //센서, AI 설정
        private void Cmd_Sensor_AI1(object sender) {
            // AI channels 1 to 8 map to registers 273 to 280 and recent_data 73 to 80, the same
            // address-minus-200 pairing.
            SettingAI(sender, 273, 73);
        }

        private void Cmd_Sensor_AI2(object sender) {
            SettingAI(sender, 274, 74);
        }

        private void Cmd_Sensor_AI3(object sender) {
            SettingAI(sender, 275, 75);
        }

        private void Cmd_Sensor_AI4(object sender) {
            SettingAI(sender, 276, 76);
        }

        private void Cmd_Sensor_AI5(object sender) {
            SettingAI(sender, 277, 77);
        }

        private void Cmd_Sensor_AI6(object sender) {
            SettingAI(sender, 278, 78);
        }

        private void Cmd_Sensor_AI7(object sender) {
            SettingAI(sender, 279, 79);
        }

        private void Cmd_Sensor_AI8(object sender) {
            SettingAI(sender, 280, 80);
        }

        private void Cmd_Sensor_CO2InLowerLimit(object sender) {
            // The CO2 input limits go through ParameterSetupControllerValue rather than
            // SetupControllerValue, with the same argument layout and 0 allowed as a value.
            this.ParameterSetupControllerValue(sender, "ppm", 362, 1, Range2Str("0~9999", "ppm"), 0, 9999);
        }

        private void Cmd_Sensor_CO2InUpperLimit(object sender) {
            // CO2 input upper limit on register 363.
            this.ParameterSetupControllerValue(sender, "ppm", 363, 1, Range2Str("0~9999", "ppm"), 0, 9999);
        }

        private void Cmd_Sensor_NH3InLowerLimit(object sender) {
            // NH3 input lower limit on register 364, 0 to 1000 ppm.
            this.ParameterSetupControllerValue(sender, "ppm", 364, 1, Range2Str("0~1000", "ppm"), 0, 1000);
        }

        private void Cmd_Sensor_NH3InUpperLimit(object sender) {
            // NH3 input upper limit on register 365.
            this.ParameterSetupControllerValue(sender, "ppm", 365, 1, Range2Str("0~1000", "ppm"), 0, 1000);
        }

        private void Cmd_Sensor_FilterDP1_Range(object sender) {
            // Both filter DP range choices share register 368. Bit 0x01 with mask 254 selects
            // between the two literal range labels for DP1.
            this.SettingParameterBitValue(sender, 368, 0x01, 254, "-500 ~ 500", "0 ~ 500");
        }

        private void Cmd_Sensor_FilterDP2_Range(object sender) {
            // DP2 uses bit 0x02 with mask 253, so it leaves DP1's bit in register 368 unchanged.
            this.SettingParameterBitValue(sender, 368, 0x02, 253, "-500 ~ 500", "0 ~ 500");
        }

        //DSD
        private void Cmd_DSD_SF(object sender) {
            // SF DSD time on register 249, with 0 as unused, read from recent_data[49].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void Cmd_DSD_EF(object sender) {
            // EF DSD time on register 250, read from recent_data[50].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        //AO 채널 설정
        private void Cmd_AO1(object sender) {
            // AO channels 1 to 8 map to registers 289 to 296 and recent_data 89 to 96.
            SettingAO(sender, 289, 89);
        }

        private void Cmd_AO2(object sender) {
            SettingAO(sender, 290, 90);
        }

        private void Cmd_AO3(object sender) {
            SettingAO(sender, 291, 91);
        }

        private void Cmd_AO4(object sender) {
            SettingAO(sender, 292, 92);
        }

        private void Cmd_AO5(object sender) {
            SettingAO(sender, 293, 93);
        }

        private void Cmd_AO6(object sender) {
            SettingAO(sender, 294, 94);
        }

        private void Cmd_AO7(object sender) {
            SettingAO(sender, 295, 95);
        }

        private void Cmd_AO8(object sender) {
            SettingAO(sender, 296, 96);
        }

        //AO1~8
        private void Cmd_AO1Cal(object sender) {
            // AO offsets for channels 1 to 8 sit on registers 297 to 304, each ±20 percent in
            // whole units.
            this.ParameterSetupControllerValue(sender, "%", 297, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO2Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 298, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO3Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 299, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO4Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 300, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO5Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 301, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO6Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 302, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO7Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 303, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Cmd_AO8Cal(object sender) {
            this.ParameterSetupControllerValue(sender, "%", 304, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        //기록한계값
        private void Cmd_Record_TempUpperLimit(object sender) {
            // Record limits use factor 10 for temperature and humidity and 1 for the rest. Each
            // upper limit register is one above its lower limit (370 over 369).
            this.ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("-50~100", "℃"), -50, 100);
        }

        private void Cmd_Record_TempLowerLimit(object sender) {
            // Temperature lower record limit on register 369.
            this.ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-50~100", "℃"), -50, 100);
        }

        private void Cmd_Record_HumiUpperLimit(object sender) {
            // Humidity upper record limit on register 372, 0 to 100 percent.
            this.ParameterSetupControllerValue(sender, "%", 372, 10, Range2Str("0~100", "%"), 0, 100);
        }

        private void Cmd_Record_HumiLowerLimit(object sender) {
            // Humidity lower record limit on register 371.
            this.ParameterSetupControllerValue(sender, "%", 371, 10, Range2Str("0~100", "%"), 0, 100);
        }

        private void Cmd_Record_CO2UpperLimit(object sender) {
            // CO2 upper record limit on register 374.
            this.ParameterSetupControllerValue(sender, "ppm", 374, 1, Range2Str("0~9999", "ppm"), 0, 9999);
        }

        private void Cmd_Record_CO2LowerLimit(object sender) {
            // CO2 lower record limit on register 373.
            this.ParameterSetupControllerValue(sender, "ppm", 373, 1, Range2Str("0~9999", "ppm"), 0, 9999);
        }

        private void Cmd_Record_NH3UpperLimit(object sender) {
            // NH3 upper record limit on register 376.
            this.ParameterSetupControllerValue(sender, "ppm", 376, 1, Range2Str("0~1000", "ppm"), 0, 1000);
        }

        private void Cmd_Record_NH3LowerLimit(object sender) {
            // NH3 lower record limit on register 375.
            this.ParameterSetupControllerValue(sender, "ppm", 375, 1, Range2Str("0~1000", "ppm"), 0, 1000);
        }

        private void Cmd_Record_CageDPUpperLimit(object sender) {
            // Cage DP upper record limit on register 378, ±50 Pa.
            this.ParameterSetupControllerValue(sender, "㎩", 378, 1, Range2Str("-50~50", "㎩"), -50, 50);
        }

        private void Cmd_Record_CageDPLowerLimit(object sender) {
            // Cage DP lower record limit on register 377.
            this.ParameterSetupControllerValue(sender, "㎩", 377, 1, Range2Str("-50~50", "㎩"), -50, 50);
        }

        //사용시간 사용기한 + 초기화 버튼
        private void Cmd_Filter_HEPALifecycle(object sender) {
            // Filter lifetimes in days on registers 345 to 347. 0 means unused, detected from
            // recent_data 145 to 147.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("days"), 345, 1, Range2Str("1~600", Res2Str("days")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }

        private void Cmd_Filter_PreLifecycle(object sender) {
            // Pre-filter lifetime on register 346.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("days"), 346, 1, Range2Str("1~600", Res2Str("days")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[146] == 0);
        }

        private void Cmd_Filter_CabonLifecycle(object sender) {
            // Carbon filter lifetime on register 347.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("days"), 347, 1, Range2Str("1~600", Res2Str("days")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[147] == 0);
        }

        private void Cmd_Init_HEPAFilterUsingTime(object sender) {
            // Only a Yes answer writes. No or closing the box leaves the usage time unchanged.
            if (MessageBox.Show(Res2Str("do_u_wanna_init_filter_using_time"),
                Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // Writes 0 straight to register 359 through XProtocolManager with no setup dialog.
                // The last argument is the label passed along with the change.
                XProtocolManager.Instance().DirectlyChangeValue(controller, 359, 0, Res2Str("hepa_use_time_init"));
            }
        }

        private void Cmd_Init_PreFilterUsingTime(object sender) {
            if (MessageBox.Show(Res2Str("do_u_wanna_init_filter_using_time"),
                Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // Same confirm-then-reset flow, writing 0 to register 360.
                XProtocolManager.Instance().DirectlyChangeValue(controller, 360, 0, Res2Str("pre_filter_use_time_init"));
            }
        }

        private void Cmd_Init_CabonFilterUsingTime(object sender) {
            if (MessageBox.Show(Res2Str("do_u_wanna_init_filter_using_time"),
                Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // Same confirm-then-reset flow, writing 0 to register 361.
                XProtocolManager.Instance().DirectlyChangeValue(controller, 361, 0, Res2Str("cabon_filter_use_time_init"));
            }
        }
        #endregion [CMD]
    }
}
