/*
 * Keeps the selected tab of a TabControl marked with a blue bar under its header while the
 * attached IsUnderlined flag is true. Setting the flag hooks SelectionChanged and Loaded, and each
 * of these runs Underline, which restyles every TabItem header it can reach. Clearing the flag
 * unhooks both events and puts the headers back to their own styling. Items with no TabItem
 * container yet are skipped, so the redraw on Loaded picks up any header that was skipped earlier.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XControls
{
    /// <summary>
    /// Attached properties for TabControl. IsUnderlined marks the selected tab with a bar under its
    /// header in place of the raised tab look.
    /// </summary>
    public static class TabControlHelper
    {
        public static readonly DependencyProperty IsUnderlinedProperty =
            DependencyProperty.RegisterAttached("IsUnderlined", typeof(bool), typeof(TabControlHelper),
                new PropertyMetadata(false, OnIsUnderlinedChanged));

        public static bool GetIsUnderlined(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsUnderlinedProperty);
        }

        public static void SetIsUnderlined(DependencyObject obj, bool value)
        {
            obj.SetValue(IsUnderlinedProperty, value);
        }

        private static void OnIsUnderlinedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TabControl tab = d as TabControl;
            if (tab == null)
                return;

            // Removing the handlers before adding them keeps at most one subscription of each, and
            // removing a handler that was never added does nothing.
            tab.SelectionChanged -= Tab_SelectionChanged;
            tab.Loaded -= Tab_Loaded;
            if ((bool)e.NewValue)
            {
                tab.SelectionChanged += Tab_SelectionChanged;
                tab.Loaded += Tab_Loaded;
            }
            // This runs for false as well, so switching the flag off restores the headers at once.
            Underline(tab);
        }

        private static void Tab_Loaded(object sender, RoutedEventArgs e)
        {
            Underline((TabControl)sender);
        }

        private static void Tab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes of controls inside a tab bubble up here too; only the tab
            // control's own count.
            if (e.OriginalSource == sender)
                Underline((TabControl)sender);
        }

        private static void Underline(TabControl tab)
        {
            bool underlined = GetIsUnderlined(tab);
            foreach (object item in tab.Items)
            {
                // An item is either a TabItem itself or a data item whose container comes from the
                // generator; the generator gives null until that container is made.
                TabItem tabItem = item as TabItem ?? tab.ItemContainerGenerator.ContainerFromItem(item) as TabItem;
                if (tabItem == null)
                    continue;
                if (!underlined)
                {
                    // ClearValue drops the local values, so style and template values apply again
                    // instead of fixed defaults.
                    tabItem.ClearValue(Control.BorderThicknessProperty);
                    tabItem.ClearValue(Control.BorderBrushProperty);
                    tabItem.ClearValue(Control.BackgroundProperty);
                    continue;
                }
                tabItem.Background = Brushes.Transparent;
                tabItem.BorderBrush = Brushes.DodgerBlue;
                // Every header gets the blue brush, but only the selected one has a 2-unit bottom
                // border, so the bar shows under that header alone.
                tabItem.BorderThickness = tabItem.IsSelected ? new Thickness(0, 0, 0, 2) : new Thickness(0);
            }
        }
    }
}
