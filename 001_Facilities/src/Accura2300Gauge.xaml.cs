/*
 * Adapts the shared BaseGauge contract to one meter screen. The constructor builds the XAML
 * controls, sets GaugeUIName and registers each variable key the screen can show. The overridden
 * setters then route a key string to the matching named control. Voltage, current and power keys
 * drive controls through MinValue, MaxValue and CurrentValue; the four power-factor keys drive
 * controls that expose Minimum and CenterValue instead, and the kWh key only reaches a text
 * element. Keys are matched exactly and case-sensitively, and any unlisted key falls to the
 * default branch and is ignored without error.
 */
using System.Windows;
using System.Windows.Controls;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for Accura2300Gauge.xaml
    /// </summary>
    public partial class Accura2300Gauge : BaseGauge
    {
        /// <summary>
        /// Runs once per instance. The dictionary it fills is created per instance by a BaseGauge
        /// field initializer, so each new gauge starts from an empty map and building several
        /// gauges causes no key collisions.
        /// </summary>
        public Accura2300Gauge()
        {
            // Must come first, because it creates the named XAML elements (LineVoltageAB, kWA,
            // PowerFactorA, accumPower and the rest) that every setter below dereferences.
            this.InitializeComponent();

            // Stored through BaseGauge's settable GaugeUIName property; the 1P3P variant sets a
            // different string here.
            GaugeUIName = "Accura2300";
            // Each key must match a case label in the setters character for character, or it has
            // no effect; the value is a Korean description paired with the key. Dictionary.Add
            // throws ArgumentException on a repeated key, so registering a key twice here would
            // make construction fail.
            VarDictionary.Add("LineVoltageAB", "AB상 선간전압");       
            VarDictionary.Add("LineVoltageBC", "BC상 선간전압");    
            VarDictionary.Add("LineVoltageCA", "CA상 선간전압");    
            VarDictionary.Add("LineVoltageAverage", "선간 전압 평균");
            VarDictionary.Add("CurrentA", "A상전류");
            VarDictionary.Add("CurrentB", "B상전류");    
            VarDictionary.Add("CurrentC", "C상전류");   
            VarDictionary.Add("CurrentAverage", "평균 전류");
            VarDictionary.Add("kWA", "A상 유효전력");
            VarDictionary.Add("kWB", "B상 유효전력");   
            VarDictionary.Add("kWC", "C상 유효전력");    
            VarDictionary.Add("kWTotal", "유효전력 합");
            VarDictionary.Add("pfA", "A상 역률");
            VarDictionary.Add("pfB", "B상 역률");   
            VarDictionary.Add("pfC", "C상 역률"); 
            VarDictionary.Add("pfTotal", "역률 합");
            // kWh is registered, but only SetValue handles it. SetLowerRange, SetUpperRange and
            // SetRange have no case for this key, so range calls with it do nothing.
            VarDictionary.Add("kWh", "전력량");

        }

        /// <summary>
        /// Changes only the lower bound of one control and leaves its upper bound as it was. Unlike
        /// SetRange, it neither reorders the bounds nor substitutes defaults, so a value above the
        /// current maximum is written as given.
        /// </summary>
        public override void SetLowerRange(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "LineVoltageAB":
                    this.LineVoltageAB.MinValue = value;
                    break;
                case "LineVoltageBC":
                    this.LineVoltageBC.MinValue = value;
                    break;
                case "LineVoltageCA":
                    this.LineVoltageCA.MinValue = value;
                    break;
                case "LineVoltageAverage":
                    this.LineVoltageAverage.MinValue = value;
                    break;
                case "CurrentA":
                    this.CurrentA.MinValue = value;
                    break;
                case "CurrentB":
                    this.CurrentB.MinValue = value;
                    break;
                case "CurrentC":
                    this.CurrentC.MinValue = value;
                    break;
                case "CurrentAverage":
                    this.CurrentAverage.MinValue = value;
                    break;
                case "kWA":
                    this.kWA.MinValue = value;
                    break;
                case "kWB":
                    this.kWB.MinValue = value;
                    break;
                case "kWC":
                    this.kWC.MinValue = value;
                    break;
                case "kWTotal":
                    this.kWTotal.MinValue = value;
                    break;
                // Power-factor controls expose Minimum rather than MinValue, so their lower bound
                // goes there; these four cases are the only ones in this method that use a
                // different property.
                case "pfA":
                    this.PowerFactorA.Minimum = value;
                    break;
                case "pfB":
                    this.PowerFactorB.Minimum = value;
                    break;
                case "pfC":
                    this.PowerFactorC.Minimum = value;
                    break;
                case "pfTotal":
                    this.PowerFactorTotal.Minimum = value;
                    break;
                // Unknown keys, and kWh, end here and change nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Upper-bound counterpart of SetLowerRange. It writes MaxValue for voltage, current and
        /// power controls and does no check against the present lower bound.
        /// </summary>
        public override void SetUpperRange(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "LineVoltageAB":
                    this.LineVoltageAB.MaxValue = value;
                    break;
                case "LineVoltageBC":
                    this.LineVoltageBC.MaxValue = value;
                    break;
                case "LineVoltageCA":
                    this.LineVoltageCA.MaxValue = value;
                    break;
                case "LineVoltageAverage":
                    this.LineVoltageAverage.MaxValue = value;
                    break;
                case "CurrentA":
                    this.CurrentA.MaxValue = value;
                    break;
                case "CurrentB":
                    this.CurrentB.MaxValue = value;
                    break;
                case "CurrentC":
                    this.CurrentC.MaxValue = value;
                    break;
                case "CurrentAverage":
                    this.CurrentAverage.MaxValue = value;
                    break;
                case "kWA":
                    this.kWA.MaxValue = value;
                    break;
                case "kWB":
                    this.kWB.MaxValue = value;
                    break;
                case "kWC":
                    this.kWC.MaxValue = value;
                    break;
                case "kWTotal":
                    this.kWTotal.MaxValue = value;
                    break;
                // For the power-factor controls the upper value is written to CenterValue, not to
                // a maximum. SetRange uses the same mapping, so what callers pass as an upper
                // range becomes this control's CenterValue.
                case "pfA":
                    this.PowerFactorA.CenterValue = value;
                    break;
                case "pfB":
                    this.PowerFactorB.CenterValue = value;
                    break;
                case "pfC":
                    this.PowerFactorC.CenterValue = value;
                    break;
                case "pfTotal":
                    this.PowerFactorTotal.CenterValue = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Takes the upper bound first and the lower bound second. The pair is normalised before
        /// any control is touched, so SetRange("CurrentA", 10, 200) and SetRange("CurrentA", 200,
        /// 10) both give MinValue 10 and MaxValue 200.
        /// </summary>
        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange)
        {
            // The comparison is strict, so equal values are left for the default branches below.
            // If either value is NaN the comparison is false and no swap happens.
            if (lowerRange > upperRange)
            {
                double temp = lowerRange;
                lowerRange = upperRange;
                upperRange = temp;

            }
            switch (gaugeInternalName)
            {
                case "LineVoltageAB":
                    // Equal bounds are treated as no usable span and are replaced by a fixed
                    // default rather than collapsing the scale to one point;
                    // SetRange("LineVoltageAB", 0, 0) yields 0 to 600. A NaN argument makes this
                    // test true, so NaN is written through to the control.
                    if (upperRange != lowerRange)
                    {
                        this.LineVoltageAB.MinValue = lowerRange;
                        this.LineVoltageAB.MaxValue = upperRange;
                    }
                    else
                    {
                        // The line-voltage default of 0 to 600 is repeated literally in all four
                        // voltage cases, so changing it means editing each one.
                        this.LineVoltageAB.MinValue = 0;
                        this.LineVoltageAB.MaxValue = 600;
                    }
                    break;
                case "LineVoltageBC":
                    if (upperRange != lowerRange)
                    {
                        this.LineVoltageBC.MinValue = lowerRange;
                        this.LineVoltageBC.MaxValue = upperRange;
                    }
                    else
                    {
                        this.LineVoltageBC.MinValue = 0;
                        this.LineVoltageBC.MaxValue =600;
                    }
                    break;
                case "LineVoltageCA":
                    if (upperRange != lowerRange)
                    {
                        this.LineVoltageCA.MinValue = lowerRange;
                        this.LineVoltageCA.MaxValue = upperRange;
                    }
                    else
                    {
                        this.LineVoltageCA.MinValue = 0;
                        this.LineVoltageCA.MaxValue = 600;
                    }
                    break;
                case "LineVoltageAverage":
                    if (upperRange != lowerRange)
                    {
                        this.LineVoltageAverage.MinValue = lowerRange;
                        this.LineVoltageAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        this.LineVoltageAverage.MinValue = 0;
                        this.LineVoltageAverage.MaxValue = 600;
                    }
                    break;
                case "CurrentA":
                    if (upperRange != lowerRange)
                    {
                        this.CurrentA.MinValue = lowerRange;
                        this.CurrentA.MaxValue = upperRange;
                    }
                    else
                    {
                        // The current default of 0 to 500 is repeated in all four current cases.
                        this.CurrentA.MinValue = 0;
                        this.CurrentA.MaxValue = 500;
                    }
                    break;
                case "CurrentB":
                    if (upperRange != lowerRange)
                    {
                        this.CurrentB.MinValue = lowerRange;
                        this.CurrentB.MaxValue = upperRange;
                    }
                    else
                    {
                        this.CurrentB.MinValue = 0;
                        this.CurrentB.MaxValue = 500;
                    }
                    break;
                case "CurrentC":
                    if (upperRange != lowerRange)
                    {
                        this.CurrentC.MinValue = lowerRange;
                        this.CurrentC.MaxValue = upperRange;
                    }
                    else
                    {
                        this.CurrentC.MinValue = 0;
                        this.CurrentC.MaxValue = 500;
                    }
                    break;
                case "CurrentAverage":
                    if (upperRange != lowerRange)
                    {
                        this.CurrentAverage.MinValue = lowerRange;
                        this.CurrentAverage.MaxValue = upperRange;
                    }
                    else
                    {
                        this.CurrentAverage.MinValue = 0;
                        this.CurrentAverage.MaxValue = 500;
                    }
                    break;
                case "kWA":
                    if (upperRange != lowerRange)
                    {
                        this.kWA.MinValue = lowerRange;
                        this.kWA.MaxValue = upperRange;
                    }
                    else
                    {
                        // Power cases reuse the 0 to 500 default of the current cases, and kWTotal
                        // gets the same default scale as each phase.
                        this.kWA.MinValue = 0;
                        this.kWA.MaxValue = 500;
                    }
                    break;
                case "kWB":
                    if (upperRange != lowerRange)
                    {
                        this.kWB.MinValue = lowerRange;
                        this.kWB.MaxValue = upperRange;
                    }
                    else
                    {
                        this.kWB.MinValue = 0;
                        this.kWB.MaxValue = 500;
                    }
                    break;
                case "kWC":
                    if (upperRange != lowerRange)
                    {
                        this.kWC.MinValue = lowerRange;
                        this.kWC.MaxValue = upperRange;
                    }
                    else
                    {
                        this.kWC.MinValue = 0;
                        this.kWC.MaxValue = 500;
                    }
                    break;
                case "kWTotal":
                    if (upperRange != lowerRange)
                    {
                        this.kWTotal.MinValue = lowerRange;
                        this.kWTotal.MaxValue = upperRange;
                    }
                    else
                    {
                        this.kWTotal.MinValue = 0;
                        this.kWTotal.MaxValue = 500;
                    }
                    break;
                // As in the single-bound setters, the lower value goes to Minimum and the upper
                // value goes to CenterValue.
                case "pfA":
                    if (upperRange != lowerRange)
                    {
                        this.PowerFactorA.Minimum = lowerRange;
                        this.PowerFactorA.CenterValue = upperRange;
                    }
                    else
                    {
                        // The power-factor default is Minimum 0.5 and CenterValue 1, repeated for
                        // pfB, pfC and pfTotal.
                        this.PowerFactorA.Minimum = 0.5;
                        this.PowerFactorA.CenterValue = 1;
                    }
                    break;
                case "pfB":
                    if (upperRange != lowerRange)
                    {
                        this.PowerFactorB.Minimum = lowerRange;
                        this.PowerFactorB.CenterValue = upperRange;
                    }
                    else
                    {
                        this.PowerFactorB.Minimum = 0.5;
                        this.PowerFactorB.CenterValue = 1;
                    }
                    break;
                case "pfC":
                    if (upperRange != lowerRange)
                    {
                        this.PowerFactorC.Minimum = lowerRange;
                        this.PowerFactorC.CenterValue = upperRange;
                    }
                    else
                    {
                        this.PowerFactorC.Minimum = 0.5;
                        this.PowerFactorC.CenterValue = 1;
                    }
                    break;
                case "pfTotal":
                    if (upperRange != lowerRange)
                    {
                        this.PowerFactorTotal.Minimum = lowerRange;
                        this.PowerFactorTotal.CenterValue = upperRange;
                    }
                    else
                    {
                        this.PowerFactorTotal.Minimum = 0.5;
                        this.PowerFactorTotal.CenterValue = 1;
                    }
                    break;
                // Unknown keys and kWh reach here. The swap above changed only the local parameter
                // copies, so the call leaves nothing altered.
                default:
                    break;
            }
        }

        /// <summary>
        /// Pushes one live reading to the control named by the key. Numeric controls receive it
        /// through CurrentValue, and this method does no clamping against the configured range.
        /// </summary>
        public override void SetValue(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "LineVoltageAB":
                    this.LineVoltageAB.CurrentValue = value;
                    break;
                case "LineVoltageBC":
                    this.LineVoltageBC.CurrentValue = value;
                    break;
                case "LineVoltageCA":
                    this.LineVoltageCA.CurrentValue = value;
                    break;
                case "LineVoltageAverage":
                    this.LineVoltageAverage.CurrentValue = value;
                    break;
                case "CurrentA":
                    this.CurrentA.CurrentValue = value;
                    break;
                case "CurrentB":
                    this.CurrentB.CurrentValue = value;
                    break;
                case "CurrentC":
                    this.CurrentC.CurrentValue = value;
                    break;
                case "CurrentAverage":
                    this.CurrentAverage.CurrentValue = value;
                    break;
                case "kWA":
                    this.kWA.CurrentValue = value;
                    break;
                case "kWB":
                    this.kWB.CurrentValue = value;
                    break;
                case "kWC":
                    this.kWC.CurrentValue = value;
                    break;
                case "kWTotal":
                    this.kWTotal.CurrentValue = value;
                    break;
                case "pfA":
                    this.PowerFactorA.CurrentValue = value;
                    break;
                case "pfB":
                    this.PowerFactorB.CurrentValue = value;
                    break;
                case "pfC":
                    this.PowerFactorC.CurrentValue = value;
                    break;
                case "pfTotal":
                    this.PowerFactorTotal.CurrentValue = value;
                    break;
                // The energy total has no gauge control and is written as text with
                // double.ToString(). That formats with the current culture and default precision,
                // so the decimal separator and digit count follow the machine's locale.
                case "kWh":
                    this.accumPower.Text = value.ToString();
                    break;
                default:
                    break;
            }
        }
    }
}
