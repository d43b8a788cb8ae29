/*
 * Maps an APIAQState.STATE to one of five BitmapImage properties for one-way binding, with the
 * same rules as the brush converter. A matching level returns its image, null returns the Shit
 * image, and an out-of-range number returns the Good image. Images are returned as assigned and
 * are not loaded or copied here.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Imaging;
using XControls;


namespace XProtocol.DetailView.Models.Converters
{
    [ValueConversion(typeof(APIAQState.STATE), typeof(BitmapImage))]
    class APIAQState2ImageConverter : IValueConverter
    {
        /// <summary>
        /// An unassigned image stays null, so that level binds to no image.
        /// </summary>
        public BitmapImage VeryGood { get; set; }
        public BitmapImage Good { get; set; }
        public BitmapImage Normal { get; set; }
        public BitmapImage Bad { get; set; }
        public BitmapImage Shit { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null goes to the worst level's image, not to the fallback below.
            if (value == null) return Shit;
            // Value must be a boxed STATE or int; other types throw on this cast.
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

            // For instance (STATE)5 lands here and shows the Good image.
            return this.Good;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
