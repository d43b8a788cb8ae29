using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace XControls
{
    /// <summary>
    /// A lamp and its title: the lamp is green while IsOn is true and gray otherwise. The floor
    /// plan panels set Title (and the same text as ToolTip) and switch IsOn per output.
    /// </summary>
    public class OnOffLED : UserControl
    {
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(OnOffLED),
                new FrameworkPropertyMetadata(false, OnIsOnChanged));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(OnOffLED),
                new FrameworkPropertyMetadata(string.Empty, OnTitleChanged));

        protected readonly Ellipse lamp;
        protected readonly TextBlock txtTitle;

        public OnOffLED()
        {
            lamp = new Ellipse { Width = 12, Height = 12, Margin = new Thickness(2), Stroke = Brushes.DimGray, Fill = Brushes.Gray, VerticalAlignment = VerticalAlignment.Center };
            txtTitle = new TextBlock { Margin = new Thickness(4, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(lamp);
            panel.Children.Add(txtTitle);
            Content = panel;
        }

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        private static void OnIsOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnOffLED led = (OnOffLED)d;
            led.lamp.Fill = (bool)e.NewValue ? Brushes.LimeGreen : Brushes.Gray;
        }

        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnOffLED)d).txtTitle.Text = (string)e.NewValue;
        }
    }

    /// <summary>The lamp as the panels of the third layout place it.</summary>
    public class OnOffLED3 : OnOffLED
    {
    }

    /// <summary>The lamp as the panels of the fourth layout place it.</summary>
    public class OnOffLED4 : OnOffLED
    {
    }
}
