/*
 * Maps a four-level IAQState.STATE to one of four brush properties. It works like the APIAQState
 * converter but has no VERYGOOD level. Null returns the Shit brush, and numbers outside the enum
 * return the Good brush.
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
    /// This enum is separate from APIAQState.STATE, and the two share no type.
    /// </summary>
    public class IAQState
    {
        /// <summary>
        /// GOOD is 0 here, but 0 is VERYGOOD in APIAQState.STATE. Binding one enum's number to the
        /// other's converter shifts the colours.
        /// </summary>
        public enum STATE
        {
            GOOD
            , NORMAL
            , BAD
            , SHIT
        }

    }

    [ValueConversion(typeof(IAQState.STATE), typeof(Brush))]
    class IAQState2ColorBrushConverter : IValueConverter
    {
        public Brush Good { get; set; }
        public Brush Normal { get; set; }
        public Brush Bad { get; set; }
        public Brush Shit { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing value is shown in the worst level's brush.
            if (value == null) return Shit;
            IAQState.STATE state = (IAQState.STATE)value;

            switch (state)
            {
                case IAQState.STATE.GOOD:
                    return this.Good;
                case IAQState.STATE.NORMAL:
                    return this.Normal;
                case IAQState.STATE.BAD:
                    return this.Bad;
                case IAQState.STATE.SHIT:
                    return this.Shit;
            }

            // Numbers above 3, such as (STATE)4, fall back to the Good brush.
            return this.Good;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
