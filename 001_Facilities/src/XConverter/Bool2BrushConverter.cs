/*
 * Converts a bool binding source to one of two brushes, set as On and Off, for one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;


namespace Facilities.XConverter
{
    [ValueConversion( typeof(bool),typeof(Brush) )]
    public class Bool2BrushConverter : IValueConverter
    {
        public Brush On
        {
            get;
            set;
        }

        public Brush Off
        {
            get;
            set;
        }
        
        public object Convert( object value, Type targetType, object paramger, System.Globalization.CultureInfo culture )
        {
            // The unboxing cast throws if the bound value is null or not a bool; an unset On or
            // Off yields null.
            bool bBool = (bool)value;
            if (bBool)
            {
                return On;
            }
            return Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
