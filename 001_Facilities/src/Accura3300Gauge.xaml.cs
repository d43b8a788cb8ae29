/*
 * Drives a WPF gauge panel for an Accura3300 meter, routing readings and range limits to named
 * child gauges by a string key. The constructor builds the XAML elements and fills the inherited
 * VarDictionary, which pairs each internal key with a Korean display label. SetLowerRange,
 * SetUpperRange, SetRange and SetValue each switch on that same key and write MinValue, MaxValue
 * or CurrentValue on the child whose field name matches it. Twenty keys map to gauge elements. kWh
 * has no gauge: SetValue writes it as scaled text into accumPower, and the range methods ignore
 * it. Any key with no matching case, including null, changes nothing and raises no error.
 */
using System.Windows;
using System.Windows.Controls;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Accura3300Gauge.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Accura3300Gauge : BaseGauge
    {
       
        #region Constructor

        /// <summary>
        /// Builds the visual tree first, then registers the 21 readable quantities, so the named
        /// child gauges exist before any setter can reach them.
        /// </summary>
        public Accura3300Gauge()
        {
            // Creates the named XAML elements (VoltageA, kWTotal, accumPower and the rest) that
            // every switch below writes to; until this runs those fields are null.
            InitializeComponent();

            // Stores the meter model string in the inherited GaugeUIName property.
            GaugeUIName = "Accura3300";

            // Each key here must match a case label in the setters character for character,
            // because the switches compare strings exactly and case-sensitively. A key added here
            // without a matching case is listed but never updated. The value is only the label
            // text paired with that key.
            VarDictionary.Add("VoltageA", "A상전압");
            VarDictionary.Add("VoltageB", "B상전압");
            VarDictionary.Add("VoltageC", "C상전압");
            VarDictionary.Add("VoltageAverage", "전압 평균");
            VarDictionary.Add("LineVoltageAB", "AB Line 전압");
            VarDictionary.Add("LineVoltageBC", "BC Line 전압");
            VarDictionary.Add("LineVoltageCA", "CA Line 전압");
            VarDictionary.Add("LineVoltageAverage", "Line 전압 평균");
            // Current keys use a different default span than the voltage keys in SetRange: 0 to
            // 500 rather than 0 to 600.
            VarDictionary.Add("CurrentA", "A상전류");
            VarDictionary.Add("CurrentB", "B상전류");
            VarDictionary.Add("CurrentC", "C상전류");
            VarDictionary.Add("CurrentAverage", "평균 전류");
            VarDictionary.Add("FundamentalCurrentA", "Fundamental A상전류");
            VarDictionary.Add("FundamentalCurrentB", "Fundamental B상전류");
            VarDictionary.Add("FundamentalCurrentC", "Fundamental C상전류");
            VarDictionary.Add("FundamentalCurrentAverage", "Fundamental 평균 전류");
            // The per-phase and total power keys share the 0 to 500 default with the current keys
            // when SetRange falls back.
            VarDictionary.Add("kWA", "A상전력");
            VarDictionary.Add("kWB", "B상전력");
            VarDictionary.Add("kWC", "C상전력");
            VarDictionary.Add("kWTotal", "총 전력");
            // kWh is the one key with no gauge element. It appears only in SetValue, which shows
            // it as text, and SetLowerRange, SetUpperRange and SetRange all skip it.
            VarDictionary.Add("kWh", "전력량");
        }

        #endregion

        #region 용량 지정

        /// <summary>
        /// 게이지 하한치 지정
        /// </summary>
        /// <param name="gaugeInternalName">게이지 내부 값 이름</param>
        /// <param name="value">하한치</param>
        public override void SetLowerRange(string gaugeInternalName, double value)
        {
            // Writes only the lower bound of the matching gauge and leaves its upper bound
            // unchanged. Nothing here compares the new minimum with the existing maximum, unlike
            // SetRange, which orders the pair first. kWh and unknown keys fall through with no
            // effect.
            switch (gaugeInternalName)
            {
                // Every case follows the same pattern: the key string and the field name are
                // identical, so renaming an element in the XAML means changing its case label and
                // its VarDictionary entry together.
                case "VoltageA":
                    VoltageA.MinValue = value;
                    break;

                case "VoltageB":
                    VoltageB.MinValue = value;
                    break;

                case "VoltageC":
                    VoltageC.MinValue = value;
                    break;

                case "VoltageAverage":
                    VoltageAverage.MinValue = value;
                    break;

                case "LineVoltageAB":
                    LineVoltageAB.MinValue = value;
                    break;

                case "LineVoltageBC":
                    LineVoltageBC.MinValue = value;
                    break;

                case "LineVoltageCA":
                    LineVoltageCA.MinValue = value;
                    break;

                case "LineVoltageAverage":
                    LineVoltageAverage.MinValue = value;
                    break;

                case "CurrentA":
                    CurrentA.MinValue = value;
                    break;

                case "CurrentB":
                    CurrentB.MinValue = value;
                    break;

                case "CurrentC":
                    CurrentC.MinValue = value;
                    break;

                case "CurrentAverage":
                    CurrentAverage.MinValue = value;
                    break;

                case "FundamentalCurrentA":
                    FundamentalCurrentA.MinValue = value;
                    break;

                case "FundamentalCurrentB":
                    FundamentalCurrentB.MinValue = value;
                    break;

                case "FundamentalCurrentC":
                    FundamentalCurrentC.MinValue = value;
                    break;

                case "FundamentalCurrentAverage":
                    FundamentalCurrentAverage.MinValue = value;
                    break;

                case "kWA":
                    kWA.MinValue = value;
                    break;

                case "kWB":
                    kWB.MinValue = value;
                    break;

                case "kWC":
                    kWC.MinValue = value;
                    break;

                case "kWTotal":
                    kWTotal.MinValue = value;
                    break;
            }
        }

        /// <summary>
        /// 게이지 상한치 지정
        /// </summary>
        /// <param name="gaugeInternalName">게이지 내부 값 이름</param>
        /// <param name="value">상한치</param>
        public override void SetUpperRange(string gaugeInternalName, double value)
        {
            // Mirror of SetLowerRange for the upper bound. It writes MaxValue as given, with no
            // ordering against the current MinValue and no fallback default. kWh and unknown keys
            // leave every gauge unchanged.
            switch (gaugeInternalName)
            {
                case "VoltageA":
                    VoltageA.MaxValue = value;
                    break;

                case "VoltageB":
                    VoltageB.MaxValue = value;
                    break;

                case "VoltageC":
                    VoltageC.MaxValue = value;
                    break;

                case "VoltageAverage":
                    VoltageAverage.MaxValue = value;
                    break;

                case "LineVoltageAB":
                    LineVoltageAB.MaxValue = value;
                    break;

                case "LineVoltageBC":
                    LineVoltageBC.MaxValue = value;
                    break;

                case "LineVoltageCA":
                    LineVoltageCA.MaxValue = value;
                    break;

                case "LineVoltageAverage":
                    LineVoltageAverage.MaxValue = value;
                    break;

                case "CurrentA":
                    CurrentA.MaxValue = value;
                    break;

                case "CurrentB":
                    CurrentB.MaxValue = value;
                    break;

                case "CurrentC":
                    CurrentC.MaxValue = value;
                    break;

                case "CurrentAverage":
                    CurrentAverage.MaxValue = value;
                    break;

                case "FundamentalCurrentA":
                    FundamentalCurrentA.MaxValue = value;
                    break;

                case "FundamentalCurrentB":
                    FundamentalCurrentB.MaxValue = value;
                    break;

                case "FundamentalCurrentC":
                    FundamentalCurrentC.MaxValue = value;
                    break;

                case "FundamentalCurrentAverage":
                    FundamentalCurrentAverage.MaxValue = value;
                    break;

                case "kWA":
                    kWA.MaxValue = value;
                    break;

                case "kWB":
                    kWB.MaxValue = value;
                    break;

                case "kWC":
                    kWC.MaxValue = value;
                    break;

                // kWTotal is the last case; there is no kWh branch, so an upper bound sent for the
                // energy reading is dropped silently.
                case "kWTotal":
                    kWTotal.MaxValue = value;
                    break;
            }
        }

        /// <summary>
        /// 게이지 상한, 하한치 지정
        /// </summary>
        /// <param name="gaugeInternalName">게이지 내부 값 이름</param>
        /// <param name="upperRange">상한치</param>
        /// <param name="lowerRange">하한치</param>
        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange)
        {
            // Puts the pair in ascending order, so callers may pass the bounds either way round.
            // For example, SetRange("CurrentA", 100, 400) arrives with upper 100 and lower 400;
            // after the swap, lower is 100 and upper is 400, and CurrentA spans 100 to 400.
            if (lowerRange > upperRange)
            {
                var tmp = lowerRange;
                lowerRange = upperRange;
                upperRange = tmp;
            }
            
            // Each branch sets both bounds together. If the two values differ, they are applied as
            // given. If they are equal, such as 0 and 0, the gauge falls back to a fixed default
            // span, because a zero-width range leaves nothing to show. kWh and unknown keys match
            // no case, and the swap above then has no effect.
            switch (gaugeInternalName)
            {
                case "VoltageA":
                    // This equality test runs after the swap, so it is the same for either
                    // argument order. SetRange("VoltageA", 230, 230) fails the test and takes the
                    // else branch.
                    if (upperRange != lowerRange)
                    {
                        VoltageA.MinValue = lowerRange;
                        VoltageA.MaxValue = upperRange;
                    }
                    else
                    {
                        // Fallback for the phase-voltage gauges: SetRange("VoltageA", 0, 0) gives
                        // VoltageA a range of 0 to 600.
                        VoltageA.MinValue = 0;
                        VoltageA.MaxValue = 600;
                    }

                    break;

                case "VoltageB":
                    if (upperRange != lowerRange)
                    {
                        VoltageB.MinValue = lowerRange;
                        VoltageB.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageB.MinValue = 0;
                        VoltageB.MaxValue = 600;
                    }
                    break;

                case "VoltageC":
                    if (upperRange != lowerRange)
                    {
                        VoltageC.MinValue = lowerRange;
                        VoltageC.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageC.MinValue = 0;
                        VoltageC.MaxValue = 600;
                    }
                    break;

                case "VoltageAverage":
                    if (upperRange != lowerRange)
                    {
                        VoltageAverage.MinValue = lowerRange;
                        VoltageAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageAverage.MinValue = 0;
                        VoltageAverage.MaxValue = 600;
                    }
                    break;

                // Line-voltage gauges use the same 0 to 600 fallback as the phase-voltage gauges.
                case "LineVoltageAB":
                    if (upperRange != lowerRange)
                    {
                        LineVoltageAB.MinValue = lowerRange;
                        LineVoltageAB.MaxValue = upperRange;
                    }
                    else
                    {
                        LineVoltageAB.MinValue = 0;
                        LineVoltageAB.MaxValue = 600;
                    }
                    break;

                case "LineVoltageBC":
                    if (upperRange != lowerRange)
                    {
                        LineVoltageBC.MinValue = lowerRange;
                        LineVoltageBC.MaxValue = upperRange;
                    }
                    else
                    {
                        LineVoltageBC.MinValue = 0;
                        LineVoltageBC.MaxValue = 600;
                    }
                    break;

                case "LineVoltageCA":
                    if (upperRange != lowerRange)
                    {
                        LineVoltageCA.MinValue = lowerRange;
                        LineVoltageCA.MaxValue = upperRange;
                    }
                    else
                    {
                        LineVoltageCA.MinValue = 0;
                        LineVoltageCA.MaxValue = 600;
                    }
                    break;

                // The line-voltage average shares the 600 ceiling with the other voltage keys.
                case "LineVoltageAverage":
                    if (upperRange != lowerRange)
                    {
                        LineVoltageAverage.MinValue = lowerRange;
                        LineVoltageAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        LineVoltageAverage.MinValue = 0;
                        LineVoltageAverage.MaxValue = 600;
                    }
                    break;

                case "CurrentA":
                    if (upperRange != lowerRange)
                    {
                        CurrentA.MinValue = lowerRange;
                        CurrentA.MaxValue = upperRange;
                    }
                    else
                    {
                        // Current gauges fall back to 0 to 500, not 600. SetRange("CurrentA", 50,
                        // 50) therefore gives CurrentA a range of 0 to 500.
                        CurrentA.MinValue = 0;
                        CurrentA.MaxValue = 500;
                    }
                    break;

                case "CurrentB":
                    if (upperRange != lowerRange)
                    {
                        CurrentB.MinValue = lowerRange;
                        CurrentB.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentB.MinValue = 0;
                        CurrentB.MaxValue = 500;
                    }
                    break;

                case "CurrentC":
                    if (upperRange != lowerRange)
                    {
                        CurrentC.MinValue = lowerRange;
                        CurrentC.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentC.MinValue = 0;
                        CurrentC.MaxValue = 500;
                    }
                    break;

                case "CurrentAverage":
                    if (upperRange != lowerRange)
                    {
                        CurrentAverage.MinValue = lowerRange;
                        CurrentAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentAverage.MinValue = 0;
                        CurrentAverage.MaxValue = 500;
                    }
                    break;

                // The fundamental-current gauges use the same 0 to 500 fallback as the plain
                // current gauges.
                case "FundamentalCurrentA":
                    if (upperRange != lowerRange)
                    {
                        FundamentalCurrentA.MinValue = lowerRange;
                        FundamentalCurrentA.MaxValue = upperRange;
                    }
                    else
                    {
                        FundamentalCurrentA.MinValue = 0;
                        FundamentalCurrentA.MaxValue = 500;
                    }
                    break;

                case "FundamentalCurrentB":
                    if (upperRange != lowerRange)
                    {
                        FundamentalCurrentB.MinValue = lowerRange;
                        FundamentalCurrentB.MaxValue = upperRange;
                    }
                    else
                    {
                        FundamentalCurrentB.MinValue = 0;
                        FundamentalCurrentB.MaxValue = 500;
                    }
                    break;

                case "FundamentalCurrentC":
                    if (upperRange != lowerRange)
                    {
                        FundamentalCurrentC.MinValue = lowerRange;
                        FundamentalCurrentC.MaxValue = upperRange;
                    }
                    else
                    {
                        FundamentalCurrentC.MinValue = 0;
                        FundamentalCurrentC.MaxValue = 500;
                    }
                    break;

                case "FundamentalCurrentAverage":
                    if (upperRange != lowerRange)
                    {
                        FundamentalCurrentAverage.MinValue = lowerRange;
                        FundamentalCurrentAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        FundamentalCurrentAverage.MinValue = 0;
                        FundamentalCurrentAverage.MaxValue = 500;
                    }
                    break;

                // The power gauges also fall back to 0 to 500, so the kW gauges and the current
                // gauges get identical defaults when both bounds match.
                case "kWA":
                    if (upperRange != lowerRange)
                    {
                        kWA.MinValue = lowerRange;
                        kWA.MaxValue = upperRange;
                    }
                    else
                    {
                        kWA.MinValue = 0;
                        kWA.MaxValue = 500;
                    }
                    break;

                case "kWB":
                    if (upperRange != lowerRange)
                    {
                        kWB.MinValue = lowerRange;
                        kWB.MaxValue = upperRange;
                    }
                    else
                    {
                        kWB.MinValue = 0;
                        kWB.MaxValue = 500;
                    }
                    break;

                case "kWC":
                    if (upperRange != lowerRange)
                    {
                        kWC.MinValue = lowerRange;
                        kWC.MaxValue = upperRange;
                    }
                    else
                    {
                        kWC.MinValue = 0;
                        kWC.MaxValue = 500;
                    }
                    break;

                // The total-power fallback is the same 500 as each single phase, even though it is
                // a separate gauge.
                case "kWTotal":
                    if (upperRange != lowerRange)
                    {
                        kWTotal.MinValue = lowerRange;
                        kWTotal.MaxValue = upperRange;
                    }
                    else
                    {
                        kWTotal.MinValue = 0;
                        kWTotal.MaxValue = 500;
                    }
                    break;
            }
        }
        #endregion

        #region 값 지정

        /// <summary>
        /// 게이지 값 변경
        /// </summary>
        /// <param name="gaugeInternalName">게이지 내부 값 이름</param>
        /// <param name="value">값</param>
        public override void SetValue(string gaugeInternalName, double value)
        {
            // Pushes one reading into the gauge chosen by key. It does not clamp the value to the
            // gauge's MinValue or MaxValue, so out-of-range readings pass through to the child
            // element unchanged. Unknown keys are ignored.
            switch (gaugeInternalName)
            {
                case "VoltageA":
                    VoltageA.CurrentValue = value;
                    break;

                case "VoltageB":
                    VoltageB.CurrentValue = value;
                    break;

                case "VoltageC":
                    VoltageC.CurrentValue = value;
                    break;

                case "VoltageAverage":
                    VoltageAverage.CurrentValue = value;
                    break;

                case "LineVoltageAB":
                    LineVoltageAB.CurrentValue = value;
                    break;

                case "LineVoltageBC":
                    LineVoltageBC.CurrentValue = value;
                    break;

                case "LineVoltageCA":
                    LineVoltageCA.CurrentValue = value;
                    break;

                case "LineVoltageAverage":
                    LineVoltageAverage.CurrentValue = value;
                    break;

                case "CurrentA":
                    CurrentA.CurrentValue = value;
                    break;

                case "CurrentB":
                    CurrentB.CurrentValue = value;
                    break;

                case "CurrentC":
                    CurrentC.CurrentValue = value;
                    break;

                case "CurrentAverage":
                    CurrentAverage.CurrentValue = value;
                    break;

                case "FundamentalCurrentA":
                    FundamentalCurrentA.CurrentValue = value;
                    break;

                case "FundamentalCurrentB":
                    FundamentalCurrentB.CurrentValue = value;
                    break;

                case "FundamentalCurrentC":
                    FundamentalCurrentC.CurrentValue = value;
                    break;

                case "FundamentalCurrentAverage":
                    FundamentalCurrentAverage.CurrentValue = value;
                    break;

                case "kWA":
                    kWA.CurrentValue = value;
                    break;

                case "kWB":
                    kWB.CurrentValue = value;
                    break;

                case "kWC":
                    kWC.CurrentValue = value;
                    break;

                case "kWTotal":
                    kWTotal.CurrentValue = value;
                    break;

                // The energy reading has no gauge element, so it is shown as text in the
                // accumPower element instead of being set through CurrentValue.
                case "kWh":
                    // Multiplies the raw value by 0.1 and formats it with one decimal. For
                    // example, 12345 becomes "1234.5". The interpolated string uses the current
                    // culture, so the decimal separator follows the thread's locale.
                    accumPower.Text = $"{value * 0.1:F1}";
                    break;
            }
        }

        #endregion
    }
}
