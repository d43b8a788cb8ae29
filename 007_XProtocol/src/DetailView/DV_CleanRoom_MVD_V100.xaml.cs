/*
 * Code-behind for a detail view that edits a set of numbered controller values, most of them in
 * groups of eight, through dialogs opened from bound buttons. The constructor that takes a
 * controller pulls the view model out of the XAML resources and gives it the controller's name.
 * InitializeUI resets that model and binds each command slot to one handler here. UpdateUI hands
 * each incoming byte block to the model. Each handler calls a base-class setup helper with a write
 * number, a scale, a range, a unit and sometimes a current value; that current value is read from
 * controller.recent_data at the write number minus 200, so 271 pairs with 71 and 322 with 122.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CleanRoom_MVD_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CleanRoom_MVD_V100 : BaseDetailView
    {
        #region [ Constructor ]

        /// <summary>
        /// The instance declared under the "model" resource key, so the XAML bindings and this code
        /// share one object. Only the controller constructor assigns it, through Init.
        /// </summary>
        private XProtocol.DetailView.Models.DV_CleanRoom_MVD_V100Model model;
        /// <summary>
        /// Loads the visual tree only; Init is not called, so model and controller stay null on
        /// this path.
        /// </summary>
        public DV_CleanRoom_MVD_V100()
        {
            // Only the XAML is loaded here.
            InitializeComponent();
        }

        /// <summary>
        /// Used when a controller is available; this is the only path that runs Init.
        /// </summary>
        public DV_CleanRoom_MVD_V100(Common.Controller ctrl)
        {
            // Loads the XAML, which also creates the resources that Init reads, so this call must
            // come first.
            InitializeComponent();
            // Assigned before Init because Init copies the controller's name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as cast yields null if the resource is missing or is of another type.
            model = this.Resources["model"] as Models.DV_CleanRoom_MVD_V100Model;
            // With a null controller, ControllerName is left as the model already had it.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        #endregion

        #region [ Implement for the abstract methods ]
        public override void UpdateUI(byte[] data)
        {
            // The whole block goes to the model undecoded; this view keeps no copy of it.
            model.Update(data);
            
        }

        public override void InitializeUI()
        {
            // Runs before the command bindings, so every binding is made on the model after its
            // reset.
            model.Init();
            // Run has its own slot; its null-controller guard lives inside Run.
            model.SetCommand_Run(Run, CanExecutedCommand);

            // Slots 0 to 7 hold the eight DP targets (write 255 to 262), and slots 8 to 15 below
            // hold the deviations (263 to 270), so slot i writes 255+i. Every slot uses the same
            // CanExecutedCommand predicate. Reordering these calls changes which button drives
            // which write number.
            model.SetCommand_SetupMVD_DP(0, SetupMVD1_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(1, SetupMVD2_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(2, SetupMVD3_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(3, SetupMVD4_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(4, SetupMVD5_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(5, SetupMVD6_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(6, SetupMVD7_DP, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(7, SetupMVD8_DP, CanExecutedCommand);

            // Deviation slot 8 belongs to DP1: 255 + 8 gives write 263.
            model.SetCommand_SetupMVD_DP(8, SetupMVD1_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(9, SetupMVD2_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(10, SetupMVD3_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(11, SetupMVD4_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(12, SetupMVD5_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(13, SetupMVD6_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(14, SetupMVD7_DPDev, CanExecutedCommand);
            model.SetCommand_SetupMVD_DP(15, SetupMVD8_DPDev, CanExecutedCommand);

            // Alarm slots split the same way: 0 to 7 are the DP alarm levels (271 to 278) and 8 to
            // 15 are the deviation alarms (279 to 286), so slot i writes 271+i.
            model.SetCommand_Alarm(0, Alarm_DP1, CanExecutedCommand);
            model.SetCommand_Alarm(1, Alarm_DP2, CanExecutedCommand);
            model.SetCommand_Alarm(2, Alarm_DP3, CanExecutedCommand);
            model.SetCommand_Alarm(3, Alarm_DP4, CanExecutedCommand);
            model.SetCommand_Alarm(4, Alarm_DP5, CanExecutedCommand);
            model.SetCommand_Alarm(5, Alarm_DP6, CanExecutedCommand);
            model.SetCommand_Alarm(6, Alarm_DP7, CanExecutedCommand);
            model.SetCommand_Alarm(7, Alarm_DP8, CanExecutedCommand);

            // Slot 8 is the DP1 deviation alarm: 271 + 8 gives write 279.
            model.SetCommand_Alarm(8, Alarm_DP1Dev, CanExecutedCommand);
            model.SetCommand_Alarm(9, Alarm_DP2Dev, CanExecutedCommand);
            model.SetCommand_Alarm(10, Alarm_DP3Dev, CanExecutedCommand);
            model.SetCommand_Alarm(11, Alarm_DP4Dev, CanExecutedCommand);
            model.SetCommand_Alarm(12, Alarm_DP5Dev, CanExecutedCommand);
            model.SetCommand_Alarm(13, Alarm_DP6Dev, CanExecutedCommand);
            model.SetCommand_Alarm(14, Alarm_DP7Dev, CanExecutedCommand);
            model.SetCommand_Alarm(15, Alarm_DP8Dev, CanExecutedCommand);

            // Slot 0 edits 288 and slot 1 edits 289. The Param_PressUnit passed in slot 1 is this
            // class's handler method, not the model property of the same name that the DP dialogs
            // use as a unit label.
            model.SetCommand_Parameter(0, Param_OutageRecovery, CanExecutedCommand);
            model.SetCommand_Parameter(1, Param_PressUnit, CanExecutedCommand);

            // Sensor slots come in four blocks of eight: type (290 to 297), calibration (298 to
            // 305), minimum (306 to 313) and maximum (314 to 321). Slot i therefore writes 290+i
            // across all 32 slots.
            model.SetCommand_Sensor(0, Sensor_DP1Type, CanExecutedCommand);
            model.SetCommand_Sensor(1, Sensor_DP2Type, CanExecutedCommand);
            model.SetCommand_Sensor(2, Sensor_DP3Type, CanExecutedCommand);
            model.SetCommand_Sensor(3, Sensor_DP4Type, CanExecutedCommand);
            model.SetCommand_Sensor(4, Sensor_DP5Type, CanExecutedCommand);
            model.SetCommand_Sensor(5, Sensor_DP6Type, CanExecutedCommand);
            model.SetCommand_Sensor(6, Sensor_DP7Type, CanExecutedCommand);
            model.SetCommand_Sensor(7, Sensor_DP8Type, CanExecutedCommand);

            // Calibration block: slot 8 gives 290 + 8 = 298.
            model.SetCommand_Sensor(8, Sensor_DP1Cal, CanExecutedCommand);
            model.SetCommand_Sensor(9, Sensor_DP2Cal, CanExecutedCommand);
            model.SetCommand_Sensor(10, Sensor_DP3Cal, CanExecutedCommand);
            model.SetCommand_Sensor(11, Sensor_DP4Cal, CanExecutedCommand);
            model.SetCommand_Sensor(12, Sensor_DP5Cal, CanExecutedCommand);
            model.SetCommand_Sensor(13, Sensor_DP6Cal, CanExecutedCommand);
            model.SetCommand_Sensor(14, Sensor_DP7Cal, CanExecutedCommand);
            model.SetCommand_Sensor(15, Sensor_DP8Cal, CanExecutedCommand);

            // Minimum block: slot 16 gives 306.
            model.SetCommand_Sensor(16, Sensor_DP1Min, CanExecutedCommand);
            model.SetCommand_Sensor(17, Sensor_DP2Min, CanExecutedCommand);
            model.SetCommand_Sensor(18, Sensor_DP3Min, CanExecutedCommand);
            model.SetCommand_Sensor(19, Sensor_DP4Min, CanExecutedCommand);
            model.SetCommand_Sensor(20, Sensor_DP5Min, CanExecutedCommand);
            model.SetCommand_Sensor(21, Sensor_DP6Min, CanExecutedCommand);
            model.SetCommand_Sensor(22, Sensor_DP7Min, CanExecutedCommand);
            model.SetCommand_Sensor(23, Sensor_DP8Min, CanExecutedCommand);

            // Maximum block: slot 31 gives 321, the last sensor write.
            model.SetCommand_Sensor(24, Sensor_DP1Max, CanExecutedCommand);
            model.SetCommand_Sensor(25, Sensor_DP2Max, CanExecutedCommand);
            model.SetCommand_Sensor(26, Sensor_DP3Max, CanExecutedCommand);
            model.SetCommand_Sensor(27, Sensor_DP4Max, CanExecutedCommand);
            model.SetCommand_Sensor(28, Sensor_DP5Max, CanExecutedCommand);
            model.SetCommand_Sensor(29, Sensor_DP6Max, CanExecutedCommand);
            model.SetCommand_Sensor(30, Sensor_DP7Max, CanExecutedCommand);
            model.SetCommand_Sensor(31, Sensor_DP8Max, CanExecutedCommand);

            // Analog slots 0 to 23 follow 322+i: type (322 to 329), calibration (330 to 337) and
            // Acc (338 to 345).
            model.SetCommand_Analog(0, Analog_AO1Type, CanExecutedCommand);
            model.SetCommand_Analog(1, Analog_AO2Type, CanExecutedCommand);
            model.SetCommand_Analog(2, Analog_AO3Type, CanExecutedCommand);
            model.SetCommand_Analog(3, Analog_AO4Type, CanExecutedCommand);
            model.SetCommand_Analog(4, Analog_AO5Type, CanExecutedCommand);
            model.SetCommand_Analog(5, Analog_AO6Type, CanExecutedCommand);
            model.SetCommand_Analog(6, Analog_AO7Type, CanExecutedCommand);
            model.SetCommand_Analog(7, Analog_AO8Type, CanExecutedCommand);

            // Calibration block: slot 8 gives 330.
            model.SetCommand_Analog(8, Analog_AO1Cal, CanExecutedCommand);
            model.SetCommand_Analog(9, Analog_AO2Cal, CanExecutedCommand);
            model.SetCommand_Analog(10, Analog_AO3Cal, CanExecutedCommand);
            model.SetCommand_Analog(11, Analog_AO4Cal, CanExecutedCommand);
            model.SetCommand_Analog(12, Analog_AO5Cal, CanExecutedCommand);
            model.SetCommand_Analog(13, Analog_AO6Cal, CanExecutedCommand);
            model.SetCommand_Analog(14, Analog_AO7Cal, CanExecutedCommand);
            model.SetCommand_Analog(15, Analog_AO8Cal, CanExecutedCommand);

            // Acc block: slot 23 gives 345, the last write that follows the offset one slot per
            // number.
            model.SetCommand_Analog(16, Analog_AO1Acc, CanExecutedCommand);
            model.SetCommand_Analog(17, Analog_AO2Acc, CanExecutedCommand);
            model.SetCommand_Analog(18, Analog_AO3Acc, CanExecutedCommand);
            model.SetCommand_Analog(19, Analog_AO4Acc, CanExecutedCommand);
            model.SetCommand_Analog(20, Analog_AO5Acc, CanExecutedCommand);
            model.SetCommand_Analog(21, Analog_AO6Acc, CanExecutedCommand);
            model.SetCommand_Analog(22, Analog_AO7Acc, CanExecutedCommand);
            model.SetCommand_Analog(23, Analog_AO8Acc, CanExecutedCommand);

            // Direction slots 24 to 31 all write 346, each with its own bit mask. 322 + 24 is 346,
            // so only slot 24 still matches the offset.
            model.SetCommand_Analog(24, Analog_AO1Direction, CanExecutedCommand);
            model.SetCommand_Analog(25, Analog_AO2Direction, CanExecutedCommand);
            model.SetCommand_Analog(26, Analog_AO3Direction, CanExecutedCommand);
            model.SetCommand_Analog(27, Analog_AO4Direction, CanExecutedCommand);
            model.SetCommand_Analog(28, Analog_AO5Direction, CanExecutedCommand);
            model.SetCommand_Analog(29, Analog_AO6Direction, CanExecutedCommand);
            model.SetCommand_Analog(30, Analog_AO7Direction, CanExecutedCommand);
            model.SetCommand_Analog(31, Analog_AO8Direction, CanExecutedCommand);
        }

        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------

        private void SetupMVD1_DP(object obj)
        {
            // The command parameter is expected to be the clicked Button; as yields null for
            // anything else. The scale 10 goes with one-decimal range text (0.0~90.0), and
            // whole-number ranges elsewhere pass 1. That pairing holds for every scaled call in
            // this class.
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 255, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD2_DP(object obj)
        {
            Button btn = obj as Button;
            // Same as SetupMVD1_DP with the next write number; across SetupMVD1_DP to SetupMVD8_DP
            // only the number changes, from 255 to 262.
            SetupControllerValue(btn, model.Param_PressUnit, 256, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD3_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 257, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD4_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 258, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD5_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 259, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD6_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 260, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD7_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 261, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }

        private void SetupMVD8_DP(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 262, 10, Range2Str("0.0~90.0", model.Param_PressUnit), 0, 90);
        }
        //--------------------------------------------------
        private void SetupMVD1_DPDev(object obj)
        {
            Button btn = obj as Button;
            // Deviation setting: the minimum passed is 0.1, not 0, with 30 as the maximum.
            SetupControllerValue(btn, model.Param_PressUnit, 263, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD2_DPDev(object obj)
        {
            Button btn = obj as Button;
            // Same bounds as SetupMVD1_DPDev; the write numbers run from 263 to 270.
            SetupControllerValue(btn, model.Param_PressUnit, 264, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD3_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 265, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD4_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 266, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD5_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 267, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD6_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 268, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD7_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 269, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void SetupMVD8_DPDev(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue(btn, model.Param_PressUnit, 270, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------

        private void Alarm_DP1(object obj)
        {
            Button btn = obj as Button;
            // The current value is read at index 71, which is write number 271 minus 200. The
            // special value -1 lies below the 0 minimum and is paired with the "unused" label. The
            // last argument is true when the cached value already equals -1, meaning the alarm is
            // currently marked unused.
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 271, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[71] == -1);
        }

        private void Alarm_DP2(object obj)
        {
            Button btn = obj as Button;
            // Same pattern for the second alarm: write 272, read index 72, special value -1.
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 272, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[72] == -1);
        }

        private void Alarm_DP3(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 273, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[73] == -1);
        }

        private void Alarm_DP4(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 274, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[74] == -1);
        }

        private void Alarm_DP5(object obj)
        {
            Button btn = obj as Button;
            // Fifth alarm: write 275 and read index 75.
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 275, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[75] == -1);
        }

        private void Alarm_DP6(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 276, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[76] == -1);
        }

        private void Alarm_DP7(object obj)
        {
            Button btn = obj as Button;
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 277, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[77] == -1);
        }

        private void Alarm_DP8(object obj)
        {
            Button btn = obj as Button;
            // Last of the eight; write 278 and read index 78 keep the minus-200 pairing.
            SetupControllerValue_SingleMatchedValue(btn, model.Param_PressUnit, 278, 10, Range2Str("0~90.0", model.Param_PressUnit), 0, 90, true, -1, Res2Str("unused"), controller.recent_data[78] == -1);
        }
        //--------------------------------------------------
        private void Alarm_DP1Dev(object obj)
        {
            // Deviation alarms have no -1 special value. They go through
            // ParameterSetupControllerValue with the same 0.1 to 30 bounds as the deviation
            // setups, and the Button cast is inlined.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 279, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP2Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 280, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP3Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 281, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP4Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 282, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP5Dev(object obj)
        {
            // Write numbers for the deviation alarms run from 279 to 286, one per handler.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 283, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP6Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 284, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP7Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 285, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        private void Alarm_DP8Dev(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 286, 10, Range2Str("0.1~30.0", model.Param_PressUnit), 0.1, 30);
        }

        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        private void Param_OutageRecovery(object obj)
        {
            Button btn = obj as Button;
            // Takes whole seconds: scale 1, range 1 to 250. Here the special value for "unused" is
            // 0, not -1, and it sits just below the range. The flag reads recent_data[88], which
            // matches write 288.
            SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }

        private void Param_PressUnit(object obj)
        {
            Button btn = obj as Button;
            // A new list is built on each click. The current code comes from recent_data[89], and
            // the chosen code is written to 289.
            XProtocol.SetupWindows.ListValueItems comboSource = new XProtocol.SetupWindows.ListValueItems();
            // Codes 0 and 1 are the stored values for the two units, pascal and millimetres of
            // water.
            comboSource.Add(0, "㎩");
            comboSource.Add(1, "㎜H₂O");
            SetupControllerListValue(btn, controller.recent_data[89], 289, true, comboSource);
        }
        //--------------------------------------------------
        private XProtocol.SetupWindows.ListValueItems GetDPTypeItems()
        {
            // Builds a new list on each call, so no dialog shares another dialog's items. Codes 0,
            // 1 and 2 are the values a sensor type can take. Code 0 reuses the "unused" label that
            // the alarm special values also show.
            XProtocol.SetupWindows.ListValueItems comboSource = new XProtocol.SetupWindows.ListValueItems();
            comboSource.Add(0, Res2Str("unused"));
            comboSource.Add(1, "4~20㎃");
            // Code 2 takes its label from the resources, while code 1 uses fixed text.
            comboSource.Add(2, Res2Str("comm"));
            return comboSource;
        }

        private void Sensor_DP1Type(object obj)
        {
            Button btn = obj as Button;

            // Reads index 90 for write 290; DP2 to DP8 step both numbers by one, up to 97 and 297.
            SetupControllerListValue(btn, controller.recent_data[90], 290, true, GetDPTypeItems());
        }

        private void Sensor_DP2Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[91], 291, true, GetDPTypeItems());
        }

        private void Sensor_DP3Type(object obj)
        {
            Button btn = obj as Button;

            // Third sensor: index 92, write 292.
            SetupControllerListValue(btn, controller.recent_data[92], 292, true, GetDPTypeItems());
        }

        private void Sensor_DP4Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[93], 293, true, GetDPTypeItems());
        }

        private void Sensor_DP5Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[94], 294, true, GetDPTypeItems());
        }

        private void Sensor_DP6Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[95], 295, true, GetDPTypeItems());
        }

        private void Sensor_DP7Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[96], 296, true, GetDPTypeItems());
        }

        private void Sensor_DP8Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[97], 297, true, GetDPTypeItems());
        }
        //--------------------------------------------------
        private void Sensor_DP1Cal(object obj)
        {
            // Calibration offset in the pressure unit, -20.0 to 20.0 at scale 10. No current value
            // is passed, unlike in the list handlers.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 298, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP2Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 299, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP3Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 300, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP4Cal(object obj)
        {
            // Fourth sensor calibration, write 301; the bounds match the other seven.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 301, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP5Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 302, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP6Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 303, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP7Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 304, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }

        private void Sensor_DP8Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 305, 10, Range2Str("-20.0~20.0", model.Param_PressUnit), -20, 20);
        }
        //--------------------------------------------------
        private void Sensor_DP1Min(object obj)
        {
            // Minimum and maximum share the same -99.9 to 99.9 bounds, and neither handler reads
            // the other's value.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 306, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP2Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 307, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP3Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 308, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP4Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 309, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP5Min(object obj)
        {
            // Fifth minimum, write 310.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 310, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP6Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 311, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP7Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 312, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP8Min(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 313, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }
        //--------------------------------------------------
        private void Sensor_DP1Max(object obj)
        {
            // Maximum counterpart: writes 314 to 321, each eight above the matching minimum write
            // (306 to 313).
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 314, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP2Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 315, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP3Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 316, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP4Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 317, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP5Max(object obj)
        {
            // Fifth maximum, write 318, eight above Sensor_DP5Min's 310.
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 318, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP6Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 319, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP7Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 320, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        private void Sensor_DP8Max(object obj)
        {
            ParameterSetupControllerValue(obj as Button, model.Param_PressUnit, 321, 10, Range2Str("-99.9~99.9", model.Param_PressUnit), -99.9, 99.9);
        }

        //--------------------------------------------------
        private XProtocol.SetupWindows.ListValueItems GetAOTypeItems()
        {
            // Code 0 is the unused entry and codes 1 to 8 name MVD1 to MVD8, so a stored code
            // equals the channel number. A new list is built on each call.
            XProtocol.SetupWindows.ListValueItems comboSource = new XProtocol.SetupWindows.ListValueItems();
            comboSource.Add(0, Res2Str("unused"));
            comboSource.Add(1, "MVD1");
            comboSource.Add(2, "MVD2");
            comboSource.Add(3, "MVD3");
            comboSource.Add(4, "MVD4");
            comboSource.Add(5, "MVD5");
            comboSource.Add(6, "MVD6");
            comboSource.Add(7, "MVD7");
            comboSource.Add(8, "MVD8");
            return comboSource;
        }

        private void Analog_AO1Type(object obj)
        {
            Button btn = obj as Button;

            // Current code from index 122, written to 322; AO2 to AO8 follow, up to 129 and 329.
            SetupControllerListValue(btn, controller.recent_data[122], 322, true, GetAOTypeItems());
        }

        private void Analog_AO2Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[123], 323, true, GetAOTypeItems());
        }

        private void Analog_AO3Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[124], 324, true, GetAOTypeItems());
        }

        private void Analog_AO4Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[125], 325, true, GetAOTypeItems());
        }

        private void Analog_AO5Type(object obj)
        {
            Button btn = obj as Button;

            // Fifth output: index 126, write 326.
            SetupControllerListValue(btn, controller.recent_data[126], 326, true, GetAOTypeItems());
        }

        private void Analog_AO6Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[127], 327, true, GetAOTypeItems());
        }

        private void Analog_AO7Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[128], 328, true, GetAOTypeItems());
        }

        private void Analog_AO8Type(object obj)
        {
            Button btn = obj as Button;

            SetupControllerListValue(btn, controller.recent_data[129], 329, true, GetAOTypeItems());
        }

        //--------------------------------------------------
        private void Analog_AO1Cal(object obj)
        {
            // Percent range -20 to 20 at scale 1, which matches its whole-number text, unlike the
            // one-decimal sensor calibration in the pressure unit.
            ParameterSetupControllerValue(obj as Button, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO2Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }
        
        private void Analog_AO3Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO4Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 333, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO5Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 334, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO6Cal(object obj)
        {
            // Sixth output calibration, write 335.
            ParameterSetupControllerValue(obj as Button, "%", 335, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO7Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 336, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void Analog_AO8Cal(object obj)
        {
            ParameterSetupControllerValue(obj as Button, "%", 337, 1, Range2Str("-20~20", "%"), -20, 20);
        }
        //--------------------------------------------------
        private void Analog_AO1Acc(object obj)
        {
            // Acc time in seconds, 0 to 10.0 at scale 10. The same resource label serves as both
            // the unit and the unit inside the range text.
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 338, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO2Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 339, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO3Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 340, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO4Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 341, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO5Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 342, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO6Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 343, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO7Acc(object obj)
        {
            // Seventh output Acc, write 344.
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 344, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }

        private void Analog_AO8Acc(object obj)
        {
            ParameterSetupControllerValue(obj as Button, Res2Str("sec"), 345, 10, Range2Str("0~10.0", Res2Str("sec")), 0, 10);
        }
        //--------------------------------------------------
        private void Analog_AO1Direction(object obj)
        {
            // All eight directions share write 346, and each passes one bit and its 16-bit
            // complement. For AO1 these are 1 and 65534 (0xFFFE), which differ only in bit 0. The
            // two labels name the two states of that bit.
            SettingParameterBitValue(obj as Button, 346, 1, 65534, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO2Direction(object obj)
        {
            // AO2: 2 (0x0002) and 65533 = 65535 - 2 (0xFFFD).
            SettingParameterBitValue(obj as Button, 346, 2, 65533, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO3Direction(object obj)
        {
            SettingParameterBitValue(obj as Button, 346, 4, 65531, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO4Direction(object obj)
        {
            SettingParameterBitValue(obj as Button, 346, 8, 65527, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO5Direction(object obj)
        {
            // AO5: 16 and 65519 = 65535 - 16, which is bit 4.
            SettingParameterBitValue(obj as Button, 346, 16, 65519, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO6Direction(object obj)
        {
            SettingParameterBitValue(obj as Button, 346, 32, 65503, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO7Direction(object obj)
        {
            SettingParameterBitValue(obj as Button, 346, 64, 65471, Res2Str("reverse"), Res2Str("direct"));
        }

        private void Analog_AO8Direction(object obj)
        {
            // AO8: 128 and 65407 = 65535 - 128, the highest of the eight bits; bits 8 to 15 are
            // not set by any handler here.
            SettingParameterBitValue(obj as Button, 346, 128, 65407, Res2Str("reverse"), Res2Str("direct"));
        }

        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        private void Run(object obj)
        {
            // Without a controller, an error box is shown and the method returns before any write.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Writes to 254 using the value cached at index 54, which keeps the minus-200 pairing.
            // The cached value is cast to ushort before the call.
            SetupChangePowerValue(254, (ushort)controller.recent_data[54], 2, 1);
        }

        #endregion
    }
}
