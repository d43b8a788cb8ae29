/*
 * Builds the three-state lamp in code, with no XAML. The State and Title dependency properties
 * each update their part through a change callback: the ellipse fill or the title text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace XControls
{
    /// <summary>
    /// A lamp with three states and its title: State 0 is off (gray), 1 is on (green) and 2 is the
    /// output's state bit (orange), which the state controller panel shows in place of on/off.
    /// </summary>
    public class OnOffLED2 : UserControl
    {
        /// <summary>
        /// The default of 0 matches the gray fill given in the constructor. The callback does not
        /// run for the default, so the lamp already shows off before State is first set.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(int), typeof(OnOffLED2),
                new FrameworkPropertyMetadata(0, OnStateChanged));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(OnOffLED2),
                new FrameworkPropertyMetadata(string.Empty, OnTitleChanged));

        private readonly Ellipse lamp;
        private readonly TextBlock txtTitle;

        public OnOffLED2()
        {
            // The gray Fill here has to agree with State 0, because the State callback runs only
            // after a change away from the default.
            lamp = new Ellipse { Width = 12, Height = 12, Margin = new Thickness(2), Stroke = Brushes.DimGray, Fill = Brushes.Gray, VerticalAlignment = VerticalAlignment.Center };
            txtTitle = new TextBlock { Margin = new Thickness(4, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(lamp);
            panel.Children.Add(txtTitle);
            Content = panel;
        }

        public int State
        {
            get { return (int)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnOffLED2 led = (OnOffLED2)d;
            // Any value other than 1 or 2, such as -1 or 3, falls to the default case and draws
            // the lamp gray, the same as 0.
            switch ((int)e.NewValue)
            {
                case 1:
                    led.lamp.Fill = Brushes.LimeGreen;
                    break;
                case 2:
                    led.lamp.Fill = Brushes.Orange;
                    break;
                default:
                    led.lamp.Fill = Brushes.Gray;
                    break;
            }
        }

        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnOffLED2)d).txtTitle.Text = (string)e.NewValue;
        }
    }
}
