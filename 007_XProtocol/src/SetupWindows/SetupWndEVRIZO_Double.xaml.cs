/*
 * Code-behind for a WPF dialog that merges a shared global resource dictionary and the current
 * language dictionary into its resources, makes the given model the data context of LayoutRoot and
 * binds the window's Width to that model. Twenty-four setup buttons each raise SetBtnArrayHandler
 * with the clicked button and a fixed index from 1 to 24, and the subscriber decides what each
 * index means. Button_Click ends the dialog with a true result. The constructor must call
 * InitializeComponent first, because LayoutRoot and MainWnd are created by it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


using XControls;

namespace XProtocol.SetupWindows
{
	public partial class SetupWndEVRIZO_Double : Window
	{
        /// <summary>
        /// Static, so every instance of this class reuses one dictionary: the first constructor
        /// call creates it and later calls only merge it again.
        /// </summary>
        private static ResourceDictionary resource = null;

		public SetupWndEVRIZO_Double(BaseNotifyPropertyChanged model)
		{
			InitializeComponent();
			// Loading by pack URI happens once per process for this class, not once per window.
			if (resource == null)
			{
				resource = new ResourceDictionary();
				resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
			}

			// The global dictionary is merged before the language dictionary, so a key defined in
			// both resolves to the language entry, because later merged dictionaries win.
			this.Resources.MergedDictionaries.Add(resource);
			this.SetLanguage();
			// Bindings in the XAML under LayoutRoot resolve their paths against this model.
			this.LayoutRoot.DataContext = model;

			// With no Path set, the binding's value is the model object itself.
			Binding bind = new Binding();
			bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
			bind.Source = model;
			this.MainWnd.SetBinding(Window.WidthProperty, bind);
		}

		/// <summary>
		/// Each call appends another dictionary from XLang. Calling it again later adds a newer
		/// copy on top rather than replacing the old one.
		/// </summary>
		public void SetLanguage()
		{
			this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
		}

		/// <summary>
		/// Setting DialogResult only works when the window was opened with ShowDialog. The caller
		/// then gets true back from that call.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		/// <summary>
		/// The key is trimmed before lookup, so " Save " and "Save" find the same entry. A null key
		/// throws here before XLang is reached.
		/// </summary>
		public string Res2Str(string key)
		{
			return XLanguage.XLang.Instance.Res2Str(key.Trim());
		}

        /// <summary>
        /// The index runs 1 to 24 in four blocks of six: Used 1–6, Temp 7–12, StrtTime 13–18,
        /// EndTime 19–24. Block b (0–3) and button n (1–6) give b*6+n, e.g. btnSetStrtTime2 gives
        /// 2*6+2 = 14.
        /// </summary>
        public delegate void SetBtnClickArrayDelegate(object sender, int arrayindex);
        /// <summary>
        /// While no handler is attached the event stays null, and every click handler below then
        /// does nothing.
        /// </summary>
        public event SetBtnClickArrayDelegate SetBtnArrayHandler = null;

        /// <summary>
        /// The sender is passed on unchanged, so a subscriber can tell which button raised the
        /// index.
        /// </summary>
        private void btnSetUsed1_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 1);
        }

        private void btnSetUsed2_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 2);
        }

        private void btnSetUsed3_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 3);
        }

        private void btnSetUsed4_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 4);
        }

        private void btnSetUsed5_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 5);
        }

        private void btnSetUsed6_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 6);
        }

        /// <summary>
        /// The Temp block is offset by 6, so btnSetTemp1 gives 7.
        /// </summary>
        private void btnSetTemp1_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 7);
        }

        private void btnSetTemp2_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 8);
        }

        private void btnSetTemp3_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 9);
        }

        private void btnSetTemp4_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 10);
        }

        private void btnSetTemp5_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 11);
        }

        private void btnSetTemp6_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 12);
        }

        /// <summary>
        /// The StrtTime block is offset by 12, so btnSetStrtTime1 gives 13.
        /// </summary>
        private void btnSetStrtTime1_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 13);
        }

        private void btnSetStrtTime2_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 14);
        }

        private void btnSetStrtTime3_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 15);
        }

        private void btnSetStrtTime4_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 16);
        }

        private void btnSetStrtTime5_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 17);
        }

        private void btnSetStrtTime6_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 18);
        }

        /// <summary>
        /// The EndTime block is offset by 18, so btnSetEndTime1 gives 19.
        /// </summary>
        private void btnSetEndTime1_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 19);
        }

        private void btnSetEndTime2_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 20);
        }

        private void btnSetEndTime3_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 21);
        }

        private void btnSetEndTime4_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 22);
        }

        private void btnSetEndTime5_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 23);
        }

        /// <summary>
        /// The last button gives the highest index, 24 = 3*6+6.
        /// </summary>
        private void btnSetEndTime6_Click(object sender, RoutedEventArgs e) {
            if (this.SetBtnArrayHandler != null)
                this.SetBtnArrayHandler(sender, 24);
        }
    }
}
