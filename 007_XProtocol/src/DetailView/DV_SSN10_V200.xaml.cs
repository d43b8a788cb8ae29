/*
 * A detail view that binds a model defined in the XAML resources to a controller. It pushes each
 * block of controller data into the model and wires every setting button to a dialog helper from
 * BaseDetailView, passing the helper that setting's address, unit, scale and limits. The view must
 * be built with a Controller, then InitializeUI must run to attach the commands; after that,
 * UpdateUI can be called repeatedly as data arrives. The handlers read controller.recent_data to
 * seed their dialogs.
 */
using System.Windows;
using System.Windows.Controls;

using Common;


using XProtocol.DetailView.Models;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SSN10_V200.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SSN10_V200 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource keyed "model" in Init, so it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        DV_SSN10_V200Model model;
        /// <summary>
        /// DV_SSN10_V200 생성자
        /// </summary>
        public DV_SSN10_V200()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DV_SSN10_V200 생성자
        /// </summary>
        /// <param name="ctrl"></param>
        public DV_SSN10_V200(Controller ctrl)
        {
            // The controller is stored before Init runs, because Init copies the controller's name
            // into the model.
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        void Init()
        {
            // The "as" cast yields null if the resource has another type, and every later model
            // call depends on this field being set.
            this.model = this.Resources["model"] as DV_SSN10_V200Model;
            if (controller != null)
            {
                this.model.ControllerName = controller.Name;
            }
        }

        /// <summary>
        /// UI를 업데이트합니다.
        /// </summary>
        /// <param name="data">설정된 컨트롤러에서 받은 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Delegates the whole received buffer to the model, which decodes it for the bound
            // controls.
            this.model.Update(data);
        }

        /// <summary>
        /// UI를 초기설정합니다.
        /// </summary>
        public override void InitializeUI()
        {
            // Runs the model's own initialisation before any command is attached through the
            // SetCommand_* calls below.
            this.model.Init();

            // The index picks the slot within each command group. All four sensor-use slots write
            // address 221 and differ only in the bit they toggle.
            this.model.SetCommand_SensorUse(0, Setting_SensorUse1, CanExecutedCommand);
            this.model.SetCommand_SensorUse(1, Setting_SensorUse2, CanExecutedCommand);
            this.model.SetCommand_SensorUse(2, Setting_SensorUse3, CanExecutedCommand);
            this.model.SetCommand_SensorUse(3, Setting_SensorUse4, CanExecutedCommand);

            // Calibration slots 0 to 11 map in order to addresses 222 to 233, so Cal index n goes
            // to address 222 + n.
            this.model.SetCommand_Cal(0, Setting_Temp1Cal, CanExecutedCommand);
            this.model.SetCommand_Cal(1, Setting_Temp2Cal, CanExecutedCommand);
            this.model.SetCommand_Cal(2, Setting_Temp3Cal, CanExecutedCommand);
            this.model.SetCommand_Cal(3, Setting_Temp4Cal, CanExecutedCommand);

            // Slots 4 to 7 are proportional (%) calibrations at addresses 226 to 229.
            this.model.SetCommand_Cal(4, Setting_AO1PropCal, CanExecutedCommand);
            this.model.SetCommand_Cal(5, Setting_AO2PropCal, CanExecutedCommand);
            this.model.SetCommand_Cal(6, Setting_AO3PropCal, CanExecutedCommand);
            this.model.SetCommand_Cal(7, Setting_AO4PropCal, CanExecutedCommand);

            // Slots 8 to 11 are voltage calibrations at addresses 230 to 233.
            this.model.SetCommand_Cal(8, Setting_AO1VoltCal, CanExecutedCommand);
            this.model.SetCommand_Cal(9, Setting_AO2VoltCal, CanExecutedCommand);
            this.model.SetCommand_Cal(10, Setting_AO3VoltCal, CanExecutedCommand);
            this.model.SetCommand_Cal(11, Setting_AO4VoltCal, CanExecutedCommand);

            // Alarm index n maps to address 234 + n, so slot 5 targets 239.
            this.model.SetCommand_Alarm(0, Setting_Alarm_LowTemp, CanExecutedCommand);
            this.model.SetCommand_Alarm(1, Setting_Alarm_HighTemp, CanExecutedCommand);
            this.model.SetCommand_Alarm(2, Setting_Alarm_LowTempMode_LowerLimit, CanExecutedCommand);
            this.model.SetCommand_Alarm(3, Setting_Alarm_LowTempMode_UpperLimit, CanExecutedCommand);
            this.model.SetCommand_Alarm(4, Setting_Alarm_HighTempMode_LowerLimit, CanExecutedCommand);
            this.model.SetCommand_Alarm(5, Setting_Alarm_HighTempMode_UpperLimit, CanExecutedCommand);

            // Register index n maps to address 242 + n.
            this.model.SetCommand_Register(0, Setting_Register_HighTemp10K, CanExecutedCommand);
            this.model.SetCommand_Register(1, Setting_Register_LowTemp10K, CanExecutedCommand);
            this.model.SetCommand_Register(2, Setting_Register_HighTemp5K, CanExecutedCommand);
            this.model.SetCommand_Register(3, Setting_Register_LowTemp5K, CanExecutedCommand);

            // ETC slot 0 is address 240 and slot 1 is address 241. These sit between the alarm and
            // register blocks.
            this.model.SetCommand_ETC(0, Setting_ETC_UpdateInterval, CanExecutedCommand);
            this.model.SetCommand_ETC(1, Setting_ETC_OutputType, CanExecutedCommand);
        }

        /// <summary>
        /// Each sensor-use handler pairs a single bit with its 16-bit complement as the mask. For
        /// example, bit 1 pairs with 0xfffe and bit 8 with 0xfff7, so only that sensor's bit in
        /// address 221 changes between the "ON" and "OFF" labels.
        /// </summary>
        void Setting_SensorUse1(object obj)
        {
            var b = obj as Button;
            /* 클릭 이벤트 처리 */
            SettingBitValue2(b, 221, 1, 0xfffe, "ON", "OFF");
        }
        void Setting_SensorUse2(object obj)
        {
            var b = obj as Button;
            /* 클릭 이벤트 처리 */
            SettingBitValue2(b, 221, 2, 0xfffd, "ON", "OFF");
        }
        void Setting_SensorUse3(object obj)
        {
            var b = obj as Button;
            /* 클릭 이벤트 처리 */
            SettingBitValue2(b, 221, 4, 0xfffb, "ON", "OFF");
        }
        void Setting_SensorUse4(object obj)
        {
            var b = obj as Button;
            /* 클릭 이벤트 처리 */
            SettingBitValue2(b, 221, 8, 0xfff7, "ON", "OFF");
        }

        /// <summary>
        /// The four temperature calibrations share a unit, a scale of 10.0 and limits of -20.0 to
        /// 20.0 ℃, and differ only in address.
        /// </summary>
        void Setting_Temp1Cal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 222, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        void Setting_Temp2Cal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 223, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        void Setting_Temp3Cal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 224, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        void Setting_Temp4Cal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 225, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        void Setting_AO1PropCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "%", 226, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        void Setting_AO2PropCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "%", 227, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        void Setting_AO3PropCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "%", 228, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }
        void Setting_AO4PropCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "%", 229, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// The voltage calibrations use the factor 800.6405 with limits of ±1.249 V. As arithmetic,
        /// 1.249 × 800.6405 comes to about 1000.
        /// </summary>
        void Setting_AO1VoltCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "V", 230, 800.6405, Range2Str("-1.249~1.249", "V"), -1.249, 1.249);
        }
        void Setting_AO2VoltCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "V", 231, 800.6405, Range2Str("-1.249~1.249", "V"), -1.249, 1.249);
        }
        void Setting_AO3VoltCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "V", 232, 800.6405, Range2Str("-1.249~1.249", "V"), -1.249, 1.249);
        }
        void Setting_AO4VoltCal(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "V", 233, 800.6405, Range2Str("-1.249~1.249", "V"), -1.249, 1.249);
        }

        /// <summary>
        /// The alarm handlers read controller.recent_data, so they need a controller to be set. The
        /// data index is the address minus 200, for example 234 → [34].
        /// </summary>
        void Setting_Alarm_LowTemp(object obj)
        {
            Button b = obj as Button;
            // When the current entry equals -451, the flag passed last is true. -451 is also
            // passed as the single matched value, together with the "unused" label.
            SetupControllerValue_SingleMatchedValue(b, "℃", 234, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0, false, -451, Res2Str("unused"), controller.recent_data[34] == -451);
        }
        void Setting_Alarm_HighTemp(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue_SingleMatchedValue(b, "℃", 235, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0, false, -451, Res2Str("unused"), controller.recent_data[35] == -451);
        }
        /// <summary>
        /// The mode limit handlers use plain numeric entry with the alarm range of -45.0 to 150.0 ℃
        /// and no special matched value.
        /// </summary>
        void Setting_Alarm_LowTempMode_LowerLimit(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 236, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0);
        }
        void Setting_Alarm_LowTempMode_UpperLimit(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 237, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0);
        }
        void Setting_Alarm_HighTempMode_LowerLimit(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 238, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0);
        }
        void Setting_Alarm_HighTempMode_UpperLimit(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "℃", 239, 10, Range2Str("-45.0~150.0", "℃"), -45.0, 150.0);
        }

        /// <summary>
        /// Follows the same pattern as the alarm entries, but the matched value is -1.0 and the
        /// current entry is recent_data[40], which is address 240 minus 200.
        /// </summary>
        void Setting_ETC_UpdateInterval(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue_SingleMatchedValue(b, Res2Str("sec"), 240, 10.0, Range2Str("0.1~100.0", Res2Str("sec")), 0.1, 100.0, false, -1.0, Res2Str("unused"), controller.recent_data[40] == -1);
        }

        /// <summary>
        /// Offers a fixed list instead of numeric entry. Only keys 0, 1 and 2 are listed, and only
        /// key 0 uses a localized label.
        /// </summary>
        void Setting_ETC_OutputType(object obj)
        {
            Button b = obj as Button;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("voltage"));
            items.Add(1, "0~5V");
            items.Add(2, "1~5V");
            // recent_data[41] supplies the value currently held at address 241, which the list
            // dialog receives alongside the items.
            SetupControllerListValue(b, controller.recent_data[41], 241, false, items);
        }

        /// <summary>
        /// The four register handlers share the unit ㏀, a scale of 100.0 and limits of 0.01 to 100,
        /// and use addresses 242 to 245 in the same order as their InitializeUI slots.
        /// </summary>
        void Setting_Register_HighTemp10K(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "㏀", 242, 100.0, Range2Str("0.01~100", "㏀"), 0.01, 100.00);
        }
        void Setting_Register_LowTemp10K(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "㏀", 243, 100.0, Range2Str("0.01~100", "㏀"), 0.01, 100.00);
        }
        void Setting_Register_HighTemp5K(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "㏀", 244, 100.0, Range2Str("0.01~100", "㏀"), 0.01, 100.00);
        }
        void Setting_Register_LowTemp5K(object obj)
        {
            Button b = obj as Button;
            SetupControllerValue(b, "㏀", 245, 100.0, Range2Str("0.01~100", "㏀"), 0.01, 100.00);
        }
    }
}
