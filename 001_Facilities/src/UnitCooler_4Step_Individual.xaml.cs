/*
 * Shows four unit cooler sensor controls through the base class's number-based interface. Every
 * override looks up the control for a zero-based unit number with GetTargetControl and hands the
 * call to sensor1, sensor2, sensor3 or sensor4. Numbers outside 0 to 3 give null, so the setters
 * quietly skip the update and IsUnitEnabled returns false. The class holds no state of its own
 * apart from those four controls.
 */
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_4Step_Individual.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_4Step_Individual : UnitCooler_6Step_Base
    {
        public UnitCooler_4Step_Individual()
        {
            // InitializeComponent loads the XAML markup that supplies the sensor fields, so every
            // lookup below depends on it having run in the constructor.
            InitializeComponent();
        }

        public override void Run(int num, bool bRun)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.Run(bRun);
            }
        }

        public override void SetUnitName(int num, string name)
        {
            // Example: SetUnitName(0, name) labels sensor1, whereas num 5 yields null and the name
            // is discarded without notice.
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.SetUnitName(name);
            }
        }

        public override void SetCurrentTemperOfUnit(int num, string value)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.SetCurrentTemper(value);
            }
        }

        public override void SetSettingTemperOfUnit(int num, string value)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.SetSettingTemper(value);
            }
        }

        public override void SetUseYn(int num, bool useYn)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.SetUnitEnable(useYn);
            }
        }

        public override bool IsUnitEnabled(int num)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            // Evaluation stops at the null test, so an unknown number returns false instead of
            // failing on a missing control.
            return targetControl != null && targetControl.IsUnitEnabled;
        }

        public override void SetControlState(int num, int state)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                // The integer state goes through unchanged; its meaning belongs to the sensor
                // control.
                targetControl.SetControlState(state);
            }
        }

        /// <summary>
        /// 번호에 해당하는 센서 컨트롤 반환
        /// </summary>
        /// <param name="num">컨트롤 번호</param>
        /// <returns>해당 번호의 센서 컨트롤 / 없으면 null</returns>
        public override UnitCooler_6Step_Sensor GetTargetControl(int num)
        {
            // The position decides the control: 0 is sensor1 up to 3 for sensor4, and any other
            // value, negative ones included, falls to the default.
            switch(num)
            {
                case 0:
                    return sensor1;
                case 1:
                    return sensor2;
                case 2:
                    return sensor3;
                case 3:
                    return sensor4;
                default:
                    return null;
            }
        }
    }
}
