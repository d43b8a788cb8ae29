/*
 * Formats a minute count as text with unit suffixes taken from two settable properties. Null or
 * negative input gives an empty string. Below 60 only minutes are shown, and above that the count
 * is split into hours and zero-padded minutes.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using XControls;


namespace XProtocol.DetailView.Models.Converters
{
    [ValueConversion(typeof(int), typeof(string))]
    class MinuteToHourStringConverter : IValueConverter
    {
        public string MinuteString { get; set; }
        public string HourString { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return string.Empty;
            // The value must be a boxed int, so a long or double throws on this cast.
            int val = (int)value;

            if (val < 0) return string.Empty;

            // With suffix "m", 45 gives "45m".
            if (val < 60) return string.Format("{0}{1}", val, this.MinuteString);

            // With suffixes "h" and "m", 125 gives "2h 05m" because D2 pads 5 to 05; 60 gives "1h
            // 00m".
            return string.Format("{0}{1} {2:D2}{3}", (val / 60), this.HourString, (val % 60), this.MinuteString);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
