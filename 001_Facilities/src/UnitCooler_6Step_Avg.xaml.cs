/*
 * Routes per-unit commands for a six-unit cooler view to one of six sensor controls. Each override
 * asks GetTargetControl for the control at a zero-based index and forwards the call to it. An
 * index outside 0 to 5 is silently ignored. No state is kept here beyond the sensor fields that
 * InitializeComponent sets up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_6Step_Avg.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_6Step_Avg : UnitCooler_6Step_Base
    {
        public UnitCooler_6Step_Avg()
        {
            // Loads the markup first, since the per-unit overrides depend on the sensor fields it
            // assigns and would find nothing to forward to without it.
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
                // Reports the sensor's own enabled state. An unknown index or a missing control
                // reads as disabled.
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
            // The mapping is zero-based: num 0 gives sensor1 and num 5 gives sensor6, while num 6
            // or -1 falls through to null.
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
