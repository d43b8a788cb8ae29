/*
 * Drives an electricity-meter panel: named gauges and three text fields are updated by string key.
 * The constructor builds the controls, sets the UI name and registers 21 keys with Korean display
 * labels in VarDictionary. After that, a caller picks a key and calls SetLowerRange, SetUpperRange
 * or SetRange to rescale a gauge, and SetValue to push a reading. Every method is a switch on the
 * same key strings, and a key that matches no case is ignored without error. The three
 * accumulated-energy keys are shown as text rather than gauges, so only SetValue handles them.
 */
using System;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// ElectricityMeterV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ElectricityMeterV100 : BaseGauge
    {
        /// <summary>
        /// Builds the panel and registers every key the Set methods understand, pairing each key
        /// with the Korean label kept in VarDictionary.
        /// </summary>
        public ElectricityMeterV100()
        {
            // This must run before any Set method is called, because those methods read and write
            // the named controls (VoltageAVG, accumPower and the rest) that this call creates.
            InitializeComponent();
            // GaugeUIName is assigned the fixed string "ElectricityMeter" before any key is
            // registered.
            GaugeUIName = "ElectricityMeter";
            // Each key here is the exact, case-sensitive string matched by the switch statements
            // below. A key added here without a matching case is listed in VarDictionary but
            // changes nothing on screen when passed to a Set method.
            VarDictionary.Add("VoltageAVG", "평균 전압");
            VarDictionary.Add("CurrentAVG", "평균 전류");
            // R, S and T are the three phase currents; each has its own gauge and is handled
            // independently of CurrentAVG.
            VarDictionary.Add("CurrentR", "R상전류");
            VarDictionary.Add("CurrentS", "S상전류");
            VarDictionary.Add("CurrentT", "T상전류");
            VarDictionary.Add("VoltageA", "A상전압");
            VarDictionary.Add("VoltageB", "B상전압");
            VarDictionary.Add("VoltageC", "C상전압");
            // The line-to-line voltages (AB, BC, CA) are keyed separately from the per-phase
            // voltages A, B and C, and each drives its own gauge.
            VarDictionary.Add("VoltageAB", "AB상전압");
            VarDictionary.Add("VoltageBC", "BC상전압");
            VarDictionary.Add("VoltageCA", "CA상전압");
            VarDictionary.Add("PowerFactor", "역률");
            VarDictionary.Add("TotalElectricPower", "TOTAL 전력");
            VarDictionary.Add("TotalReactivePower", "TOTAL 무효전력");
            VarDictionary.Add("TotalApparentPower", "TOTAL 피상전력");
            // These three accumulated-energy keys name text fields, not gauges. SetLowerRange,
            // SetUpperRange and SetRange have no case for them, so only SetValue changes what they
            // show.
            VarDictionary.Add("accumPower", "유효전력량");
            VarDictionary.Add("reactiveAccumPower", "무효전력량");
            VarDictionary.Add("apparentAccumPower", "피상전력량");
            // The three load-factor keys close the list, for a total of 21 registered keys, 18 of
            // which are gauges with a scale.
            VarDictionary.Add("LoadFactorLA", "la 부하율");
            VarDictionary.Add("LoadFactorLB", "lb 부하율");
            VarDictionary.Add("LoadFactorLC", "lc 부하율");
        }

        /// <summary>
        /// Sets only the minimum of the gauge named by gaugeInternalName and leaves its maximum as
        /// it was. Nothing is checked against the current maximum, so a caller can make the minimum
        /// exceed the maximum. Unknown keys and the three accumulated-energy keys fall through
        /// every case and do nothing.
        /// </summary>
        public override void SetLowerRange(String gaugeInternalName, double value)
        {
            // There is no default branch here, but the effect is the same as in the other methods:
            // an unmatched key leaves all controls untouched.
            switch (gaugeInternalName)
            {
                case "VoltageAVG":
                    VoltageAVG.MinValue = value;
                    break;
                case "CurrentAVG":
                    CurrentAVG.MinValue = value;
                    break;
                case "CurrentR":
                    CurrentR.MinValue = value;
                    break;
                case "CurrentS":
                    CurrentS.MinValue = value;
                    break;
                case "CurrentT":
                    CurrentT.MinValue = value;
                    break;
                case "VoltageA":
                    VoltageA.MinValue = value;
                    break;
                case "VoltageB":
                    VoltageB.MinValue = value;
                    break;
                case "VoltageC":
                    VoltageC.MinValue = value;
                    break;
                case "VoltageAB":
                    VoltageAB.MinValue = value;
                    break;
                case "VoltageBC":
                    VoltageBC.MinValue = value;
                    break;
                case "VoltageCA":
                    VoltageCA.MinValue = value;
                    break;
                // PowerFactor is scaled like any other gauge; its limits are whatever the caller
                // passes in.
                case "PowerFactor":
                    PowerFactor.MinValue = value;
                    break;
                case "TotalElectricPower":
                    TotalElectricPower.MinValue = value;
                    break;
                case "TotalReactivePower":
                    TotalReactivePower.MinValue = value;
                    break;
                case "TotalApparentPower":
                    TotalApparentPower.MinValue = value;
                    break;
                case "LoadFactorLA":
                    LoadFactorLA.MinValue = value;
                    break;
                case "LoadFactorLB":
                    LoadFactorLB.MinValue = value;
                    break;
                case "LoadFactorLC":
                    LoadFactorLC.MinValue = value;
                    break;
            }
        }

        /// <summary>
        /// Mirror of SetLowerRange for the maximum: it writes MaxValue only and keeps MinValue. It
        /// has the same 18 gauge keys and ignores any other key.
        /// </summary>
        public override void SetUpperRange(String gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "VoltageAVG":
                    VoltageAVG.MaxValue = value;
                    break;
                case "CurrentAVG":
                    CurrentAVG.MaxValue = value;
                    break;
                case "CurrentR":
                    CurrentR.MaxValue = value;
                    break;
                case "CurrentS":
                    CurrentS.MaxValue = value;
                    break;
                case "CurrentT":
                    CurrentT.MaxValue = value;
                    break;
                case "VoltageA":
                    VoltageA.MaxValue = value;
                    break;
                case "VoltageB":
                    VoltageB.MaxValue = value;
                    break;
                case "VoltageC":
                    VoltageC.MaxValue = value;
                    break;
                case "VoltageAB":
                    VoltageAB.MaxValue = value;
                    break;
                case "VoltageBC":
                    VoltageBC.MaxValue = value;
                    break;
                case "VoltageCA":
                    VoltageCA.MaxValue = value;
                    break;
                case "PowerFactor":
                    PowerFactor.MaxValue = value;
                    break;
                case "TotalElectricPower":
                    TotalElectricPower.MaxValue = value;
                    break;
                case "TotalReactivePower":
                    TotalReactivePower.MaxValue = value;
                    break;
                case "TotalApparentPower":
                    TotalApparentPower.MaxValue = value;
                    break;
                case "LoadFactorLA":
                    LoadFactorLA.MaxValue = value;
                    break;
                case "LoadFactorLB":
                    LoadFactorLB.MaxValue = value;
                    break;
                case "LoadFactorLC":
                    LoadFactorLC.MaxValue = value;
                    break;
                // Accumulated-energy keys and misspelled keys land here and change nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets both limits of one gauge in a single call, so the caller does not have to order the
        /// two arguments. When the two limits are equal, the scale would have zero width, so the
        /// gauge gets a built-in default scale instead of the passed values. Note that upperRange
        /// comes before lowerRange in the parameter list.
        /// </summary>
        public override void SetRange(String gaugeInternalName, double upperRange, double lowerRange)
        {
            // The arguments are normalised first, so every case below can assume lowerRange <=
            // upperRange. For example, SetRange("VoltageA", 100, 400) sets min 100 and max 400,
            // and SetRange("VoltageA", 400, 100) is swapped to the same 100 and 400.
            if (lowerRange > upperRange)
            {
                var swap = lowerRange;
                lowerRange = upperRange;
                upperRange = swap;
            }

            // Each case below follows one pattern. If the limits differ, they are applied as
            // given. If they are exactly equal (for example 0 and 0, or 220 and 220), the gauge is
            // reset to a fixed default scale starting at 0.
            switch (gaugeInternalName)
            {
                case "VoltageAVG":
                    // This uses an exact floating-point comparison. Limits such as 220 and
                    // 220.0000001 count as different, so that tiny range is applied as given
                    // rather than falling back to the default.
                    if (upperRange != lowerRange)
                    {
                        VoltageAVG.MinValue = lowerRange;
                        VoltageAVG.MaxValue = upperRange;
                    }
                    else
                    {
                        // The average-voltage, average-current and three phase-current gauges fall
                        // back to a 0–600 scale when given equal limits.
                        VoltageAVG.MinValue = 0;
                        VoltageAVG.MaxValue = 600;
                    }
                    break;
                case "CurrentAVG":
                    if (upperRange != lowerRange)
                    {
                        CurrentAVG.MinValue = lowerRange;
                        CurrentAVG.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentAVG.MinValue = 0;
                        CurrentAVG.MaxValue = 600;
                    }
                    break;
                // CurrentR, CurrentS and CurrentT share the 0–600 fallback with the two average
                // gauges above.
                case "CurrentR":
                    if (upperRange != lowerRange)
                    {
                        CurrentR.MinValue = lowerRange;
                        CurrentR.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentR.MinValue = 0;
                        CurrentR.MaxValue = 600;
                    }
                    break;
                case "CurrentS":
                    if (upperRange != lowerRange)
                    {
                        CurrentS.MinValue = lowerRange;
                        CurrentS.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentS.MinValue = 0;
                        CurrentS.MaxValue = 600;
                    }
                    break;
                case "CurrentT":
                    if (upperRange != lowerRange)
                    {
                        CurrentT.MinValue = lowerRange;
                        CurrentT.MaxValue = upperRange;
                    }
                    else
                    {
                        CurrentT.MinValue = 0;
                        CurrentT.MaxValue = 600;
                    }
                    break;
                // From here on, every gauge falls back to 0–500 instead of 0–600 when given equal
                // limits. For example, SetRange("VoltageA", 50, 50) leaves VoltageA at min 0 and
                // max 500.
                case "VoltageA":
                    if (upperRange != lowerRange)
                    {
                        VoltageA.MinValue = lowerRange;
                        VoltageA.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageA.MinValue = 0;
                        VoltageA.MaxValue = 500;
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
                        VoltageB.MaxValue = 500;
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
                        VoltageC.MaxValue = 500;
                    }
                    break;
                case "VoltageAB":
                    if (upperRange != lowerRange)
                    {
                        VoltageAB.MinValue = lowerRange;
                        VoltageAB.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageAB.MinValue = 0;
                        VoltageAB.MaxValue = 500;
                    }
                    break;
                case "VoltageBC":
                    if (upperRange != lowerRange)
                    {
                        VoltageBC.MinValue = lowerRange;
                        VoltageBC.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageBC.MinValue = 0;
                        VoltageBC.MaxValue = 500;
                    }
                    break;
                case "VoltageCA":
                    if (upperRange != lowerRange)
                    {
                        VoltageCA.MinValue = lowerRange;
                        VoltageCA.MaxValue = upperRange;
                    }
                    else
                    {
                        VoltageCA.MinValue = 0;
                        VoltageCA.MaxValue = 500;
                    }
                    break;
                // PowerFactor uses the same 0–500 fallback as the voltage gauges. Non-default
                // limits are taken as passed, with no clamping to any particular interval.
                case "PowerFactor":
                    if (upperRange != lowerRange)
                    {
                        PowerFactor.MinValue = lowerRange;
                        PowerFactor.MaxValue = upperRange;
                    }
                    else
                    {
                        PowerFactor.MinValue = 0;
                        PowerFactor.MaxValue = 500;
                    }
                    break;
                // The three total-power gauges also reset to 0–500 when given equal limits.
                case "TotalElectricPower":
                    if (upperRange != lowerRange)
                    {
                        TotalElectricPower.MinValue = lowerRange;
                        TotalElectricPower.MaxValue = upperRange;
                    }
                    else
                    {
                        TotalElectricPower.MinValue = 0;
                        TotalElectricPower.MaxValue = 500;
                    }
                    break;
                case "TotalReactivePower":
                    if (upperRange != lowerRange)
                    {
                        TotalReactivePower.MinValue = lowerRange;
                        TotalReactivePower.MaxValue = upperRange;
                    }
                    else
                    {
                        TotalReactivePower.MinValue = 0;
                        TotalReactivePower.MaxValue = 500;
                    }
                    break;
                case "TotalApparentPower":
                    if (upperRange != lowerRange)
                    {
                        TotalApparentPower.MinValue = lowerRange;
                        TotalApparentPower.MaxValue = upperRange;
                    }
                    else
                    {
                        TotalApparentPower.MinValue = 0;
                        TotalApparentPower.MaxValue = 500;
                    }
                    break;
                // The load-factor gauges finish the list with the same 0–500 fallback. Any key not
                // listed, including the accumulated-energy keys, reaches the empty default branch
                // and changes nothing.
                case "LoadFactorLA":
                    if (upperRange != lowerRange)
                    {
                        LoadFactorLA.MinValue = lowerRange;
                        LoadFactorLA.MaxValue = upperRange;
                    }
                    else
                    {
                        LoadFactorLA.MinValue = 0;
                        LoadFactorLA.MaxValue = 500;
                    }
                    break;
                case "LoadFactorLB":
                    if (upperRange != lowerRange)
                    {
                        LoadFactorLB.MinValue = lowerRange;
                        LoadFactorLB.MaxValue = upperRange;
                    }
                    else
                    {
                        LoadFactorLB.MinValue = 0;
                        LoadFactorLB.MaxValue = 500;
                    }
                    break;
                case "LoadFactorLC":
                    if (upperRange != lowerRange)
                    {
                        LoadFactorLC.MinValue = lowerRange;
                        LoadFactorLC.MaxValue = upperRange;
                    }
                    else
                    {
                        LoadFactorLC.MinValue = 0;
                        LoadFactorLC.MaxValue = 500;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pushes a reading to the control named by gaugeInternalName. This is the only method that
        /// handles all 21 registered keys. Gauge keys set CurrentValue as given, with no clamping
        /// here to the gauge's MinValue or MaxValue. The three accumulated-energy keys write the
        /// number as text instead.
        /// </summary>
        public override void SetValue(String gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                // Gauge readings are passed through unchanged; how a value outside the current
                // scale is drawn is left to the gauge control itself.
                case "VoltageAVG":
                    VoltageAVG.CurrentValue = value;
                    break;
                case "CurrentAVG":
                    CurrentAVG.CurrentValue = value;
                    break;
                case "CurrentR":
                    CurrentR.CurrentValue = value;
                    break;
                case "CurrentS":
                    CurrentS.CurrentValue = value;
                    break;
                case "CurrentT":
                    CurrentT.CurrentValue = value;
                    break;
                case "VoltageA":
                    VoltageA.CurrentValue = value;
                    break;
                case "VoltageB":
                    VoltageB.CurrentValue = value;
                    break;
                case "VoltageC":
                    VoltageC.CurrentValue = value;
                    break;
                case "VoltageAB":
                    VoltageAB.CurrentValue = value;
                    break;
                case "VoltageBC":
                    VoltageBC.CurrentValue = value;
                    break;
                case "VoltageCA":
                    VoltageCA.CurrentValue = value;
                    break;
                case "PowerFactor":
                    PowerFactor.CurrentValue = value;
                    break;
                case "TotalElectricPower":
                    TotalElectricPower.CurrentValue = value;
                    break;
                case "TotalReactivePower":
                    TotalReactivePower.CurrentValue = value;
                    break;
                case "TotalApparentPower":
                    TotalApparentPower.CurrentValue = value;
                    break;
                // The accumulated values are written with double.ToString(), which uses the
                // current culture and default formatting without rounding. For example, 1234.5 may
                // show as "1234.5" or "1234,5", depending on the culture.
                case "accumPower":
                    accumPower.Text = value.ToString();
                    break;
                // Reactive and apparent accumulated energy use the same text formatting as
                // accumPower.
                case "reactiveAccumPower":
                    reactiveAccumPower.Text = value.ToString();
                    break;
                case "apparentAccumPower":
                    apparentAccumPower.Text = value.ToString();
                    break;
                // The load-factor gauges take readings like every other gauge. Their scale is
                // whatever SetRange or the single-limit setters last assigned.
                case "LoadFactorLA":
                    LoadFactorLA.CurrentValue = value;
                    break;
                case "LoadFactorLB":
                    LoadFactorLB.CurrentValue = value;
                    break;
                case "LoadFactorLC":
                    LoadFactorLC.CurrentValue = value;
                    break;
                // An unmatched key is ignored, so a misspelled key fails silently rather than
                // raising an error.
                default:
                    break;
            }
        }
    }
}
