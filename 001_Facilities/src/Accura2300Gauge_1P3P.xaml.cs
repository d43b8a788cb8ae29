/*
 * Adapts BaseGauge to a layout with line voltages plus three numbered units, each unit carrying
 * current, power, energy and power factor. The constructor creates the XAML elements, sets
 * GaugeUIName and registers sixteen keys, and the overridden setters route each key string to one
 * named control. Current and power controls use MinValue, MaxValue and CurrentValue, the three PF
 * controls use Minimum and CenterValue, and the per-unit kWh keys reach text elements only through
 * SetValue. Keys are matched exactly; anything unlisted is ignored without error, and no setter
 * can work before InitializeComponent has created the controls.
 */
using System.Windows;
using System.Windows.Controls;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for Accura2300Gauge_1P3P.xaml
    /// </summary>
    public partial class Accura2300Gauge_1P3P : BaseGauge
    {
        /// <summary>
        /// Each instance gets its own dictionary from BaseGauge, so these Adds start from an empty
        /// map. The keys must equal the case labels below exactly, for example "Unit0_kW" and not
        /// "Unit0_KW".
        /// </summary>
        public Accura2300Gauge_1P3P()
        {
            // Runs before the Adds and before any setter can be called, because the LineVoltage*
            // and Unit*_ fields are the named elements it creates.
            this.InitializeComponent();

            // Differs from the "Accura2300" name set by the three-phase gauge, so code holding a
            // BaseGauge can tell the two layouts apart by this string.
            GaugeUIName = "Accura2300_1P3P";
            // These four line-voltage keys are identical to the three-phase gauge's, so a caller
            // sending voltages by key can treat both gauges alike.
            VarDictionary.Add("LineVoltageAB", "AB상 선간전압");       
            VarDictionary.Add("LineVoltageBC", "BC상 선간전압");    
            VarDictionary.Add("LineVoltageCA", "CA상 선간전압");    
            VarDictionary.Add("LineVoltageAverage", "선간 전압 평균");
            // Keys come in groups of four per unit: current, kW, kWh, PF. Adding a unit would need
            // four Adds here plus matching cases in every setter.
            VarDictionary.Add("Unit0_Current", "Unit0 전류");
            VarDictionary.Add("Unit0_kW", "Unit0 전력");    
            // The kWh keys are registered, but only SetValue handles them; the three range setters
            // have no case for them.
            VarDictionary.Add("Unit0_kWh", "Unit0 전력량");   
            VarDictionary.Add("Unit0_PF", "Unit0 역률");
            VarDictionary.Add("Unit1_Current", "Unit1 전류");
            VarDictionary.Add("Unit1_kW", "Unit1 전력");   
            VarDictionary.Add("Unit1_kWh", "Unit1 전력량");    
            VarDictionary.Add("Unit1_PF", "Unit1 역률");
            VarDictionary.Add("Unit2_Current", "Unit2 전류");
            VarDictionary.Add("Unit2_kW", "Unit2 전력");   
            VarDictionary.Add("Unit2_kWh", "Unit2 전력량"); 
            VarDictionary.Add("Unit2_PF", "Unit2 역률");
        }

        /// <summary>
        /// Sets only the lower bound. It does not reorder against the existing maximum and does not
        /// substitute defaults, unlike SetRange.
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
                case "Unit0_Current":
                    this.Unit0_Current.MinValue = value;
                    break;
                case "Unit0_kW":
                    this.Unit0_kW.MinValue = value;
                    break;
                // PF controls expose Minimum rather than MinValue, so their lower bound is written
                // there.
                case "Unit0_PF":
                    this.Unit0_PF.Minimum = value;
                    break;
                case "Unit1_Current":
                    this.Unit1_Current.MinValue = value;
                    break;
                case "Unit1_kW":
                    this.Unit1_kW.MinValue = value;
                    break;
                case "Unit1_PF":
                    this.Unit1_PF.Minimum = value;
                    break;
                case "Unit2_Current":
                    this.Unit2_Current.MinValue = value;
                    break;
                case "Unit2_kW":
                    this.Unit2_kW.MinValue = value;
                    break;
                case "Unit2_PF":
                    this.Unit2_PF.Minimum = value;
                    break;
                // Unknown keys and the Unit*_kWh keys end here and change nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Upper-bound counterpart of SetLowerRange. It does no check against the current lower
        /// bound.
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
                case "Unit0_Current":
                    this.Unit0_Current.MaxValue = value;
                    break;
                case "Unit0_kW":
                    this.Unit0_kW.MaxValue = value;
                    break;
                // For PF controls the upper value becomes CenterValue; SetRange follows the same
                // mapping.
                case "Unit0_PF":
                    this.Unit0_PF.CenterValue = value;
                    break;
                case "Unit1_Current":
                    this.Unit1_Current.MaxValue = value;
                    break;
                case "Unit1_kW":
                    this.Unit1_kW.MaxValue = value;
                    break;
                case "Unit1_PF":
                    this.Unit1_PF.CenterValue = value;
                    break;
                case "Unit2_Current":
                    this.Unit2_Current.MaxValue = value;
                    break;
                case "Unit2_kW":
                    this.Unit2_kW.MaxValue = value;
                    break;
                case "Unit2_PF":
                    this.Unit2_PF.CenterValue = value;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Takes the upper bound before the lower bound. Reversed input is swapped first, so
        /// SetRange("Unit1_kW", 5, 120) ends with MinValue 5 and MaxValue 120, the same as
        /// SetRange("Unit1_kW", 120, 5).
        /// </summary>
        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange)
        {
            // Used only for the swap; its initial 0 is overwritten before it is read.
            double temp = 0;
            // The comparison is strictly greater-than, so equal bounds pass through unchanged to
            // the default branches below.
            if (lowerRange > upperRange)
            {
                temp = lowerRange;
                lowerRange = upperRange;
                upperRange = temp;

            }
            switch (gaugeInternalName)
            {
                case "LineVoltageAB":
                    // Equal bounds mean no usable span and are replaced by a fixed default, so
                    // SetRange("LineVoltageAB", 230, 230) gives 0 to 600 rather than a zero-width
                    // scale.
                    if (upperRange != lowerRange)
                    {
                        this.LineVoltageAB.MinValue = lowerRange;
                        this.LineVoltageAB.MaxValue = upperRange;
                    }
                    else
                    {
                        // The voltage default of 0 to 600 is repeated literally in all four
                        // voltage cases.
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
                        this.LineVoltageBC.MaxValue = 600;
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
                case "Unit0_Current":
                    if (upperRange != lowerRange)
                    {
                        this.Unit0_Current.MinValue = lowerRange;
                        this.Unit0_Current.MaxValue = upperRange;
                    }
                    else
                    {
                        // The unit current default of 0 to 500 is repeated with the same literals
                        // for Unit1 and Unit2.
                        this.Unit0_Current.MinValue = 0;
                        this.Unit0_Current.MaxValue = 500;
                    }
                    break;
                case "Unit0_kW":
                    if (upperRange != lowerRange)
                    {
                        this.Unit0_kW.MinValue = lowerRange;
                        this.Unit0_kW.MaxValue = upperRange;
                    }
                    else
                    {
                        // kW shares the 0 to 500 default with current.
                        this.Unit0_kW.MinValue = 0;
                        this.Unit0_kW.MaxValue = 500;
                    }
                    break;
                case "Unit0_PF":
                    if (upperRange != lowerRange)
                    {
                        this.Unit0_PF.Minimum = lowerRange;
                        this.Unit0_PF.CenterValue = upperRange;
                    }
                    else
                    {
                        // The PF default is Minimum 0.5 and CenterValue 1, repeated for Unit1_PF
                        // and Unit2_PF.
                        this.Unit0_PF.Minimum = 0.5;
                        this.Unit0_PF.CenterValue = 1;
                    }
                    break;
                case "Unit1_Current":
                    if (upperRange != lowerRange)
                    {
                        this.Unit1_Current.MinValue = lowerRange;
                        this.Unit1_Current.MaxValue = upperRange;
                    }
                    else
                    {
                        this.Unit1_Current.MinValue = 0;
                        this.Unit1_Current.MaxValue = 500;
                    }
                    break;
                case "Unit1_kW":
                    if (upperRange != lowerRange)
                    {
                        this.Unit1_kW.MinValue = lowerRange;
                        this.Unit1_kW.MaxValue = upperRange;
                    }
                    else
                    {
                        this.Unit1_kW.MinValue = 0;
                        this.Unit1_kW.MaxValue = 500;
                    }
                    break;
                case "Unit1_PF":
                    if (upperRange != lowerRange)
                    {
                        this.Unit1_PF.Minimum = lowerRange;
                        this.Unit1_PF.CenterValue = upperRange;
                    }
                    else
                    {
                        this.Unit1_PF.Minimum = 0.5;
                        this.Unit1_PF.CenterValue = 1;
                    }
                    break;
                case "Unit2_Current":
                    if (upperRange != lowerRange)
                    {
                        this.Unit2_Current.MinValue = lowerRange;
                        this.Unit2_Current.MaxValue = upperRange;
                    }
                    else
                    {
                        this.Unit2_Current.MinValue = 0;
                        this.Unit2_Current.MaxValue = 500;
                    }
                    break;
                case "Unit2_kW":
                    if (upperRange != lowerRange)
                    {
                        this.Unit2_kW.MinValue = lowerRange;
                        this.Unit2_kW.MaxValue = upperRange;
                    }
                    else
                    {
                        this.Unit2_kW.MinValue = 0;
                        this.Unit2_kW.MaxValue = 500;
                    }
                    break;
                case "Unit2_PF":
                    if (upperRange != lowerRange)
                    {
                        this.Unit2_PF.Minimum = lowerRange;
                        this.Unit2_PF.CenterValue = upperRange;
                    }
                    else
                    {
                        this.Unit2_PF.Minimum = 0.5;
                        this.Unit2_PF.CenterValue = 1;
                    }
                    break;
                // Unknown keys and the kWh keys fall here. The swapped arguments are local copies,
                // so the call leaves nothing changed.
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards a live reading to the control for the key. Numeric controls receive it through
        /// CurrentValue, with no clamping here against the configured range.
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
                case "Unit0_Current":
                    this.Unit0_Current.CurrentValue = value;
                    break;
                case "Unit0_kW":
                    this.Unit0_kW.CurrentValue = value;
                    break;
                // Each unit's energy value goes to a text element via double.ToString(), so it is
                // shown with current-culture formatting and no fixed number of decimals.
                case "Unit0_kWh":
                    this.Unit0_kWh.Text = value.ToString();
                    break;
                case "Unit0_PF":
                    this.Unit0_PF.CurrentValue = value;
                    break;
                case "Unit1_Current":
                    this.Unit1_Current.CurrentValue = value;
                    break;
                case "Unit1_kW":
                    this.Unit1_kW.CurrentValue = value;
                    break;
                case "Unit1_kWh":
                    this.Unit1_kWh.Text = value.ToString();
                    break;
                case "Unit1_PF":
                    this.Unit1_PF.CurrentValue = value;
                    break;
                case "Unit2_Current":
                    this.Unit2_Current.CurrentValue = value;
                    break;
                case "Unit2_kW":
                    this.Unit2_kW.CurrentValue = value;
                    break;
                case "Unit2_kWh":
                    this.Unit2_kWh.Text = value.ToString();
                    break;
                case "Unit2_PF":
                    this.Unit2_PF.CurrentValue = value;
                    break;
                default:
                    break;
            }
        }
    }
}
