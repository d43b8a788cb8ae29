/*
 * Runs a modal weekly schedule editor whose data is held in a model object taken from the window's
 * own resources. Callers read that object through GetModel and learn whether to apply it from the
 * DialogResult that the two buttons set.
 */
using System.Windows;
using System.Windows.Controls;
using HVACControlLibrary;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// ScheduleWnd_7W_3step_per_day_hourmin.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScheduleWnd_7W_3step_per_day_hourmin : Window
    {
        private Models.ScheduleWnd_7W_3step_per_day_hourminModel model;
        public ScheduleWnd_7W_3step_per_day_hourmin()
        {
            InitializeComponent();

            // The as-cast leaves model null if the resource stored under the key model is of
            // another type, and GetModel then returns null.
            model = this.Resources["model"] as Models.ScheduleWnd_7W_3step_per_day_hourminModel;
        }

        public Models.ScheduleWnd_7W_3step_per_day_hourminModel GetModel()
        {
            return model;
        }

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
