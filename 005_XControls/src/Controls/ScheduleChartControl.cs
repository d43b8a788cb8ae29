using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using XLanguage;

namespace XControls
{
    /// <summary>
    /// Defrost schedule of one controller on a 24-hour bar: each slot starts at its hour and minute
    /// and lasts the defrost time; a line marks the current time. Clicking a slot opens
    /// SetupDefrostTime, and on OK the control raises SetDefrostTimeForDWControllerHandler with
    /// the change packed as bytes: converter id (UInt16, bytes 0 to 1), controller id, eqpNo, slot
    /// number (1-based), hour, minute, used (1 or 0). The view writes it to the controller; the
    /// next reply comes back through SetDefrostTime.
    /// The Set methods may be called from any thread; drawing runs on the control's own.
    /// </summary>
    public class ScheduleChartControl : UserControl
    {
        public delegate void SetDefrostTimeForDWControllerDelegate(byte[] buffer);
        public event SetDefrostTimeForDWControllerDelegate SetDefrostTimeForDWControllerHandler;

        /// <summary>Equipment number within the controller, sent back in the packet.</summary>
        public byte eqpNo;
        public UInt16 converterID;
        public byte controllerID;

        /// <summary>Ten slots when true, six when false.</summary>
        public bool IsUsedSchedule10;
        /// <summary>The editor offers the slot's used flag (slots marked unused are drawn gray either way).</summary>
        public bool IsShowScheduleUsed;

        private const int MAX_SLOTS = 15;
        private const double BAR_WIDTH = 480;

        private readonly int[] hours = new int[MAX_SLOTS + 1];
        private readonly int[] minutes = new int[MAX_SLOTS + 1];
        private readonly int[] defrostTimes = new int[MAX_SLOTS + 1];
        private readonly bool[] used = new bool[MAX_SLOTS + 1];
        private int currentHour;
        private int currentMinute;
        private string controllerName = string.Empty;

        private readonly TextBlock txtName;
        private readonly TextBlock txtCurrentTime;
        private readonly Canvas bar;
        private readonly WrapPanel slotButtons;

        public ScheduleChartControl()
        {
            for (int i = 0; i <= MAX_SLOTS; i++)
                used[i] = true;

            txtName = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
            txtCurrentTime = new TextBlock { Margin = new Thickness(4) };
            bar = new Canvas { Width = BAR_WIDTH, Height = 40, Margin = new Thickness(4), Background = Brushes.WhiteSmoke, ClipToBounds = true };
            slotButtons = new WrapPanel { Margin = new Thickness(2), MaxWidth = BAR_WIDTH + 8 };

            StackPanel panel = new StackPanel();
            panel.Children.Add(txtName);
            panel.Children.Add(txtCurrentTime);
            panel.Children.Add(new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), HorizontalAlignment = HorizontalAlignment.Left, Child = bar });
            panel.Children.Add(slotButtons);
            Content = panel;

