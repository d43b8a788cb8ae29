/*
 * Forwards per-unit commands for six cooler units to sensor controls selected by a zero-based
 * index, on top of the _raltatix base class. Each override looks up its control through
 * GetTargetControl and calls the matching method on it. Strings such as temperatures are passed on
 * as given, without parsing. Out-of-range indexes turn the setters into no-ops and make
 * IsUnitEnabled return false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Individual_raltatix.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_Individual_raltatix : UnitCooler_6Step_Base_raltatix
    {
        /// <summary>
        /// Six-unit screen for this site, built on the matching _raltatix base and sensor controls.
        /// </summary>
        public UnitCooler_6Step_Individual_raltatix()
        {
            // Loads the markup before anything else. The per-unit overrides read sensor1 to
            // sensor6 and skip the call while those are null.
            InitializeComponent();
        }

        public override void Run(int num, bool bRun)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                ctr.Run(bRun);
            }
        }

        public override void SetUnitName(int num, string name)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                ctr.SetUnitName(name);
            }
        }
        public override void SetCurrentTemperOfUnit(int num, string value)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                ctr.SetCurrentTemper(value);
            }
        }

        public override void SetSettingTemperOfUnit(int num, string value)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                ctr.SetSettingTemper(value);
            }
        }

        public override void SetUseYn(int num, bool useYn)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                ctr.SetUnitEnable(useYn);
            }
        }

        public override bool IsUnitEnabled(int num)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                return ctr.IsUnitEnabled;
            }

            return false;
        }
        public override void SetControlState(int num, int state)
        {
            var ctr = GetTargetControl(num);
            if (ctr != null)
            {
                // The state integer is forwarded as is, and its meaning is decided by the sensor
                // control.
                ctr.SetControlState(state);
            }
        }

        public override UnitCooler_6Step_Sensor GetTargetControl(int num)
        {
            // Index n maps to sensor n+1, so num 2 returns sensor3. There is no bounds exception,
            // only the null return below.
            switch (num)
            {
                case 0: return sensor1;
                case 1: return sensor2;
                case 2: return sensor3;
                case 3: return sensor4;
                case 4: return sensor5;
                case 5: return sensor6;
            }

            return null;
        }
    }
}
