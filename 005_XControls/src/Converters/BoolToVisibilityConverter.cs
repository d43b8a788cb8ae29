/*
 * One-way WPF converter that maps a bool to Visible or Collapsed, optionally comparing it against
 * a bool parameter; Hidden is never returned.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace XControls.Converters
{
    [ValueConversion(typeof(bool), typeof(System.Windows.Visibility))]
    public class BoolToVisibilityConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object paramger, CultureInfo culture)
        {
            // A null value gives Collapsed. A parameter must be a boxed bool, not a string, or the
            // cast throws. With a parameter, the result is Visible only when the value equals it,
            // so a parameter of false inverts the mapping: value false gives Visible. Without a
            // parameter, true gives Visible and false gives Collapsed.
            if (value == null)
            {
                return Visibility.Collapsed;
            }
            else
            {
                bool rv = (bool)value;
                if (paramger != null)
                {
                    if (rv == (bool)paramger)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    if (rv == true)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Throws, so this converter suits only one-way bindings.
            throw new NotImplementedException();
        }
    }
}
