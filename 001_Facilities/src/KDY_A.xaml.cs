/*
 * Code-behind for an electrical meter panel with ten gauge elements, covering three line voltages
 * and their average, three currents and their average, power and power factor, plus one text field
 * for accumulated energy. The constructor registers each internal variable name with a display
 * label in VarDictionary. Callers then address gauges by those names through SetLowerRange,
 * SetUpperRange, SetRange and SetValue, whose switch statements map a name to the XAML element of
 * that name. A name that matches no case is ignored silently. The voltage, current and power
 * gauges use MinValue/MaxValue, the power factor gauge uses Minimum and CenterValue, and "Wh"
 * takes only a value, never a range.
 */
using HVACControlLibrary;

namespace Facilities {
    public partial class KDY_A : BaseGauge {
        /// <summary>
        /// The keys added here must match the case labels used by the setters below, and the values
        /// are Korean display labels. GaugeUIName is set to "KDYA" for this gauge.
        /// </summary>
        public KDY_A() {
            this.InitializeComponent();
            GaugeUIName = "KDYA";
            VarDictionary.Add("LineVoltageV12", "선간전압 V12");
            VarDictionary.Add("LineVoltageV23", "선간전압 V23");
            VarDictionary.Add("LineVoltageV31", "선간전압 V31");
            VarDictionary.Add("LineVoltageAverage", "선간 전압 평균");
            VarDictionary.Add("CurrentA1", "전류 A1");
            VarDictionary.Add("CurrentA2", "전류 A2");
            VarDictionary.Add("CurrentA3", "전류 A3");
            VarDictionary.Add("CurrentAverage", "평균 전류");
            VarDictionary.Add("W", "전력");
            VarDictionary.Add("pf", "역률");
            VarDictionary.Add("Wh", "전력량");
        }

        /// <summary>
        /// Sets only the lower bound and does not check it against the current upper bound. For
        /// "pf" the value goes to PowerFactor.Minimum. "Wh" and unknown names have no case here and
        /// do nothing.
        /// </summary>
        public override void SetLowerRange(string gaugeInternalName, double value) {
            switch (gaugeInternalName) {
                case "LineVoltageV12":
                    LineVoltageV12.MinValue = value;
                    break;
                case "LineVoltageV23":
                    LineVoltageV23.MinValue = value;
                    break;
                case "LineVoltageV31":
                    LineVoltageV31.MinValue = value;
                    break;
                case "LineVoltageAverage":
                    LineVoltageAverage.MinValue = value;
                    break;
                case "CurrentA1":
                    CurrentA1.MinValue = value;
                    break;
                case "CurrentA2":
                    CurrentA2.MinValue = value;
                    break;
                case "CurrentA3":
                    CurrentA3.MinValue = value;
                    break;
                case "CurrentAverage":
                    CurrentAverage.MinValue = value;
                    break;
                case "W":
                    W.MinValue = value;
                    break;
                case "pf":
                    PowerFactor.Minimum = value;
                    break;
            }
        }

        /// <summary>
        /// Counterpart of SetLowerRange. For "pf" the power factor gauge receives the upper bound
        /// as CenterValue rather than as a maximum.
        /// </summary>
        public override void SetUpperRange(string gaugeInternalName, double value) {
            switch (gaugeInternalName) {
                case "LineVoltageV12":
                    LineVoltageV12.MaxValue = value;
                    break;
                case "LineVoltageV23":
                    LineVoltageV23.MaxValue = value;
                    break;
                case "LineVoltageV31":
                    LineVoltageV31.MaxValue = value;
                    break;
                case "LineVoltageAverage":
                    LineVoltageAverage.MaxValue = value;
                    break;
                case "CurrentA1":
                    CurrentA1.MaxValue = value;
                    break;
                case "CurrentA2":
                    CurrentA2.MaxValue = value;
                    break;
                case "CurrentA3":
                    CurrentA3.MaxValue = value;
                    break;
                case "CurrentAverage":
                    CurrentAverage.MaxValue = value;
                    break;
                case "W":
                    W.MaxValue = value;
                    break;
                case "pf":
                    PowerFactor.CenterValue = value;
                    break;
            }
        }

