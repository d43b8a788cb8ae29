using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XControls
{
    /// <summary>
    /// A bordered box holding a title: green while IsOn is true, light gray otherwise. The floor
    /// plan panels use it for status and output items.
    /// </summary>
    public class OnOffBorderControl : UserControl
    {
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(OnOffBorderControl),
                new FrameworkPropertyMetadata(false, OnIsOnChanged));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(OnOffBorderControl),
                new FrameworkPropertyMetadata(string.Empty, OnTitleChanged));

        protected readonly Border border;
        protected readonly TextBlock txtTitle;

        public OnOffBorderControl()
        {
            txtTitle = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };
            border = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), CornerRadius = new CornerRadius(2), Padding = new Thickness(4, 2, 4, 2), Background = Brushes.LightGray, Child = txtTitle };
            Content = border;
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
            OnOffBorderControl c = (OnOffBorderControl)d;
            c.border.Background = (bool)e.NewValue ? Brushes.LimeGreen : Brushes.LightGray;
        }

        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnOffBorderControl)d).txtTitle.Text = (string)e.NewValue;
        }
    }

    /// <summary>The box as the panels of the third layout place it.</summary>
    public class OnOffBorderControl3 : OnOffBorderControl
    {
    }

    /// <summary>
    /// The box for long titles: the title wraps onto further lines of fixed height.
    /// </summary>
    public class OnOffBorderControlLineHeight : OnOffBorderControl
    {
        public OnOffBorderControlLineHeight()
        {
            txtTitle.TextWrapping = TextWrapping.Wrap;
            txtTitle.TextAlignment = TextAlignment.Center;
            txtTitle.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            txtTitle.LineHeight = 14;
        }
    }
}
