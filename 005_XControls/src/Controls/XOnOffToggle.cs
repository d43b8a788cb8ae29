/*
 * Shows a single bool as a rounded pill reading ON on green or OFF on gray. The constructor builds
 * the border and text, and the Status change callback rewrites both.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XControls
{
    /// <summary>
    /// Shows a state as ON (green) or OFF (gray); the detail views set Status from the packet.
    /// </summary>
    public class XOnOffToggle : UserControl
    {
        /// <summary>
        /// The default of false matches the OFF text and gray background set in the constructor, so
        /// the control looks right before the callback first runs.
        /// </summary>
        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(bool), typeof(XOnOffToggle),
                new FrameworkPropertyMetadata(false, OnStatusChanged));

        private readonly Border border;
        private readonly TextBlock txtStatus;

        public XOnOffToggle()
        {
            txtStatus = new TextBlock { Text = "OFF", Foreground = Brushes.White, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            border = new Border { MinWidth = 40, CornerRadius = new CornerRadius(8), Padding = new Thickness(6, 1, 6, 1), Background = Brushes.Gray, Child = txtStatus };
            Content = border;
        }

        public bool Status
        {
            get { return (bool)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// This runs only when Status actually changes value, and it sets the text and the colour
        /// together so they stay in step.
        /// </summary>
        private static void OnStatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XOnOffToggle t = (XOnOffToggle)d;
            bool on = (bool)e.NewValue;
            t.txtStatus.Text = on ? "ON" : "OFF";
            t.border.Background = on ? Brushes.LimeGreen : Brushes.Gray;
        }
    }
}
