/*
 * Turns a raw register packet into the values the stepless TH V222 detail view binds to. Update
 * copies ten hour/minute pairs into two parallel arrays, which the twenty DefrostRun_Count
 * properties expose by index. It also turns two setting words into display strings through
 * UnusedOrValue. Init zeroes the arrays and clears the output flags and those two strings. Both
 * methods finish by calling OnPropertyChanged with an empty name, so the view is refreshed once
 * per call rather than once per property.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the SC stepless TH V222. Update reads the values the view hands to
    /// its setup dialogs and defrost schedule, at the addresses the view writes: the ten defrost
    /// start times (hours 344 to 353, minutes 354 to 363), the air-blow alarm time (300) and the
    /// air-blow defrost delay (364), both shown as "unused" when 0. No file gives a register for
    /// the digital outputs the animation shows, the DI1 name or the AO control-temperature name,
    /// so those keep their defaults.
    /// </summary>
    public class DV_SCStepless_TH_V222Model : DetailViewModelBase
    {
        /// <summary>
        /// Sizes both arrays and bounds both loops. Minutes are read from the fixed base 354, which
        /// is 344 + 10, so a larger count would make the hour reads run into the minute registers.
        /// </summary>
        private const int DEFROST_COUNT = 10;

        /// <summary>
        /// Allocated once and reused by every Update and Init. Index i holds defrost schedule i +
        /// 1, and the properties below read these arrays directly.
        /// </summary>
        private int[] _defrostHour = new int[DEFROST_COUNT];
        private int[] _defrostMin = new int[DEFROST_COUNT];

        public bool DO_Fan { get; set; }
        public bool DO_SV { get; set; }
        public bool DO_CMain { get; set; }
        public bool DO_CY { get; set; }
        public bool DO_CD { get; set; }
        public bool DO_Defrost { get; set; }
        public bool DO_CF1 { get; set; }
        public bool DO_CF2 { get; set; }
        public bool DO_CF3 { get; set; }
        public bool DO_CF4 { get; set; }

        public string ETC_DI1_Name { get; set; }
        public string AOControlTempName { get; set; }
        public string AlarmSetting_AirblowPump { get; set; }
        public string DefrostDelay_Airblow { get; set; }

        /// <summary>
        /// Schedule numbers start at 1 while array indexes start at 0. For example, Count3Hour is
        /// _defrostHour[2], read from register 346, and its minute comes from register 356.
        /// </summary>
        public int DefrostRun_Count1Hour { get { return _defrostHour[0]; } }
        public int DefrostRun_Count1Min { get { return _defrostMin[0]; } }
        public int DefrostRun_Count2Hour { get { return _defrostHour[1]; } }
        public int DefrostRun_Count2Min { get { return _defrostMin[1]; } }
        public int DefrostRun_Count3Hour { get { return _defrostHour[2]; } }
        public int DefrostRun_Count3Min { get { return _defrostMin[2]; } }
        public int DefrostRun_Count4Hour { get { return _defrostHour[3]; } }
        public int DefrostRun_Count4Min { get { return _defrostMin[3]; } }
        public int DefrostRun_Count5Hour { get { return _defrostHour[4]; } }
        public int DefrostRun_Count5Min { get { return _defrostMin[4]; } }
        public int DefrostRun_Count6Hour { get { return _defrostHour[5]; } }
        public int DefrostRun_Count6Min { get { return _defrostMin[5]; } }
        public int DefrostRun_Count7Hour { get { return _defrostHour[6]; } }
        public int DefrostRun_Count7Min { get { return _defrostMin[6]; } }
        public int DefrostRun_Count8Hour { get { return _defrostHour[7]; } }
        public int DefrostRun_Count8Min { get { return _defrostMin[7]; } }
        public int DefrostRun_Count9Hour { get { return _defrostHour[8]; } }
        public int DefrostRun_Count9Min { get { return _defrostMin[8]; } }
        public int DefrostRun_Count10Hour { get { return _defrostHour[9]; } }
        public int DefrostRun_Count10Min { get { return _defrostMin[9]; } }

        public void Update(byte[] data)
        {
            // A null or empty packet returns before anything is touched, so the previous values
            // stay and no change notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < DEFROST_COUNT; i++)
            {
                // The short is widened to int unchanged, so a negative register value stays
                // negative. The last pass, i = 9, reads registers 353 and 363.
                _defrostHour[i] = CalAddress.mGetConverterAddrToInt16(data, 344 + i);
                _defrostMin[i] = CalAddress.mGetConverterAddrToInt16(data, 354 + i);
            }

            AlarmSetting_AirblowPump = UnusedOrValue(CalAddress.mGetConverterAddrToInt16(data, 300));
            DefrostDelay_Airblow = UnusedOrValue(CalAddress.mGetConverterAddrToInt16(data, 364));

            OnPropertyChanged("");
        }

        /// <summary>
        /// Zero maps to the "unused" resource text and any other value to its plain decimal form.
        /// For example, 0 gives "unused", 15 gives "15" and -5 gives "-5".
        /// </summary>
        private string UnusedOrValue(short value)
        {
            if (value == 0) return Res2Str("unused");
            return string.Format("{0}", value);
        }

        public void Init()
        {
            DO_Fan = false;
            DO_SV = false;
            DO_CMain = false;
            DO_CY = false;
            DO_CD = false;
            DO_Defrost = false;
            DO_CF1 = false;
            DO_CF2 = false;
            DO_CF3 = false;
            DO_CF4 = false;
            AlarmSetting_AirblowPump = string.Empty;
            DefrostDelay_Airblow = string.Empty;
            for (int i = 0; i < DEFROST_COUNT; i++)
            {
                _defrostHour[i] = 0;
                _defrostMin[i] = 0;
            }

            OnPropertyChanged("");
        }
    }
}