        public override void SetRange(string gaugeInternalName, double upperRange, double lowerRange) {
            double tempValue;

            // Reversed arguments are normalized first. For example, SetRange(name, 10, 50) arrives
            // with upper 10 and lower 50, and the swap turns that into lower 10 and upper 50
            // before any gauge is touched.
            if (lowerRange > upperRange) {
                tempValue = lowerRange;
                lowerRange = upperRange;
                upperRange = tempValue;
            }

            // Equal bounds, compared by exact double equality, act as a reset request. For
            // example, SetRange("CurrentA1", 100, 100) restores CurrentA1 to its default range of
            // 0 to 500 instead of collapsing the gauge to a zero-width range. Each branch assigns
            // the minimum before the maximum.
            switch (gaugeInternalName) {
                case "LineVoltageV12":
                    if (upperRange == lowerRange) { resetLineVoltageV12Range(); }
                    else {
                        LineVoltageV12.MinValue = lowerRange;
                        LineVoltageV12.MaxValue = upperRange;
                    }

                    break;
                case "LineVoltageV23":
                    if (upperRange == lowerRange) { resetLineVoltageV23Range(); }
                    else {
                        LineVoltageV23.MinValue = lowerRange;
                        LineVoltageV23.MaxValue = upperRange;
                    }

                    break;
                case "LineVoltageV31":
                    if (upperRange == lowerRange) { resetLineVoltageV31Range(); }
                    else {
                        LineVoltageV31.MinValue = lowerRange;
                        LineVoltageV31.MaxValue = upperRange;
                    }

                    break;
                case "LineVoltageAverage":
                    if (upperRange == lowerRange) { resetLineVoltageAverageRange(); }
                    else {
                        LineVoltageAverage.MinValue = lowerRange;
                        LineVoltageAverage.MaxValue = upperRange;
                    }

                    break;
                case "CurrentA1":
                    if (upperRange == lowerRange) { resetCurrentA1Range(); }
                    else {
                        CurrentA1.MinValue = lowerRange;
                        CurrentA1.MaxValue = upperRange;
                    }

                    break;
                case "CurrentA2":
                    if (upperRange == lowerRange) { resetCurrentA2Range(); }
                    else {
                        CurrentA2.MinValue = lowerRange;
                        CurrentA2.MaxValue = upperRange;
                    }

                    break;
                case "CurrentA3":
                    if (upperRange == lowerRange) { resetCurrentA3Range(); }
                    else {
                        CurrentA3.MinValue = lowerRange;
                        CurrentA3.MaxValue = upperRange;
                    }

                    break;
                case "CurrentAverage":
                    if (upperRange == lowerRange) { resetCurrentAverageRange(); }
                    else {
                        CurrentAverage.MinValue = lowerRange;
                        CurrentAverage.MaxValue = upperRange;
                    }

                    break;
                case "W":
                    if (upperRange == lowerRange) { resetPowerRange(); }
                    else {
                        W.MinValue = lowerRange;
                        W.MaxValue = upperRange;
                    }

                    break;
                // As in SetUpperRange, the power factor gauge takes the upper bound as
                // CenterValue. When the bounds are equal it falls back to 0.5 and 1.
                case "pf":
                    if (upperRange == lowerRange) { resetPowerFactorRange(); }
                    else {
                        PowerFactor.Minimum = lowerRange;
                        PowerFactor.CenterValue = upperRange;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pushes a live reading into the gauge selected by name. It takes a string name and a
        /// double, and "Wh" is the one name handled here that has no range setter.
        /// </summary>
        public override void SetValue(string gaugeInternalName, double value) {
            switch (gaugeInternalName) {
                case "LineVoltageV12":
                    LineVoltageV12.CurrentValue = value;
                    break;
                case "LineVoltageV23":
                    LineVoltageV23.CurrentValue = value;
                    break;
                case "LineVoltageV31":
                    LineVoltageV31.CurrentValue = value;
                    break;
                case "LineVoltageAverage":
                    LineVoltageAverage.CurrentValue = value;
                    break;
                case "CurrentA1":
                    CurrentA1.CurrentValue = value;
                    break;
                case "CurrentA2":
                    CurrentA2.CurrentValue = value;
                    break;
                case "CurrentA3":
                    CurrentA3.CurrentValue = value;
                    break;
                case "CurrentAverage":
                    CurrentAverage.CurrentValue = value;
                    break;
                case "W":
                    W.CurrentValue = value;
                    break;
                case "pf":
                    PowerFactor.CurrentValue = value;
                    break;
                // Accumulated energy has no gauge and is shown as text via double.ToString, which
                // uses the current culture and applies no rounding. For example, 1234.5 appears as
                // "1234.5" or "1234,5" depending on locale.
                case "Wh":
                    accumPower.Text = value.ToString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// These are the defaults used when SetRange receives equal bounds: 0 to 600 for the four
        /// voltage gauges, 0 to 500 for the four current gauges and for power, and a minimum of 0.5
        /// with a centre of 1 for power factor.
        /// </summary>
        private void resetLineVoltageV12Range() {
            LineVoltageV12.MinValue = 0;
            LineVoltageV12.MaxValue = 600;
        }

        private void resetLineVoltageV23Range() {
            LineVoltageV23.MinValue = 0;
            LineVoltageV23.MaxValue = 600;
        }

        private void resetLineVoltageV31Range() {
            LineVoltageV31.MinValue = 0;
            LineVoltageV31.MaxValue = 600;
        }

        private void resetLineVoltageAverageRange() {
            LineVoltageAverage.MinValue = 0;
            LineVoltageAverage.MaxValue = 600;
        }

        private void resetCurrentA1Range() {
            CurrentA1.MinValue = 0;
            CurrentA1.MaxValue = 500;
        }

        private void resetCurrentA2Range() {
            CurrentA2.MinValue = 0;
            CurrentA2.MaxValue = 500;
        }

        private void resetCurrentA3Range() {
            CurrentA3.MinValue = 0;
            CurrentA3.MaxValue = 500;
        }

        private void resetCurrentAverageRange() {
            CurrentAverage.MinValue = 0;
            CurrentAverage.MaxValue = 500;
        }

        private void resetPowerRange() {
            W.MinValue = 0;
            W.MaxValue = 500;
        }

        /// <summary>
        /// The power factor default resets the same two properties that SetRange writes for "pf":
        /// lower limit 0.5 and centre value 1.
        /// </summary>
        private void resetPowerFactorRange() {
            PowerFactor.Minimum = 0.5;
            PowerFactor.CenterValue = 1;
        }
    }
}
