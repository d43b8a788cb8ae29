/*
 * Drives a panel of power-meter gauges for per-phase (A, B, C) readings: phase and line voltages,
 * currents, power factors, per-phase and total kW, plus an accumulated kWh shown as text. The
 * constructor loads the XAML controls and registers each internal name with a display label.
 * Callers then pass those same names to the range and value methods, which route through a string
 * switch to the matching named control. Power-factor gauges take Minimum and CenterValue where the
 * others take MinValue and MaxValue. Names that match no case are ignored silently by every
 * setter.
 */
using System;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// Accura3300Gauge_V2.xaml에 대한 상호 작용 논리
    /// voltage_a, voltage_b, voltage_c, voltage_ave
    /// LINEvolt_ab, LINEvolt_bc, LINEvolt_ca, LINEvolt_ave
    /// current_a, current_b, current_c, current_ave
    /// pf_a, pf_b, pf_c, pf_total
    /// kw_a, kw_b, kw_c, kw_total, kwh
    /// </summary>
    public partial class Accura3300Gauge_V2 : BaseGauge
    {
        /// <summary>
        /// Must finish before any setter is called, because the named gauge fields such as VoltageA
        /// and pfA are assigned by InitializeComponent from the XAML.
        /// </summary>
        public Accura3300Gauge_V2()
        {
            InitializeComponent();

            // A fixed name for this whole layout, separate from the per-control names registered
            // below.
            GaugeUIName = "Accura3300_V2";
           
            // Each key is the exact string the setters below switch on, and each value is its
            // Korean display label. A new gauge needs a key here and a case in every setter, or
            // its ranges and readings are dropped.
            VarDictionary.Add("VoltageA", "A상전압");
            VarDictionary.Add("VoltageB", "B상전압");
            VarDictionary.Add("VoltageC", "C상전압");
            VarDictionary.Add("VoltageAverage", "전압 평균");
            VarDictionary.Add("LineVoltageAB", "AB Line 전압");
            VarDictionary.Add("LineVoltageBC", "BC Line 전압");
            VarDictionary.Add("LineVoltageCA", "CA Line 전압");
            VarDictionary.Add("LineVoltageAverage", "Line 전압 평균");
            VarDictionary.Add("CurrentA", "A상전류");
            VarDictionary.Add("CurrentB", "B상전류");
            VarDictionary.Add("CurrentC", "C상전류");
            VarDictionary.Add("CurrentAverage", "평균 전류");
            VarDictionary.Add("pfA", "A상 역률");
            VarDictionary.Add("pfB", "B상 역률");
            VarDictionary.Add("pfC", "C상 역률");
            VarDictionary.Add("pfTotal", "모든 상의 역률");
            VarDictionary.Add("kWA", "A상전력");
            VarDictionary.Add("kWB", "B상전력");
            VarDictionary.Add("kWC", "C상전력");
            VarDictionary.Add("kWTotal", "총 전력");
            // kWh is registered like the others but has no range case; it is handled only by
            // SetValue, as text.
            VarDictionary.Add("kWh", "전력량");
        }

        /// <summary>
        /// Sets only the bottom bound of one gauge, with none of the swap or default logic of
        /// SetRange. A value above the current upper bound is therefore passed to the control as
        /// is. kWh and unknown names change nothing.
        /// </summary>
        public override void SetLowerRange(string gaugeInternalName, double value)
        {
            // String switch matching is ordinal and case-sensitive, so "voltagea" matches no case
            // and the call does nothing.
            switch (gaugeInternalName)
            {
                case "VoltageA": VoltageA.MinValue = value; break;
                case "VoltageB": VoltageB.MinValue = value; break;
                case "VoltageC": VoltageC.MinValue = value; break;
                case "VoltageAverage": VoltageAverage.MinValue = value; break;
                case "LineVoltageAB": LineVoltageAB.MinValue = value; break;
                case "LineVoltageBC": LineVoltageBC.MinValue = value; break;
                case "LineVoltageCA": LineVoltageCA.MinValue = value; break;
                case "LineVoltageAverage": LineVoltageAverage.MinValue = value; break;
                case "CurrentA": CurrentA.MinValue = value; break;
                case "CurrentB": CurrentB.MinValue = value; break;
                case "CurrentC": CurrentC.MinValue = value; break;
                case "CurrentAverage": CurrentAverage.MinValue = value; break;
                // Power-factor gauges expose Minimum rather than MinValue for their bottom bound.
                case "pfA": pfA.Minimum = value; break;
                case "pfB": pfB.Minimum = value; break;
                case "pfC": pfC.Minimum = value; break;
                case "pfTotal": pfTotal.Minimum = value; break;
                case "kWA": kWA.MinValue = value; break;
                case "kWB": kWB.MinValue = value; break;
                case "kWC": kWC.MinValue = value; break;
                case "kWTotal": kWTotal.MinValue = value; break;
            }
        }

        /// <summary>
        /// Counterpart of SetLowerRange for the top bound, also without checks; kWh and unknown
        /// names are ignored.
        /// </summary>
        public override void SetUpperRange(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "VoltageA": VoltageA.MaxValue = value; break;
                case "VoltageB": VoltageB.MaxValue = value; break;
                case "VoltageC": VoltageC.MaxValue = value; break;
                case "VoltageAverage": VoltageAverage.MaxValue = value; break;
                case "LineVoltageAB": LineVoltageAB.MaxValue = value; break;
                case "LineVoltageBC": LineVoltageBC.MaxValue = value; break;
                case "LineVoltageCA": LineVoltageCA.MaxValue = value; break;
                case "LineVoltageAverage": LineVoltageAverage.MaxValue = value; break;
                case "CurrentA": CurrentA.MaxValue = value; break;
                case "CurrentB": CurrentB.MaxValue = value; break;
                case "CurrentC": CurrentC.MaxValue = value; break;
                case "CurrentAverage": CurrentAverage.MaxValue = value; break;
                // For power-factor gauges the upper bound sets CenterValue rather than a maximum,
                // the same mapping SetRange uses.
                case "pfA": pfA.CenterValue = value; break;
                case "pfB": pfB.CenterValue = value; break;
                case "pfC": pfC.CenterValue = value; break;
                case "pfTotal": pfTotal.CenterValue = value; break;
                case "kWA": kWA.MaxValue = value; break;
                case "kWB": kWB.MaxValue = value; break;
                case "kWC": kWC.MaxValue = value; break;
                case "kWTotal": kWTotal.MaxValue = value; break;
            }
        }

        /// <summary>
        /// Sets both bounds of one gauge at once. Arguments come upper first, then lower, but a
        /// reversed pair is swapped first: SetRange("CurrentA", 0, 300) ends with MinValue 0 and
        /// MaxValue 300. When the two bounds are equal, the gauge gets its family's fixed default
        /// range instead of a zero-width scale. kWh has no case, and unknown names are ignored.
        /// </summary>
        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange)
        {
            double tempValue;

            // Only strictly reversed input is swapped; equal values are left for the default
            // branch in each case.
            if (lowerRange > upperRange) // 상단 범위값이 하단 범위값보다 작을 경우 값을 바꾼다.
            {
                tempValue = lowerRange;
                lowerRange = upperRange;
                upperRange = tempValue;
            }

            // Every case below has the same shape: use the given pair when it spans a range,
            // otherwise the default for that gauge family.
            switch(gaugeInternalName)
            {
                case "VoltageA":
                    // Equal bounds, e.g. SetRange("VoltageA", 220, 220), fall to the else branch
                    // and give 0 to 600.
                    if (upperRange != lowerRange)
                    {
                        VoltageA.MinValue = lowerRange;
                        VoltageA.MaxValue = upperRange;
                    }
                    else
                    {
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

                // Line voltages share the 0 to 600 default of the phase voltages.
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


                // Current gauges default to 0 to 500 on equal bounds, not the 0 to 600 used for
                // voltages.
                case "CurrentA":
                    if (upperRange != lowerRange)
                    {
                        CurrentA.MinValue = lowerRange;
                        CurrentA.MaxValue = upperRange;
                    }
                    else
                    {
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

                // The upper bound becomes CenterValue here. On equal bounds each power-factor case
                // sets a fixed Minimum and a CenterValue of 1.0.
                case "pfA":
                    if (upperRange != lowerRange)
                    {
                        pfA.Minimum = lowerRange;
                        pfA.CenterValue = upperRange;
                    }
                    else
                    {
                        pfA.Minimum = -0.5;
                        pfA.CenterValue = 1.0;
                    }
                    break;
                case "pfB":
                    if (upperRange != lowerRange)
                    {
                        pfB.Minimum = lowerRange;
                        pfB.CenterValue = upperRange;
                    }
                    else
                    {
                        pfB.Minimum = 0.5;
                        pfB.CenterValue = 1.0;
                    }
                    break;
                case "pfC":
                    if (upperRange != lowerRange)
                    {
                        pfC.Minimum = lowerRange;
                        pfC.CenterValue = upperRange;
                    }
                    else
                    {
                        pfC.Minimum = 0.5;
                        pfC.CenterValue = 1.0;
                    }
                    break;
                case "pfTotal":
                    if (upperRange != lowerRange)
                    {
                        pfTotal.Minimum = lowerRange;
                        pfTotal.CenterValue = upperRange;
                    }
                    else
                    {
                        pfTotal.Minimum = 0.5;
                        pfTotal.CenterValue = 1.0;
                    }
                    break;

                // kW gauges share the 0 to 500 default of the current gauges.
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


        /// <summary>
        /// Pushes one live reading to the gauge named by gaugeInternalName by setting its
        /// CurrentValue. This method does not compare the value with the bounds set by the range
        /// methods. Unknown names are ignored.
        /// </summary>
        public override void SetValue(string gaugeInternalName, double value)
        {
            switch (gaugeInternalName)
            {
                case "VoltageA": VoltageA.CurrentValue = value; break;
                case "VoltageB": VoltageB.CurrentValue = value; break;
                case "VoltageC": VoltageC.CurrentValue = value; break;
                case "VoltageAverage": VoltageAverage.CurrentValue = value; break;
                case "LineVoltageAB": LineVoltageAB.CurrentValue = value; break;
                case "LineVoltageBC": LineVoltageBC.CurrentValue = value; break;
                case "LineVoltageCA": LineVoltageCA.CurrentValue = value; break;
                case "LineVoltageAverage": LineVoltageAverage.CurrentValue = value; break;
                case "CurrentA": CurrentA.CurrentValue = value; break;
                case "CurrentB": CurrentB.CurrentValue = value; break;
                case "CurrentC": CurrentC.CurrentValue = value; break;
                case "CurrentAverage": CurrentAverage.CurrentValue = value; break;
                case "pfA": pfA.CurrentValue = value; break;
                case "pfB": pfB.CurrentValue = value; break;
                case "pfC": pfC.CurrentValue = value; break;
                case "pfTotal": pfTotal.CurrentValue = value; break;
                case "kWA": kWA.CurrentValue = value; break;
                case "kWB": kWB.CurrentValue = value; break;
                case "kWC": kWC.CurrentValue = value; break;
                case "kWTotal": kWTotal.CurrentValue = value; break;
                // kWh has no gauge, so the reading is written as text into accumPower.
                // String.Format with a bare {0} uses the current culture's default number
                // formatting, so 1234.5 may show with a comma as the decimal mark under some
                // cultures.
                case "kWh": accumPower.Text = String.Format("{0}", value); break;
            }


        }




    }
}
