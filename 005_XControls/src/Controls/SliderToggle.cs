using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using XControls.Converters;

namespace XControls
{
    /// <summary>
    /// A sliding on/off switch. The thumb sits right and the track is lit while IsChecked is true.
    /// Clicking does not flip it: the view handles MouseLeftButtonDown, writes to the controller
    /// and sets IsChecked (usually by binding) from the reply.
    /// </summary>
    public class SliderToggle : UserControl
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(SliderToggle),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        private readonly SliderToggleModel model = new SliderToggleModel();
        private readonly Border thumb;

        public SliderToggle()
        {
            Border track = new Border { Width = 44, Height = 22, CornerRadius = new CornerRadius(11), BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Margin = new Thickness(2) };
            track.DataContext = model;
            track.SetBinding(Border.BackgroundProperty, new Binding("IsChecked") { Converter = new BoolToOnOffConverter() });
            thumb = new Border { Width = 18, Height = 18, CornerRadius = new CornerRadius(9), Background = Brushes.White, Margin = new Thickness(1), HorizontalAlignment = HorizontalAlignment.Left };
            track.Child = thumb;
            Content = track;
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SliderToggle t = (SliderToggle)d;
            bool on = (bool)e.NewValue;
            t.model.IsChecked = on;
            t.thumb.HorizontalAlignment = on ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
