using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// The GARTEVEX3301V330 view reads the V325 output flags from the same frame and, in addition,
    /// whether the LP alarm is in use: register 213 holds the LP alarm time in minutes, and the
    /// view's LP setting offers 0 as "unused".
    /// </summary>
    public class DV_GARTEVEX3301V330Model : DV_GARTEVEX3301V325Model
    {
        /// <summary>
        /// True while the LP alarm time (register 213) is 0 or less, i.e. unused; the pump-down
        /// setting then has no "LP" choice.
        /// </summary>
        public bool NotUsingLP { get; set; }

        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            NotUsingLP = CalAddress.mGetConverterAddrToInt16(data, 213) <= 0;

            base.Update(data);
        }

        public new void Init()
        {
            NotUsingLP = false;

            base.Init();
        }
    }
}
