/*
 * Shows six unit cooler sensor controls behind the base class's number-based interface. Each
 * override turns a zero-based unit number into one of sensor1 to sensor6 through GetTargetControl
 * and forwards the request to that control alone. A number outside 0 to 5 resolves to null, so
 * updates are silently ignored and IsUnitEnabled reports false. Apart from the six controls, the
 * class keeps no state of its own.
 */
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Avg_raltatix.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_Avg_raltatix : UnitCooler_6Step_Base_raltatix
    {
        public UnitCooler_6Step_Avg_raltatix()
        {
            // InitializeComponent loads the XAML markup that provides the sensor fields, so it
            // must finish before GetTargetControl can return them.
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
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                targetControl.SetUnitName(name);
            }
        }

        public override void SetCurrentTemperOfUnit(int num, string value)
        {
            // Example: SetCurrentTemperOfUnit(5, value) updates sensor6 with the text as given,
            // while num 6 yields null and the reading is dropped.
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
            // The null test comes first, so an unknown number reads as a disabled unit rather than
            // raising an error.
            return targetControl != null && targetControl.IsUnitEnabled;
        }

        public override void SetControlState(int num, int state)
        {
            UnitCooler_6Step_Sensor targetControl = GetTargetControl(num);
            if (targetControl != null)
            {
                // The state stays a raw integer here; the sensor control decides how each value is
                // shown.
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
            // Cases 4 and 5 extend the four-unit mapping to six positions. Supporting another unit
            // needs both a new case here and a matching named control, otherwise its number falls
            // through to null.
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
                case 4:
                    return sensor5;
                case 5:
                    return sensor6;
                default:
                    return null;
            }
        }
    }
}
