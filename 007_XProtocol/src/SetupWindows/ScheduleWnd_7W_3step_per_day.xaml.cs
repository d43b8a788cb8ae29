/*
 * Dialog whose edited values live in a model object created by the XAML under the resource key
 * "model". A caller shows it, checks DialogResult, then reads that same instance through GetModel.
 */
using System.Windows;
using System.Windows.Controls;
using XProtocol.SetupWindows.Models;


namespace XProtocol.SetupWindows
{
    /// <summary>
    /// ScheduleWnd_7W_3step_per_day.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScheduleWnd_7W_3step_per_day : Window
    {
        private ScheduleWnd_7W_3step_per_day_Model model;
        public ScheduleWnd_7W_3step_per_day()
        {
            InitializeComponent();
            // `as` yields null if the resource is missing or has another type, and GetModel then
            // returns null.
            model = this.Resources["model"] as ScheduleWnd_7W_3step_per_day_Model;
        }
        public ScheduleWnd_7W_3step_per_day_Model GetModel()
        {
            return this.model;
        }

        /// <summary>
        /// Setting DialogResult closes a window shown with ShowDialog. Nothing here restores the
        /// model, so edits already bound into it stay after Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
