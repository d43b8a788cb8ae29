using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// The pieces the views without XAML build their layout from in PlaceControls (as a XAML file
    /// would): one copy, shared by those views.
    /// </summary>
    internal static class DetailViewLayout
    {
        /// <summary>
        /// The realtime chart the views' code creates: the date axis, and the header, unit and time
        /// titles put on the plot.
        /// </summary>
        internal static ChartPlotter Plotter(ChartPlotter plotter, HorizontalDateTimeAxis axis, Header header, string title, VerticalAxisTitle unit, string unitText, HorizontalAxisTitle time)
        {
            plotter.HorizontalAxis = axis;
            header.Content = title;
            unit.Content = unitText;
            time.Content = "Time";
            plotter.Children.Add(header);
            plotter.Children.Add(unit);
            plotter.Children.Add(time);
            return plotter;
        }

        /// <summary>
        /// The look of the HVAC state boxes: SetHVACState switches them between the HVACStateON and
        /// HVACStateOFF styles Init reads from Resources.
        /// </summary>
        internal static Style StateStyle(Brush background)
        {
            Style style = new Style(typeof(Border));
            style.Setters.Add(new Setter(Border.BackgroundProperty, background));
            return style;
        }

        internal static Border StateBorder(string title, Border bd)
        {
            bd.Margin = new Thickness(2);
            bd.Padding = new Thickness(6, 2, 6, 2);
            bd.Child = new TextBlock { Text = title };
            return bd;
        }

        internal static Image SizedImage(Image img, double size)
        {
            img.Width = size;
            img.Height = size;
            img.Margin = new Thickness(2);
            return img;
        }

        /// <summary>
        /// The button carries what BaseDetailView's sender-taking helpers read: a StackPanel whose
        /// first TextBlock is the title and whose last is the value that UpdateUI writes.
        /// </summary>
        internal static Button SetupButton(string title, Button btn, TextBlock txt)
        {
            return SetupButton(new TextBlock { Text = title }, btn, txt);
        }

        internal static Button SetupButton(TextBlock title, Button btn, TextBlock txt)
        {
            StackPanel content = new StackPanel();
            content.Children.Add(title);
            if (txt != null)
            {
                txt.FontWeight = FontWeights.Bold;
                content.Children.Add(txt);
            }
            btn.Content = content;
            btn.Margin = new Thickness(2);
            return btn;
        }

        internal static Button ClickButton(string title, RoutedEventHandler handler)
        {
            Button btn = new Button { Content = title, Margin = new Thickness(2) };
            btn.Click += handler;
            return btn;
        }

        internal static StackPanel LedItem(string title, Image img)
        {
            StackPanel item = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4, 0, 4, 0) };
            item.Children.Add(SizedImage(img, 16));
            item.Children.Add(new TextBlock { Text = title, VerticalAlignment = VerticalAlignment.Center });
            return item;
        }

        internal static StackPanel ValueText(string title, TextBlock txt)
        {
            return ValueText(new TextBlock { Text = title + " :" }, txt);
        }

        internal static StackPanel ValueText(TextBlock title, TextBlock txt)
        {
            StackPanel item = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4, 2, 12, 2) };
            title.Margin = new Thickness(0, 0, 6, 0);
            item.Children.Add(title);
            txt.FontWeight = FontWeights.Bold;
            item.Children.Add(txt);
            return item;
        }

        internal static WrapPanel ItemsRow(params UIElement[] items)
        {
            WrapPanel panel = new WrapPanel { Margin = new Thickness(2) };
            foreach (UIElement item in items)
                panel.Children.Add(item);
            return panel;
        }

        internal static GroupBox GroupOf(string header, params UIElement[] items)
        {
            return new GroupBox { Header = header, Margin = new Thickness(2), Content = ItemsRow(items) };
        }

        /// <summary>
        /// One row, 45 high, of a current-values grid; the rows of the optional sensors are the
        /// view's RowDefinition fields that ShowTHCurrentInCurValuesPanel shows and hides.
        /// </summary>
        internal static void AddValuesRow(Grid grid, RowDefinition row, params UIElement[] items)
        {
            row.Height = new GridLength(45);
            grid.RowDefinitions.Add(row);
            WrapPanel panel = ItemsRow(items);
            panel.VerticalAlignment = VerticalAlignment.Center;
            Grid.SetRow(panel, grid.RowDefinitions.Count - 1);
            grid.Children.Add(panel);
        }
    }
}
