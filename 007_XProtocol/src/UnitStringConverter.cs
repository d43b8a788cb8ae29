using System;
using System.Globalization;
using System.Windows.Data;

namespace XProtocol
{
    /// <summary>
    /// Base of the Get...StringConverter classes the detail
    /// views name as resources: shows a bound value followed by its unit. Null gives an empty
    /// string. One-way only.
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public abstract class UnitStringConverter : IValueConverter
    {
        /// <summary>The unit appended to the value, e.g. "℃" or the language's minute text.</summary>
        protected abstract string Unit { get; }

        /// <summary>The value as text, before the unit is appended.</summary>
        protected virtual string FormatValue(object value, CultureInfo culture)
        {
            return System.Convert.ToString(value, culture);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            return FormatValue(value, culture) + Unit;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
