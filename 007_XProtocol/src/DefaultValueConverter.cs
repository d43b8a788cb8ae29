using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace XProtocol
{
    /// <summary>
    /// Shows a bound value as its plain text (value.ToString()), and null as an empty string.
    /// It is also a markup extension, so XAML can name it inline as
    /// Converter={converter:DefaultValueConverter}.
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class DefaultValueConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            return System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
