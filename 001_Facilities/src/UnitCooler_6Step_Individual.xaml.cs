/*
 * Drives a six-unit cooler view by dispatching each per-unit call, keyed by a zero-based unit
 * number, to one of six sensor controls. Run, the name and temperature setters, SetUseYn and
 * SetControlState pass their value through unchanged. IsUnitEnabled reads back from the same
 * control. Every override resolves its target through GetTargetControl first and does nothing when
 * that yields null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Individual.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_Individual : UnitCooler_6Step_Base
    {
        public UnitCooler_6Step_Individual()
        {
            // Must run before any per-unit call, because GetTargetControl hands out the sensor
            // fields and those are only usable once the markup is loaded.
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
            // Null covers both an index outside 0 to 5 and an unassigned sensor field. Either way
            // the unit counts as not enabled.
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
                ctr.SetControlState(state);
            }
        }

        public override UnitCooler_6Step_Sensor GetTargetControl(int num)
        {
            switch (num)
            {
                case 0: return sensor1;
                case 1: return sensor2;
                case 2: return sensor3;
                case 3: return sensor4;
                case 4: return sensor5;
                case 5: return sensor6;
            }

            // Reached for any num other than 0 to 5, for example 6. Callers treat null as a signal
            // to skip the call.
            return null;
        }
    }
}
