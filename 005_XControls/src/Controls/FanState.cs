/*
 * Builds the fan group panel in code, with no XAML. Two dependency properties drive the display
 * through their change callbacks: FanName goes straight into the name text, and State goes through
 * ShowState, which sets the localized text, the lamp colour and the run button's label together.
 * The four buttons only forward their clicks as events. Nothing here sets State, so the display
 * changes only when the owner writes State after a controller reply.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using XLanguage;

namespace XControls
{
    /// <summary>
    /// One fan group: its name, its state as text and coloured lamp, a run/stop button and the
    /// three speed buttons. The buttons do not change State themselves; they raise the matching
    /// event and the detail view writes to the controller, whose next reply sets State.
    /// </summary>
    public class FanState : UserControl
    {
        public static readonly DependencyProperty FanNameProperty =
            DependencyProperty.Register("FanName", typeof(string), typeof(FanState),
                new FrameworkPropertyMetadata(string.Empty, OnFanNameChanged));

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(FAN_STATE), typeof(FanState),
                new FrameworkPropertyMetadata(FAN_STATE.UNKNOWN, OnStateChanged));

        /// <summary>
        /// Each event is raised with this FanState as sender and EventArgs.Empty. If no handler is
        /// attached, a click does nothing.
        /// </summary>
        public event EventHandler OnControlFanRun;
        public event EventHandler OnControlLow;
        public event EventHandler OnControlMid;
        public event EventHandler OnControlHigh;

        private readonly TextBlock txtName;
        private readonly TextBlock txtState;
        private readonly Border lamp;
        /// <summary>
        /// Only the run button is kept in a field, because ShowState relabels it. The speed buttons
        /// keep the labels they are given at construction.
        /// </summary>
        private readonly Button btnRun;

        public FanState()
        {
            txtName = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Center };
            lamp = new Border { Width = 14, Height = 14, CornerRadius = new CornerRadius(7), Margin = new Thickness(2), Background = Brushes.Gray };
            txtState = new TextBlock { Margin = new Thickness(4, 2, 2, 2), VerticalAlignment = VerticalAlignment.Center };
            StackPanel statePanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            statePanel.Children.Add(lamp);
            statePanel.Children.Add(txtState);

            // Each click delegate reads the event field at click time, not at construction.
            // Handlers attached after the constructor has run are therefore still called.
            btnRun = CreateButton(XLang.Instance.Res2Str("run"), delegate { Raise(OnControlFanRun); });
            UniformGrid speeds = new UniformGrid { Columns = 3 };
            speeds.Children.Add(CreateButton(XLang.Instance.Res2Str("low"), delegate { Raise(OnControlLow); }));
            speeds.Children.Add(CreateButton(XLang.Instance.Res2Str("mid"), delegate { Raise(OnControlMid); }));
            speeds.Children.Add(CreateButton(XLang.Instance.Res2Str("high"), delegate { Raise(OnControlHigh); }));

            StackPanel panel = new StackPanel();
            panel.Children.Add(txtName);
            panel.Children.Add(statePanel);
            panel.Children.Add(btnRun);
            panel.Children.Add(speeds);
            Content = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Padding = new Thickness(4), Margin = new Thickness(2), Child = panel };

            // The State callback runs only when the value changes, and UNKNOWN is already the
            // default. Without this call, a panel whose State is never set would show no state
            // text, and the run button would have no label.
            ShowState(FAN_STATE.UNKNOWN);
        }

        public string FanName
        {
            get { return (string)GetValue(FanNameProperty); }
            set { SetValue(FanNameProperty, value); }
        }

        public FAN_STATE State
        {
            get { return (FAN_STATE)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// The click handler is attached before the button is returned, so callers only add the
        /// button to a panel.
        /// </summary>
        private static Button CreateButton(string text, RoutedEventHandler click)
        {
            Button b = new Button { Content = text, Margin = new Thickness(2), Padding = new Thickness(4, 1, 4, 1) };
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Takes the event's delegate as it stood when the click happened and calls it once with
        /// the same arguments.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static void OnFanNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FanState)d).txtName.Text = (string)e.NewValue;
        }

        /// <summary>
        /// WPF skips this callback when the new value equals the old one, so writing the same State
        /// again does not redraw.
        /// </summary>
        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FanState)d).ShowState((FAN_STATE)e.NewValue);
        }

        /// <summary>
        /// Only LOW, MEDIUM and HIGH count as running. For example, HIGH gives the text "high", a
        /// green lamp and a run button labelled "stop", while ALARM gives a red lamp and a button
        /// labelled "run". ERROR also shows red but uses the "warning" text. UNKNOWN and any value
        /// not listed show "-" with a gray lamp.
        /// </summary>
        private void ShowState(FAN_STATE state)
        {
            bool running = false;
            switch (state)
            {
                case FAN_STATE.LOW:
                    txtState.Text = XLang.Instance.Res2Str("low");
                    lamp.Background = Brushes.LimeGreen;
                    running = true;
                    break;
                case FAN_STATE.MEDIUM:
                    txtState.Text = XLang.Instance.Res2Str("mid");
                    lamp.Background = Brushes.LimeGreen;
                    running = true;
                    break;
                case FAN_STATE.HIGH:
                    txtState.Text = XLang.Instance.Res2Str("high");
                    lamp.Background = Brushes.LimeGreen;
                    running = true;
                    break;
                case FAN_STATE.ALARM:
                    txtState.Text = XLang.Instance.Res2Str("alarm");
                    lamp.Background = Brushes.Red;
                    break;
                case FAN_STATE.ERROR:
                    txtState.Text = XLang.Instance.Res2Str("warning");
                    lamp.Background = Brushes.Red;
                    break;
                case FAN_STATE.OFF:
                    txtState.Text = XLang.Instance.Res2Str("stop");
                    lamp.Background = Brushes.Gray;
                    break;
                default:
                    txtState.Text = "-";
                    lamp.Background = Brushes.Gray;
                    break;
            }
            // The run button offers the opposite of the state shown.
            btnRun.Content = XLang.Instance.Res2Str(running ? "stop" : "run");
        }
    }
}
