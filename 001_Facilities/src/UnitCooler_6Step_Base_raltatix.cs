/*
 * Holds the same per-unit hook set as UnitCooler_6Step_Base, as a separate class derived from
 * BaseAnimation. Every hook here does nothing or returns a default value.
 */
namespace Facilities
{
    public class UnitCooler_6Step_Base_raltatix:BaseAnimation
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
        /// Returns false for every num unless it is overridden.
        /// </summary>
        public virtual bool IsUnitEnabled(int num)
        {
            return false;
        }

        public virtual void SetControlState(int num, int state)
        {

        }

        /// <summary>
        /// Returns null for any num, so the result needs a null check before use.
        /// </summary>
        public virtual UnitCooler_6Step_Sensor GetTargetControl(int num)
        {
            return null;
        }
    }
}
