/*
 * Shows a ten-step schedule of duration, temperature and humidity values, held in a model that the
 * window takes from its own XAML resources, and lets outside code edit a step's value. Each of the
 * three click handlers reads the clicked button's Tag as a step number from 1 to 10. It then picks
 * the matching zero-based entry of the model's Durations, Temps or Humis and raises the matching
 * event with the step and that current value. Subscribers must be attached before a click for
 * anything to happen, and they can reach the shared model through GetModel.
 */
using System.Windows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Schedule_DayTempHumi10Steps.xaml 的互動邏輯
    /// </summary>
    public partial class Schedule_DayTempHumi10Steps : Window
    {
        /// <summary>
        /// Handlers get the 1-based step number and that step's current value as stored in the
        /// model.
        /// </summary>
        public delegate void SettingDuration(int step, string current);
        public event SettingDuration OnSettingDuration;

        public delegate void SettingTemp(int step, string current);
        public event SettingTemp OnSettingTemp;

        public delegate void SettingHumi(int step, string current);
        public event SettingHumi OnSettingHumi;

        /// <summary>
        /// Taken from the window resources under the key "model"; null if that resource is absent
        /// or of another type.
        /// </summary>
        private Schedule_DayTempHumi10StepsModel model;
        public Schedule_DayTempHumi10Steps()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the XAML resources, including the model,
            // exist only once the markup has loaded.
            model = (this.Resources["model"] as Schedule_DayTempHumi10StepsModel);
        }
        /// <summary>
        /// Returns the same instance held in the window's resources, so callers share state with
        /// the window rather than getting a copy.
        /// </summary>
        public Schedule_DayTempHumi10StepsModel GetModel()
        {
            return model;
        }
        private void Duration_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing, and the Tag is not even parsed.
            if (OnSettingDuration == null) return;
            var rb = (sender as System.Windows.Controls.Button);
            // The Tag must hold integer text, since int.Parse throws on anything else; a sender
            // that is not a Button leaves rb null.
            int step = int.Parse(rb.Tag.ToString());
            // Step n reads index n-1, so a Tag of "3" sends step 3 with Durations[2]; any number
            // outside 1 to 10 matches no case and raises nothing.
            switch (step)
            {
                case 1:
                    OnSettingDuration(step, model.Durations[0]);
                    break;
                case 2:
                    OnSettingDuration(step, model.Durations[1]);
                    break;
                case 3:
                    OnSettingDuration(step, model.Durations[2]);
                    break;
                case 4:
                    OnSettingDuration(step, model.Durations[3]);
                    break;
                case 5:
                    OnSettingDuration(step, model.Durations[4]);
                    break;
                case 6:
                    OnSettingDuration(step, model.Durations[5]);
                    break;
                case 7:
                    OnSettingDuration(step, model.Durations[6]);
                    break;
                case 8:
                    OnSettingDuration(step, model.Durations[7]);
                    break;
                case 9:
                    OnSettingDuration(step, model.Durations[8]);
                    break;
                case 10:
                    OnSettingDuration(step, model.Durations[9]);
                    break;
            }

        }
        private void Temp_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as Duration_Click, but it reads Temps and raises OnSettingTemp.
            if (OnSettingTemp == null) return;
            var rb = (sender as System.Windows.Controls.Button);
            int step = int.Parse(rb.Tag.ToString());
            // A Tag of "10" sends step 10 with Temps[9], the last entry read, so Temps needs at
            // least ten entries.
            switch (step)
            {
                case 1:
                    OnSettingTemp(step, model.Temps[0]);
                    break;
                case 2:
                    OnSettingTemp(step, model.Temps[1]);
                    break;
                case 3:
                    OnSettingTemp(step, model.Temps[2]);
                    break;
                case 4:
                    OnSettingTemp(step, model.Temps[3]);
                    break;
                case 5:
                    OnSettingTemp(step, model.Temps[4]);
                    break;
                case 6:
                    OnSettingTemp(step, model.Temps[5]);
                    break;
                case 7:
                    OnSettingTemp(step, model.Temps[6]);
                    break;
                case 8:
                    OnSettingTemp(step, model.Temps[7]);
                    break;
                case 9:
                    OnSettingTemp(step, model.Temps[8]);
                    break;
                case 10:
                    OnSettingTemp(step, model.Temps[9]);
                    break;
            }
        }

        private void Humi_Click(object sender, RoutedEventArgs e)
        {
            // Same flow again for humidity: Humis[step-1] goes to OnSettingHumi, and unmatched
            // steps are ignored.
            if (OnSettingHumi == null) return;
            var rb = (sender as System.Windows.Controls.Button);
            int step = int.Parse(rb.Tag.ToString());
            switch (step)
            {
                case 1:
                    OnSettingHumi(step, model.Humis[0]);
                    break;
                case 2:
                    OnSettingHumi(step, model.Humis[1]);
                    break;
                case 3:
                    OnSettingHumi(step, model.Humis[2]);
                    break;
                case 4:
                    OnSettingHumi(step, model.Humis[3]);
                    break;
                case 5:
                    OnSettingHumi(step, model.Humis[4]);
                    break;
                case 6:
                    OnSettingHumi(step, model.Humis[5]);
                    break;
                case 7:
                    OnSettingHumi(step, model.Humis[6]);
                    break;
                case 8:
                    OnSettingHumi(step, model.Humis[7]);
                    break;
                case 9:
                    OnSettingHumi(step, model.Humis[8]);
                    break;
                case 10:
                    OnSettingHumi(step, model.Humis[9]);
                    break;
            }
        }
    }
}
