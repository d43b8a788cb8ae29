/*
 * Maps an IAQState.STATE to one of four BitmapImage properties. A matching level returns its
 * image. Null returns the Shit image, and any number outside 0 to 3 returns the Good image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Imaging;
using XControls;


namespace XProtocol.DetailView.Models.Converters
{
    [ValueConversion(typeof(IAQState.STATE), typeof(BitmapImage))]
    class IAQState2ImageConverter : IValueConverter
    {
        /// <summary>
        /// Each image is returned as is, so a level left unassigned shows no image.
        /// </summary>
        public BitmapImage Good { get; set; }
        public BitmapImage Normal { get; set; }
        public BitmapImage Bad { get; set; }
        public BitmapImage Shit { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is checked first because unboxing null into the enum would throw.
            if (value == null) return Shit;
            // Only a boxed IAQState.STATE or int passes this cast.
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

            // An unnamed number such as (STATE)9 ends here with the Good image.
            return this.Good;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
