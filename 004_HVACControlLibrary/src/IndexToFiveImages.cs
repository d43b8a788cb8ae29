/*
 * Maps an integer index to one of five bitmap images for binding. The images are set by the user
 * of the converter, and Convert returns null both for a null value and for any index outside 0 to
 * 4.
 */
namespace HVACControlLibrary
{
    using System;
    using System.Windows.Media.Imaging;
    using System.Windows.Data;

    [ValueConversion(typeof(int), typeof(BitmapImage))]
    public class IndexToFiveImages : IValueConverter
    {
        public BitmapImage Image1 { get; set; }
        public BitmapImage Image2 { get; set; }
        public BitmapImage Image3 { get; set; }
        public BitmapImage Image4 { get; set; }
        public BitmapImage Image5 { get; set; }

        public object Convert(object value, Type targetType, object paramger, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            // A boxed value that is not an int, such as a long or a string, throws
            // InvalidCastException.
            int index = (int)value;

            // Indexes are zero-based, so 0 gives Image1 and 4 gives Image5.
            switch (index)
            {
                case 0:
                    return Image1;
                case 1:
                    return Image2;
                case 2:
                    return Image3;
                case 3:
                    return Image4;
                case 4:
                    return Image5;
            }

            // Reached for indexes such as -1 or 5, and the bound target then gets null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
