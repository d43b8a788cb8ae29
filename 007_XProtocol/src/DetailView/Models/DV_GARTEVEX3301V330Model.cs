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

        /// <summary>The LP alarm time (register 213) in minutes, as the LP setting shows it.</summary>
        public string SettingLP { get; set; }

        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short lp = CalAddress.mGetConverterAddrToInt16(data, 213);
            NotUsingLP = lp <= 0;
            SettingLP = string.Format("{0}{1}", lp, Res2Str("minute"));

            base.Update(data);
        }

        public new void Init()
        {
            NotUsingLP = false;
            SettingLP = string.Empty;

            base.Init();
        }
    }
}
