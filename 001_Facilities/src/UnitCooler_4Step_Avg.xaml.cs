/*
 * Shows four unit cooler sensor controls behind the base class's number-based interface. Each
 * override takes a zero-based unit number, resolves it through GetTargetControl to one of sensor1
 * to sensor4, and forwards the request to that one control. A number outside 0 to 3 resolves to
 * null, so the setters do nothing and IsUnitEnabled reports false instead of throwing. No state is
 * kept here beyond the four controls themselves.
 */
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_4Step_Avg.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_4Step_Avg : UnitCooler_6Step_Base
    {
        public UnitCooler_4Step_Avg()
        {
            // InitializeComponent loads the XAML markup, which is where the sensor fields returned
            // by GetTargetControl come from, so it has to run before any lookup.
            InitializeComponent();
        }

        public override void Run(int num, bool bRun)
        {
            // Example: num 2 reaches sensor3, while num 4 or -1 reaches null and the run or stop
            // request is dropped without any error.
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.Run(bRun);
            }
        }

        public override void SetUnitName(int num, string name)
        {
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
            // The short-circuit keeps an unknown number from dereferencing null, so such a number
            // reads as a disabled unit rather than an exception.
            return targetControl != null && targetControl.IsUnitEnabled;
        }

        public override void SetControlState(int num, int state)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                // The state is passed on as a raw integer; what each value means is decided by the
                // sensor control, not here.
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
            // The mapping is fixed by position rather than by unit name, so naming a unit with
            // SetUnitName never changes which control a number reaches.
            switch (num)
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
