using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace XProtocol
{
    /// <summary>
    /// Turns a colour string ("Red", "#FFFF0000") into a Color, or into a SolidColorBrush when
    /// the binding target wants a Brush (e.g. a Background). An empty or unreadable string gives
    /// Transparent. With WarningTextVisible false the warning colouring is switched off and
    /// every value gives Transparent.
    /// </summary>
    [ValueConversion(typeof(string), typeof(Brush))]
    public class ColorStringToColorConverter : IValueConverter
    {
        public bool WarningTextVisible { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color = Colors.Transparent;
            string str = value as string;
            if (WarningTextVisible && !string.IsNullOrEmpty(str))
            {
                try
                {
                    color = (Color)ColorConverter.ConvertFromString(str);
                }
                catch (FormatException)
                {
                    color = Colors.Transparent;
                }
            }

            if (targetType == typeof(Color))
                return color;
            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
