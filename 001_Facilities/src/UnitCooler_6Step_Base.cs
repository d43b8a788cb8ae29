/*
 * Declares per-unit hooks for a multi-unit cooler animation, each taking a unit number num. Every
 * body does nothing, IsUnitEnabled returns false and GetTargetControl returns null.
 */
namespace Facilities
{
    public class UnitCooler_6Step_Base:BaseAnimation
    {
        public virtual void Run(int num, bool bRun)
        {

        }

        public virtual void SetUnitName(int num, string name)
        {

        }

        public virtual void SetCurrentTemperOfUnit(int num, string value)
        {

        }

        public virtual void SetSettingTemperOfUnit(int num, string value)
        {

        }

        public virtual void SetUseYn(int num, bool useYn)
        {

        }

        /// <summary>
        /// Returns false for every num unless a derived class overrides it, so through this base
        /// every unit reads as disabled.
        /// </summary>
        public virtual bool IsUnitEnabled(int num)
        {
            return false;
        }

        public virtual void SetControlState(int num, int state)
        {

        }

        /// <summary>
        /// Returns null for any num, so a caller must check the result before using it.
        /// </summary>
        public virtual UnitCooler_6Step_Sensor GetTargetControl(int num)
        {
            return null;
        }
    }
}