            Loaded += delegate { Redraw(); };
        }

        /// <summary>Number of slots shown and editable.</summary>
        protected virtual int SlotCount
        {
            get { return IsUsedSchedule10 ? 10 : 6; }
        }

        public void SetControllerName(string name)
        {
            controllerName = name ?? string.Empty;
            RedrawLater();
        }

        public void SetCurrentTime(int hour, int minute)
        {
            currentHour = hour;
            currentMinute = minute;
            RedrawLater();
        }

        /// <summary>
        /// Slot index is 1-based; defrostTime is the length of the defrost in minutes. An index
        /// outside 1 to 15 is ignored.
        /// </summary>
        public void SetDefrostTime(int index, int hour, int minute, int defrostTime)
        {
            if (index < 1 || index > MAX_SLOTS)
                return;
            hours[index] = hour;
            minutes[index] = minute;
            defrostTimes[index] = defrostTime;
            RedrawLater();
        }

        public void SetDefrostTimeUsed(int index, bool bUsed)
        {
            if (index < 1 || index > MAX_SLOTS)
                return;
            used[index] = bUsed;
            RedrawLater();
        }

        private void RedrawLater()
        {
            if (CheckAccess())
                Redraw();
            else
                Dispatcher.BeginInvoke(new Action(Redraw));
        }

        private bool IsSlotUsed(int index)
        {
            return used[index];
        }

        private void Redraw()
        {
            txtName.Text = controllerName;
            txtCurrentTime.Text = string.Format("{0} {1:D2}:{2:D2}", XLang.Instance.Res2Str("current_time"), currentHour, currentMinute);

            bar.Children.Clear();
            slotButtons.Children.Clear();
            double perMinute = BAR_WIDTH / (24 * 60);

            // Hour ticks every three hours.
            for (int h = 0; h <= 24; h += 3)
            {
                Line tick = new Line { X1 = h * 60 * perMinute, X2 = h * 60 * perMinute, Y1 = 28, Y2 = 40, Stroke = Brushes.Gray, StrokeThickness = 1 };
                bar.Children.Add(tick);
                TextBlock label = new TextBlock { Text = h.ToString(), FontSize = 9, Foreground = Brushes.Gray };
                Canvas.SetLeft(label, h * 60 * perMinute + 1);
                Canvas.SetTop(label, 26);
                bar.Children.Add(label);
            }

            for (int i = 1; i <= SlotCount; i++)
            {
                int start = hours[i] * 60 + minutes[i];
                Rectangle r = new Rectangle
                {
                    Width = Math.Max(2, defrostTimes[i] * perMinute),
                    Height = 24,
                    Fill = IsSlotUsed(i) ? Brushes.DodgerBlue : Brushes.LightGray,
                    ToolTip = string.Format("{0}: {1:D2}:{2:D2}", i, hours[i], minutes[i])
                };
                Canvas.SetLeft(r, start * perMinute);
                Canvas.SetTop(r, 2);
                bar.Children.Add(r);

                Button b = new Button
                {
                    Content = string.Format("{0}: {1:D2}:{2:D2}", i, hours[i], minutes[i]),
                    Tag = i,
                    Margin = new Thickness(2),
                    Padding = new Thickness(4, 1, 4, 1),
                    Foreground = IsSlotUsed(i) ? Brushes.Black : Brushes.Gray
                };
                b.Click += SlotButton_Click;
                slotButtons.Children.Add(b);
            }

            int now = currentHour * 60 + currentMinute;
            Line current = new Line { X1 = now * perMinute, X2 = now * perMinute, Y1 = 0, Y2 = 40, Stroke = Brushes.Red, StrokeThickness = 2 };
            bar.Children.Add(current);
        }

        private void SlotButton_Click(object sender, RoutedEventArgs e)
        {
            int index = (int)((Button)sender).Tag;

            SetupDefrostTime dlg = new SetupDefrostTime();
            dlg.Owner = Window.GetWindow(this);
            dlg.Title = string.Format("{0} {1}", XLang.Instance.Res2Str("defrost_time"), index);
            for (int h = 0; h < 24; h++)
                dlg.cmbHour.Items.Add(h);
            for (int m = 0; m < 60; m++)
                dlg.cmbMinute.Items.Add(m);
            dlg.cmbHour.SelectedItem = hours[index] < 24 ? hours[index] : 0;
            dlg.cmbMinute.SelectedItem = minutes[index] < 60 ? minutes[index] : 0;
            dlg.chkUsed.Content = XLang.Instance.Res2Str("used");
            dlg.chkUsed.IsChecked = used[index];
            dlg.chkUsed.Visibility = IsShowScheduleUsed ? Visibility.Visible : Visibility.Collapsed;

            if (dlg.ShowDialog() != true)
                return;

            byte[] buffer = new byte[8];
            byte[] conv = BitConverter.GetBytes(converterID);
            buffer[0] = conv[0];
            buffer[1] = conv[1];
            buffer[2] = controllerID;
            buffer[3] = eqpNo;
            buffer[4] = (byte)index;
            buffer[5] = (byte)(int)dlg.cmbHour.SelectedItem;
            buffer[6] = (byte)(int)dlg.cmbMinute.SelectedItem;
            buffer[7] = (byte)(!IsShowScheduleUsed || dlg.chkUsed.IsChecked == true ? 1 : 0);

            if (SetDefrostTimeForDWControllerHandler != null)
                SetDefrostTimeForDWControllerHandler(buffer);
        }
    }

    /// <summary>The defrost schedule with twelve slots.</summary>
    public class ScheduleChartControl12step : ScheduleChartControl
    {
        protected override int SlotCount
        {
            get { return 12; }
        }
    }

    /// <summary>The defrost schedule with fifteen slots.</summary>
    public class ScheduleChartControl15step : ScheduleChartControl
    {
        protected override int SlotCount
        {
            get { return 15; }
        }
    }
}
