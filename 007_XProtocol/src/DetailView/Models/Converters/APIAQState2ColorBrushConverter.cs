/*
 * Maps a five-level APIAQState.STATE to one of five brush properties for one-way WPF binding.
 * Convert returns the brush whose property matches the state, null input gets the Shit brush, and
 * a number outside the enum gets the Good brush. The image converter uses the same enum and the
 * same mapping.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using XControls;


namespace XProtocol.DetailView.Models.Converters
{
    /// <summary>
    /// Holds only the STATE enum that both APIAQState converters read.
    /// </summary>
    public class APIAQState
    {
        /// <summary>
        /// Underlying values follow declaration order, VERYGOOD as 0 through SHIT as 4.
        /// </summary>
        public enum STATE
        {
            VERYGOOD
            , GOOD
            , NORMAL
            , BAD
            , SHIT
        }

    }

    [ValueConversion(typeof(APIAQState.STATE), typeof(Brush))]
    class APIAQState2ColorBrushConverter : IValueConverter
    {
        /// <summary>
        /// Properties start null and Convert returns them unchanged, so an unassigned level paints
        /// nothing.
        /// </summary>
        public Brush VeryGood { get; set; }
        public Brush Good { get; set; }
        public Brush Normal { get; set; }
        public Brush Bad { get; set; }
        public Brush Shit { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return Shit;
            // The unboxing cast requires a boxed STATE or its underlying int; any other type
            // throws InvalidCastException.
            APIAQState.STATE state = (APIAQState.STATE)value;

            switch (state)
            {
                case APIAQState.STATE.VERYGOOD:
                    return this.VeryGood;
                case APIAQState.STATE.GOOD:
                    return this.Good;
                case APIAQState.STATE.NORMAL:
                    return this.Normal;
                case APIAQState.STATE.BAD:
                    return this.Bad;
                case APIAQState.STATE.SHIT:
                    return this.Shit;
            }

            // Reached only for numbers outside 0 to 4, for example (STATE)7, which then shows the
            // Good brush.
            return this.Good;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
