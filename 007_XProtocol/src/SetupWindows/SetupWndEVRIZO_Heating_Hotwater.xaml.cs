/*
 * Shows a setup dialog whose controls take the model passed to the constructor as their data
 * context, with six rows each of used, temperature, start time and end time buttons. The
 * constructor merges a shared global style dictionary and then the current language dictionary
 * into the window resources. It then sets the model on LayoutRoot and binds MainWnd's Width to it.
 * None of the twenty-four set buttons edits anything itself: each raises SetBtnArrayHandler with
 * the button and a fixed index from 1 to 24. Button_Click ends the dialog with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using XLanguage;
using XControls;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Interaction logic for SetupWndEVRIZO_Heating_Hotwater.xaml
    /// </summary>
    public partial class SetupWndEVRIZO_Heating_Hotwater : Window
    {
        /// <summary>
        /// Static, so it is loaded on the first construction only and shared by every later
        /// instance of this class; the floating fan window holds its own separate copy.
        /// </summary>
        private static ResourceDictionary resource = null;

        /// <summary>
        /// sender is the clicked button; arrayindex is the fixed 1-based slot below, and its
        /// meaning depends on this window's layout.
        /// </summary>
        public delegate void SetBtnClickArrayDelegate(Object sender, int arrayindex);        

        /// <summary>
        /// Subscribers do the real work for a slot; with none attached, a click does nothing.
        /// </summary>
        public event SetBtnClickArrayDelegate SetBtnArrayHandler = null;

        public SetupWndEVRIZO_Heating_Hotwater(BaseNotifyPropertyChanged model)
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            // Added before the language dictionary, so on a duplicate key the language entry wins,
            // because WPF searches merged dictionaries from last to first.
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();
            // Bindings under LayoutRoot that have no source of their own resolve against the
            // model.
            LayoutRoot.DataContext = model;

            Binding b = new Binding();
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            b.Source = model;
            // The binding has the model object itself as its source and sets no Path.
            BindingOperations.SetBinding(this.MainWnd, FrameworkElement.WidthProperty, b);
        }

        public void SetLanguage()
        {
            // Each call appends another dictionary rather than replacing the previous one, so the
            // newest one takes precedence.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult may only be set on a window opened with ShowDialog, or WPF throws
            // InvalidOperationException; the caller's ShowDialog then returns true.
            this.DialogResult = true;
            this.Close();

        }
        public string Res2Str(string key)
        {
            // Surrounding whitespace is trimmed before the lookup; a null key throws
            // NullReferenceException here.
            return XLang.Instance.Res2Str(key.Trim());
        }

        // Used Button
        private void btnSetUsed1_Click(object sender, RoutedEventArgs e)
        {
            // Index is group offset plus row, with four groups of six: used sends 1–6, temperature
            // 7–12, start time 13–18 and end time 19–24, so End time 3 sends 18 + 3 = 21.
            SetBtnArrayHandler?.Invoke(sender, 1);
        }
        private void btnSetUsed2_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 2);
        }
        private void btnSetUsed3_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 3);
        }
        private void btnSetUsed4_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 4);
        }
        private void btnSetUsed5_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 5);
        }
        private void btnSetUsed6_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 6);
        }

        // Temp button
        private void btnSetTemp1_Click(object sender, RoutedEventArgs e)
        {
            // Because temperature takes 7–12 here, a subscriber that also serves the floating fan
            // window, where 7–12 are start times, has to know which window raised the event.
            SetBtnArrayHandler?.Invoke(sender, 7);
        }
        private void btnSetTemp2_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 8);
        }
        private void btnSetTemp3_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 9);
        }
        private void btnSetTemp4_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 10);
        }
        private void btnSetTemp5_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 11);
        }
        private void btnSetTemp6_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 12);
        }

        // Start time button
        private void btnSetStrtTime1_Click(object sender, RoutedEventArgs e)
        {
            // Start times begin at 13 in this window, one group later than in the floating fan
            // window.
            SetBtnArrayHandler?.Invoke(sender, 13);
        }
        private void btnSetStrtTime2_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 14);
        }
        private void btnSetStrtTime3_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 15);
        }
        private void btnSetStrtTime4_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 16);
        }
        private void btnSetStrtTime5_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 17);
        }
        private void btnSetStrtTime6_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 18);
        }

        // End time button
        private void btnSetEndTime1_Click(object sender, RoutedEventArgs e)
        {
            // End times begin at 19, the last group; 24 is the highest index this window sends.
            SetBtnArrayHandler?.Invoke(sender, 19);
        }
        private void btnSetEndTime2_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 20);
        }
        private void btnSetEndTime3_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 21);
        }
        private void btnSetEndTime4_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 22);
        }
        private void btnSetEndTime5_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 23);
        }
        private void btnSetEndTime6_Click(object sender, RoutedEventArgs e)
        {
            SetBtnArrayHandler?.Invoke(sender, 24);
        }
    }



}
