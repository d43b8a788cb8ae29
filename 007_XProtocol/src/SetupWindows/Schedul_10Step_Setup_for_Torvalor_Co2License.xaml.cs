/*
 * A WPF window for a ten-step schedule that reports which step value the user wants to change. It
 * takes its model object from the window's own resources and does not write to it. Each of eight
 * click handlers reads a 1-based step number from the clicked button's Tag and picks the string at
 * index step minus one from one of eight model arrays. It then raises the matching event with the
 * step and that current text, leaving any editing to the subscriber. GetModel hands outside code
 * the same model instance the handlers read.
 */
using System.Windows;
using System.Windows.Controls;
using XProtocol.SetupWindows.Models;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// Interaction logic for Schedul_10Step_Setup_for_Torvalor_Co2License.xaml
    /// </summary>
    public partial class Schedul_10Step_Setup_for_Torvalor_Co2License : Window
    {
        /// <summary>
        /// Eight delegate types share one shape, (int step, string current). Step is the 1-based
        /// schedule step taken from the button's Tag, and current is the model's present text for
        /// that step. Each paired event is raised only by its own click handler below,
        /// synchronously on the click.
        /// </summary>
        public delegate void SettingRunTime(int step, string current);
        public event SettingRunTime OnSettingRuntime;
        public delegate void SettingTemp(int step, string current);
        public event SettingTemp OnSettingTemp;
        public delegate void SettingHumi(int step, string current);
        public event SettingHumi OnSettingHumi;
        public delegate void SettingCo2(int step, string current);
        public event SettingCo2 OnSettingCo2;
        public delegate void SettingLampOutputTime(int step, string current);
        public event SettingLampOutputTime OnSettingLampOutputTime;
        public delegate void SettingLampWaitingTiem(int step, string current);
        /// <summary>
        /// The event is spelled OnSettingLampWaitingTimei and its delegate type
        /// SettingLampWaitingTiem. LampWaitingTime_Click raises this event, so subscribers must
        /// attach to this exact name.
        /// </summary>
        public event SettingLampWaitingTiem OnSettingLampWaitingTimei;
        public delegate void SettingHumiOutputTime(int step, string current);
        public event SettingHumiOutputTime OnSettingHumiOutputTime;
        public delegate void SettingHumiWaitingTime(int step, string current);
        public event SettingHumiWaitingTime OnSettingHumiWaitingTime;

        /// <summary>
        /// This stays null until the constructor assigns it. Every click handler indexes its
        /// arrays, so it must be set by the time any button is clicked.
        /// </summary>
        Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel model = null;

        public Schedul_10Step_Setup_for_Torvalor_Co2License()
        {
            // The window's Resources dictionary is filled while the markup loads, so the model
            // lookup on the next line has to come after this call.
            this.InitializeComponent();
            // The as cast leaves model null instead of throwing when the "model" entry is absent
            // or has another type. The handlers would then fail on their first array access.
            this.model = this.Resources["model"] as Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel;
        }

        /// <summary>
        /// Returns the model taken from the resources, not a copy, so changes a caller makes are
        /// seen by later clicks.
        /// </summary>
        public Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel GetModel()
        {
            return this.model;
        }

        /// <summary>
        /// Raises OnSettingRuntime with the clicked step and that step's RunTime text. For example,
        /// a button whose Tag is "3" gives step 3 and raises OnSettingRuntime(3, RunTime[2]).
        /// </summary>
        private void RunTime_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, the handler returns before touching sender or the Tag, so the
            // click does nothing.
            if (OnSettingRuntime == null) return;
            Button b = sender as Button;
            // sender must be a Button whose Tag prints as a whole number. int.Parse throws
            // FormatException for non-numeric text and OverflowException for values outside the
            // Int32 range.
            int step = int.Parse(b.Tag.ToString());
            // Cases 1 through 10 map to array index step minus one. A step such as 0 or 11 matches
            // no case, so the click raises nothing and nothing throws.
            switch (step)
            {
                case 1:
                    this.OnSettingRuntime(step, this.model.RunTime[0]);
                    break;
                case 2:
                    this.OnSettingRuntime(step, this.model.RunTime[1]);
                    break;
                case 3:
                    this.OnSettingRuntime(step, this.model.RunTime[2]);
                    break;
                case 4:
                    this.OnSettingRuntime(step, this.model.RunTime[3]);
                    break;
                case 5:
                    this.OnSettingRuntime(step, this.model.RunTime[4]);
                    break;
                case 6:
                    this.OnSettingRuntime(step, this.model.RunTime[5]);
                    break;
                case 7:
                    this.OnSettingRuntime(step, this.model.RunTime[6]);
                    break;
                case 8:
                    this.OnSettingRuntime(step, this.model.RunTime[7]);
                    break;
                case 9:
                    this.OnSettingRuntime(step, this.model.RunTime[8]);
                    break;
                // Case 10 reads index 9, so each model array used here needs at least ten entries
                // for every Tag from 1 to 10 to work.
                case 10:
                    this.OnSettingRuntime(step, this.model.RunTime[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingTemp from the Temps array by the same Tag-to-index mapping as
        /// RunTime_Click. For example, Tag "10" raises OnSettingTemp(10, Temps[9]).
        /// </summary>
        private void Temp_Click(object sender, RoutedEventArgs e)
        {
            // As with every handler here, an unsubscribed event means an early return before the
            // Tag is parsed.
            if (OnSettingTemp == null) return;
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingTemp(step, this.model.Temps[0]);
                    break;
                case 2:
                    this.OnSettingTemp(step, this.model.Temps[1]);
                    break;
                case 3:
                    this.OnSettingTemp(step, this.model.Temps[2]);
                    break;
                case 4:
                    this.OnSettingTemp(step, this.model.Temps[3]);
                    break;
                case 5:
                    this.OnSettingTemp(step, this.model.Temps[4]);
                    break;
                case 6:
                    this.OnSettingTemp(step, this.model.Temps[5]);
                    break;
                case 7:
                    this.OnSettingTemp(step, this.model.Temps[6]);
                    break;
                case 8:
                    this.OnSettingTemp(step, this.model.Temps[7]);
                    break;
                case 9:
                    this.OnSettingTemp(step, this.model.Temps[8]);
                    break;
                case 10:
                    this.OnSettingTemp(step, this.model.Temps[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingHumi from the Humis array, passing step unchanged and Humis[step - 1].
        /// Tag "1" gives OnSettingHumi(1, Humis[0]).
        /// </summary>
        private void Humi_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingHumi == null) return;
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingHumi(step, this.model.Humis[0]);
                    break;
                case 2:
                    this.OnSettingHumi(step, this.model.Humis[1]);
                    break;
                case 3:
                    this.OnSettingHumi(step, this.model.Humis[2]);
                    break;
                case 4:
                    this.OnSettingHumi(step, this.model.Humis[3]);
                    break;
                case 5:
                    this.OnSettingHumi(step, this.model.Humis[4]);
                    break;
                case 6:
                    this.OnSettingHumi(step, this.model.Humis[5]);
                    break;
                case 7:
                    this.OnSettingHumi(step, this.model.Humis[6]);
                    break;
                case 8:
                    this.OnSettingHumi(step, this.model.Humis[7]);
                    break;
                case 9:
                    this.OnSettingHumi(step, this.model.Humis[8]);
                    break;
                case 10:
                    this.OnSettingHumi(step, this.model.Humis[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingCo2 from the Co2 array. Tag "5" gives OnSettingCo2(5, Co2[4]), and
        /// out-of-range steps are ignored by the switch.
        /// </summary>
        private void Co2_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingCo2 == null) return;
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingCo2(step, this.model.Co2[0]);
                    break;
                case 2:
                    this.OnSettingCo2(step, this.model.Co2[1]);
                    break;
                case 3:
                    this.OnSettingCo2(step, this.model.Co2[2]);
                    break;
                case 4:
                    this.OnSettingCo2(step, this.model.Co2[3]);
                    break;
                case 5:
                    this.OnSettingCo2(step, this.model.Co2[4]);
                    break;
                case 6:
                    this.OnSettingCo2(step, this.model.Co2[5]);
                    break;
                case 7:
                    this.OnSettingCo2(step, this.model.Co2[6]);
                    break;
                case 8:
                    this.OnSettingCo2(step, this.model.Co2[7]);
                    break;
                case 9:
                    this.OnSettingCo2(step, this.model.Co2[8]);
                    break;
                case 10:
                    this.OnSettingCo2(step, this.model.Co2[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingLampOutputTime with the LampOutputTime entry for the clicked step. Tag
        /// "7" gives OnSettingLampOutputTime(7, LampOutputTime[6]).
        /// </summary>
        private void LampOutputTime_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingLampOutputTime == null) return;
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[0]);
                    break;
                case 2:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[1]);
                    break;
                case 3:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[2]);
                    break;
                case 4:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[3]);
                    break;
                case 5:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[4]);
                    break;
                case 6:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[5]);
                    break;
                case 7:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[6]);
                    break;
                case 8:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[7]);
                    break;
                case 9:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[8]);
                    break;
                case 10:
                    this.OnSettingLampOutputTime(step, this.model.LampOutputTime[9]);
                    break;
            }
        }
        /// <summary>
        /// Reads LampWaitingTime but raises OnSettingLampWaitingTimei, the only place that event is
        /// raised. Tag "2" gives OnSettingLampWaitingTimei(2, LampWaitingTime[1]).
        /// </summary>
        private void LampWaitingTime_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingLampWaitingTimei == null) return;
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[0]);
                    break;
                case 2:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[1]);
                    break;
                case 3:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[2]);
                    break;
                case 4:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[3]);
                    break;
                case 5:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[4]);
                    break;
                case 6:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[5]);
                    break;
                case 7:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[6]);
                    break;
                case 8:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[7]);
                    break;
                case 9:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[8]);
                    break;
                case 10:
                    this.OnSettingLampWaitingTimei(step, this.model.LampWaitingTime[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingHumiOutputTime from the HumiOutputTime array. Tag "8" gives
        /// OnSettingHumiOutputTime(8, HumiOutputTime[7]).
        /// </summary>
        private void HumiOutputTime_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingHumiOutputTime == null) return;
            // A sender that is not a Button makes b null, so the b.Tag access on the next line
            // needs a Button sender.
            Button b = sender as Button;
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[0]);
                    break;
                case 2:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[1]);
                    break;
                case 3:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[2]);
                    break;
                case 4:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[3]);
                    break;
                case 5:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[4]);
                    break;
                case 6:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[5]);
                    break;
                case 7:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[6]);
                    break;
                case 8:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[7]);
                    break;
                case 9:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[8]);
                    break;
                case 10:
                    this.OnSettingHumiOutputTime(step, this.model.HumiOutputTime[9]);
                    break;
            }
        }
        /// <summary>
        /// Raises OnSettingHumiWaitingTime from the HumiWaitingTime array. Tag "9" gives
        /// OnSettingHumiWaitingTime(9, HumiWaitingTime[8]), while a step outside 1 to 10 raises
        /// nothing.
        /// </summary>
        private void HumiWaitingTim_Click(object sender, RoutedEventArgs e)
        {
            if (OnSettingHumiWaitingTime == null) return;
            Button b = sender as Button;
            // The parsed step is both the switch key and the value passed to subscribers, so they
            // receive the 1-based number, not the array index.
            int step = int.Parse(b.Tag.ToString());
            switch (step)
            {
                case 1:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[0]);
                    break;
                case 2:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[1]);
                    break;
                case 3:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[2]);
                    break;
                case 4:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[3]);
                    break;
                case 5:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[4]);
                    break;
                case 6:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[5]);
                    break;
                case 7:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[6]);
                    break;
                case 8:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[7]);
                    break;
                case 9:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[8]);
                    break;
                case 10:
                    this.OnSettingHumiWaitingTime(step, this.model.HumiWaitingTime[9]);
                    break;
            }
        }
    }
}
